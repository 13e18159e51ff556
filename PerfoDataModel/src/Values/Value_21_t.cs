/*
 * Numeric value named t, bounded by 0 and 23, allowing neither minus nor slash.
 */
namespace PerfoDataModel.Values
{
    class Value_21_t : ValueNumeric
    {
        public Value_21_t()
        {
            Name            = "t";
            MinValue        = 0;
            MaxValue        = 23;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
