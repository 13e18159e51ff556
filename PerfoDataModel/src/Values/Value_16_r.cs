/*
 * The range is 1 to 10 with the minus sign off; Group16 replaces Name with a per-position name
 * such as "r1".
 */
namespace PerfoDataModel.Values
{
    class Value_16_r : ValueNumeric
    {
        public Value_16_r()
        {
            Name = "r";
            MinValue = 1;
            MaxValue = 10;
            AllowsMinusSign = false;
        }
    }
}
