/*
 * A numeric value named Fi, limited to 12..17, with AllowsMinusSign turned off.
 */
namespace PerfoDataModel.Values
{
    class Value_25_Fi2_5 : ValueNumeric
    {
        public Value_25_Fi2_5()
        {
            Name = "Fi";
            MinValue = 12;
            MaxValue = 17;
            AllowsMinusSign = false;
        }
    }
}
