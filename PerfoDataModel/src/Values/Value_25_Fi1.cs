/*
 * Numeric value named Fi1, bounded from 12 to 17; neither slash nor minus is allowed.
 */
namespace PerfoDataModel.Values
{
    internal class Value_25_Fi1 : ValueNumeric
    {
        public Value_25_Fi1()
        {
            Name = "Fi1";
            MinValue = 12;
            MaxValue = 17;
            AllowsSlashSign = false;
            AllowsMinusSign = false;
        }
    }
}
