/*
 * Numeric value with its own error message and bounds from -500 to 1100.
 */
namespace PerfoDataModel.Values
{
    internal class Value_04_Tp : ValueNumeric
    {
        public Value_04_Tp()
        {
            ErrorMessage = "Неправильная группа Tп.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}
