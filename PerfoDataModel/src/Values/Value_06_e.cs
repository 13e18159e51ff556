/*
 * A numeric value limited to -500..1100, with AllowsMinusSign and AllowsSlashSign turned off.
 */
namespace PerfoDataModel.Values
{
    class Value_06_e : ValueNumeric
    {
        public Value_06_e()
        {
            ErrorMessage = "Неправильная группа e.";
            MinValue = -500;
            MaxValue = 1100;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
