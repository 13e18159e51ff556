/*
 * Numeric value with its own error message, bounded from 0 to 1000; no minus sign is allowed.
 */
namespace PerfoDataModel.Values
{
    internal class Value_11_St : ValueNumeric
    {
        public Value_11_St()
        {
            ErrorMessage = "Неправильная группа St.";
            MinValue = 0;
            MaxValue = 1000;
            AllowsMinusSign = false;
        }
    }
}
