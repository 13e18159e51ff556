/*
 * Numeric value whose name includes literal quotes; allowed from 1 to 2, with no minus or slash
 * sign.
 */
namespace PerfoDataModel.Values
{
    internal class ValueGamma : ValueNumeric
    {
        public ValueGamma()
        {
            Name = "\"gamma\"";
            MinValue = 1;
            MaxValue = 2;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }
}
