/*
 * A numeric value limited to -500..1100, with AllowsSlashSign off and the minus flag untouched.
 */
namespace PerfoDataModel.Values
{
    class Value_08_T10 : ValueNumeric
    {
        public Value_08_T10()
        {
            ErrorMessage = "Неправильная группа T10.";
            MinValue = -500;
            MaxValue = 1100;
            AllowsSlashSign = false;
        }
    }
}
