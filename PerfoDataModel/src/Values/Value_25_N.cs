/*
 * Numeric value named N, bounded from 1 to 99; neither slash nor minus is allowed.
 */
namespace PerfoDataModel.Values
{
    internal class Value_25_N : ValueNumeric
    {
        public Value_25_N()
        {
            Name = "N";
            MinValue = 1;
            MaxValue = 99;
            AllowsSlashSign = false;
            AllowsMinusSign = false;
        }
    }
}
