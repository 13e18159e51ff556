/*
 * Numeric value named hx, bounded from 0 to 200; neither minus nor slash is allowed.
 */
namespace PerfoDataModel.Values
{
    internal class Value_13_hx : ValueNumeric
    {
        public Value_13_hx()
        {
            Name = "hx";
            MinValue = 0;
            MaxValue = 200;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
