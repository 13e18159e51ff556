/*
 * A numeric value limited to -500..1100 that reports its own error text.
 */
namespace PerfoDataModel.Values
{
    class Value_04_Tpx : ValueNumeric
    {
        public Value_04_Tpx()
        {
            ErrorMessage = "Неправильная группа Tпх.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}
