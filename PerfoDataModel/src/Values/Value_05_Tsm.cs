/*
 * Limits Tсм to -500 through 1100 with AllowsYu switched on, unlike Value_05_Tx.
 */
namespace PerfoDataModel.Values
{
    class Value_05_Tsm : ValueNumeric
    {
        public Value_05_Tsm()
        {
            ErrorMessage = "Неправильная группа Tсм.";
            MinValue = -500;
            MaxValue = 1100;
            AllowsYu = true;
        }
    }
}
