/*
 * A numeric value named h, limited to 0..200, with both sign flags turned off.
 */
namespace PerfoDataModel.Values
{
    class Value_13_h : ValueNumeric
    {
        public Value_13_h()
        {
            Name = "h";
            MinValue = 0;
            MaxValue = 200;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
