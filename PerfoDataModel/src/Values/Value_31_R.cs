/*
 * Numeric value named R, bounded from 0 to 1000, with no minus sign.
 */
namespace PerfoDataModel.Values
{
    internal class Value_31_R : ValueNumeric
    {
        public Value_31_R()
        {
            Name = "R";
            MinValue = 0;
            MaxValue = 1000;
            AllowsMinusSign = false;
        }
    }
}
