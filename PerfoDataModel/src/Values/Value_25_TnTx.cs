/*
 * The range is -500 to 100, with both the slash and the minus sign turned off.
 */
namespace PerfoDataModel.Values
{
    class Value_25_TnTx : ValueNumeric
    {
        public Value_25_TnTx()
        {
            Name = "Т";
            MinValue = -500;
            MaxValue = 100;
            AllowsSlashSign = false;
            AllowsMinusSign = false;
        }
    }
}
