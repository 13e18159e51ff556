/*
 * Numeric value named Xз, bounded from 0 to 9, with no minus sign.
 */
namespace PerfoDataModel.Values
{
    internal class Value_13_X3 : ValueNumeric
    {
        public Value_13_X3()
        {
            Name = "Xз";
            MinValue = 0;
            MaxValue = 9;
            AllowsMinusSign = false;
        }
    }
}
