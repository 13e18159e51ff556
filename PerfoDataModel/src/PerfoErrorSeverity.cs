/*
 * Severity levels for PerfoError: Error is 0, Message 1, Warning 2.
 */
namespace PerfoDataModel
{
    public enum PerfoErrorSeverity { Error = 0, Message = 1, Warning = 2 }
}
