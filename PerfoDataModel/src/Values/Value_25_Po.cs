/*
 * Named "gamma", it accepts 0 to 24 with the minus sign turned off.
 */
namespace PerfoDataModel.Values
{
    class Value_25_Po : ValueNumeric
    {
        public Value_25_Po()
        {
            Name = "\"gamma\"";
            MinValue = 0;
            MaxValue = 24;
            AllowsMinusSign = false;
        }

    }
}
