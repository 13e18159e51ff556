/*
 * Numeric value named Zk, bounded from 0 to 50, with no minus sign.
 */
namespace PerfoDataModel.Values
{
    internal class Value_13_Zk : ValueNumeric
    {
        public Value_13_Zk()
        {
            Name = "Zk";
            MinValue = 0;
            MaxValue = 50;
            AllowsMinusSign = false;
        }
    }
}
