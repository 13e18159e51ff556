/*
 * Кбд accepts 1 to 24, with both the minus sign and the slash turned off.
 */
namespace PerfoDataModel.Values
{
    class Value_55_Kbd : ValueNumeric
    {
        public Value_55_Kbd()
        {
            Name = "Кбд";
            MinValue = 1;
            MaxValue = 24;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
