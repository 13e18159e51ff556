/*
 * Value that passes only with a single digit from 0 to 9, after the base checks pass.
 */
namespace PerfoDataModel.Values
{
    public class Value_01_Cm : GroupValue
    {
        public override bool IsValid(out string errorMessage)
        {
            // A failed base check returns at once with the base class's message; the Сm message is
            // used only when this method's own test fails.
            if (!base.IsValid(out errorMessage))
                return false;
            // One character that parses to 0–9. In effect any single decimal digit passes, and
            // anything longer fails.
            if (Value.Length == 1)
            {
                int intValue;
                if (int.TryParse(Value, out intValue))
                {
                    if (intValue >= 0 && intValue <= 9)
                        return true;
                }
            }
            errorMessage = "Неправильная группа Сm.";
            return false;
        }
    }
}
