/*
 * Only 1 or 2 are in range, and neither "-" nor "/" is allowed.
 */
namespace PerfoDataModel.Values
{
    class Value_06_a : ValueNumeric
    {
        public Value_06_a()
        {
            ErrorMessage = "Неправильная группа a.";
            MinValue = 1;
            MaxValue = 2;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
