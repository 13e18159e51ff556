/*
 * Numeric value named Um, bounded from 4 to 105, with no slash sign.
 */
namespace PerfoDataModel.Values
{
    internal class Value_24_Um : ValueNumeric
    {
        public Value_24_Um()
        {
            Name = "Um";
            MinValue = 4;
            MaxValue = 105;
            AllowsSlashSign = false;
        }
    }
}
