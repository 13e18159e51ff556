/*
 * Accepts "-" or a one- or two-character integer from 0 to 13, such as "7" or "13", and sets its
 * own message for anything else.
 */
namespace PerfoDataModel.Values
{
    public class Value_01_No : GroupValue
    {
        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage))
                return false;

            if (Value == "-")
                return true;

            // Both "14" and "007" fail, the first because it is out of range and the second
            // because it is too long.
            if (Value.Length == 1 || Value.Length == 2)
            {
                int i;
                if (int.TryParse(Value, out i))
                {
                    if (i >= 0 && i <= 13)
                        return true;
                }
            }
            errorMessage = "Неправильная группа No.";
            return false;
        }
    }
}
