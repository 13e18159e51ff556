/*
 * A numeric value limited to -500..1100 that reports its own error text.
 */
namespace PerfoDataModel.Values
{
    class Value_09_T040 : ValueNumeric
    {
        public Value_09_T040()
        {
            ErrorMessage = "Неправильная группа T040.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}
