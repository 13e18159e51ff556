/*
 * A numeric value limited to 4..105, with AllowsMinusSign and AllowsSlashSign turned off.
 */
namespace PerfoDataModel.Values
{
    class Value_06_U : ValueNumeric
    {
        public Value_06_U()
        {
            ErrorMessage = "Неправильная группа U.";
            MinValue = 4;
            MaxValue = 105;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
