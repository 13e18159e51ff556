/*
 * Numeric value named Lk, bounded from 0 to 10, with no minus sign.
 */
namespace PerfoDataModel.Values
{
    internal class Value_13_Lk : ValueNumeric
    {
        public Value_13_Lk()
        {
            Name = "Lk";
            MinValue = 0;
            MaxValue = 10;
            AllowsMinusSign = false;
        }
    }
}
