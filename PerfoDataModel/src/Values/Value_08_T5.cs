/*
 * The range is -500 to 1100 with the slash turned off, while the minus sign keeps the ValueNumeric
 * setting.
 */
namespace PerfoDataModel.Values
{
    class Value_08_T5 : ValueNumeric
    {
        public Value_08_T5()
        {
            ErrorMessage = "Неправильная группа T5.";
            MinValue = -500;
            MaxValue = 1100;
            AllowsSlashSign = false;
        }
    }
}
