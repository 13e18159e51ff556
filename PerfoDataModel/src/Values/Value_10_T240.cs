/*
 * A numeric value limited to -500..1100 that reports its own error text.
 */
namespace PerfoDataModel.Values
{
    class Value_10_T240 : ValueNumeric
    {
        public Value_10_T240()
        {
            ErrorMessage = "Неправильная группа T240.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}
