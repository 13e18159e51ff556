/*
 * Numeric value with its own error message and bounds from -500 to 1100.
 */
namespace PerfoDataModel.Values
{
    internal class Value_09_T015 : ValueNumeric
    {
        public Value_09_T015()
        {
            ErrorMessage = "Неправильная группа T015.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}
