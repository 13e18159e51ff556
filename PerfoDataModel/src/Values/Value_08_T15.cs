/*
 * Numeric value bounded from -500 to 1100; it does not allow a slash sign.
 */
namespace PerfoDataModel.Values
{
    internal class Value_08_T15 : ValueNumeric
    {
        public Value_08_T15()
        {
            ErrorMessage = "Неправильная группа T15.";
            MinValue = -500;
            MaxValue = 1100;
            AllowsSlashSign = false;
        }
    }
}
