/*
 * Same -500 to 1100 range as Tсм, but AllowsYu is not set here.
 */
namespace PerfoDataModel.Values
{
    class Value_05_Tx : ValueNumeric
    {
        public Value_05_Tx()
        {
            ErrorMessage = "Неправильная группа Tx.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}
