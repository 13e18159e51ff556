/*
 * Value that accepts a lone "-" or a one- or two-character integer from 0 to 13, once the base
 * check passes.
 */
namespace PerfoDataModel.Values
{
    public class Value_01_Nh : GroupValue
    {
        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage))
                return false;
            // A single "-" is accepted before any numeric parsing.
            if (Value == "-")
                return true;
            // Two-character forms like "13" pass, but "14" or "99" fail the range check and get
            // the Nh message.
            if (Value.Length == 1 || Value.Length == 2)
            {
                int intValue;
                if (int.TryParse(Value, out intValue))
                {
                    if (intValue >= 0 && intValue <= 13)
                        return true;
                }
            }
            errorMessage = "Неправильная группа Nh.";
            return false;
        }
    }
}
