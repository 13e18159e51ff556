/*
 * Numeric value with its own error message and bounds from 5000 to 15000.
 */
namespace PerfoDataModel.Values
{
    internal class Value_07_Po : ValueNumeric
    {
        public Value_07_Po()
        {
            ErrorMessage = "Неправильная группа Po.";
            MinValue = 5000;
            MaxValue = 15000;
        }
    }
}
