/*
 * Numeric value named Lm, bounded from 0 to 200; neither minus nor slash is allowed.
 */
namespace PerfoDataModel.Values
{
    internal class Value_13_Lm : ValueNumeric
    {
        public Value_13_Lm()
        {
            Name = "Lm";
            MinValue = 0;
            MaxValue = 200;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
