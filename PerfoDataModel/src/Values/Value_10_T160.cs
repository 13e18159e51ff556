/*
 * The range is -500 to 1100, with no flags changed from the ValueNumeric settings.
 */
namespace PerfoDataModel.Values
{
    class Value_10_T160 : ValueNumeric
    {
        public Value_10_T160()
        {
            ErrorMessage = "Неправильная группа T160.";
            MinValue = -500;
            MaxValue = 1100;
        }
    }
}
