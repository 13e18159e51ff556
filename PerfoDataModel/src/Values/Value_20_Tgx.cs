/*
 * Numeric value named Tгх, bounded from -500 to 1000, with no slash sign.
 */
namespace PerfoDataModel.Values
{
    internal class Value_20_Tgx : ValueNumeric
    {
        public Value_20_Tgx()
        {
            Name = "Tгх";
            MinValue = -500;
            MaxValue = 1000;
            AllowsSlashSign = false;
        }
    }
}
