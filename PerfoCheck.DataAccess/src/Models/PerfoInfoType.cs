/*
 * Tells the original record of a station-month from the last one.
 */
namespace PerfoCheck.DataAccess.Models
{
    public enum PerfoInfoType
    {
        Original = 0,
        Last = 1
    }
}
