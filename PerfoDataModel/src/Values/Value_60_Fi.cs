/*
 * Fi accepts 1 to 100 with no minus or slash, and Group60_68 reads it at position 3.
 */
namespace PerfoDataModel.Values
{
    class Value_60_Fi : ValueNumeric
    {
        public Value_60_Fi()
        {
            Name = "Fi";
            MinValue = 1;
            MaxValue = 100;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
