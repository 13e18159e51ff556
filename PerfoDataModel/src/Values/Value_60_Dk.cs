/*
 * A numeric value named Дк, limited to 1..31, with both sign flags turned off.
 */
namespace PerfoDataModel.Values
{
    class Value_60_Dk : ValueNumeric
    {
        public Value_60_Dk()
        {
            Name = "Дк";
            MinValue = 1;
            MaxValue = 31;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
