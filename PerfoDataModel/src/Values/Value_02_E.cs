/*
 * Accepts "/" or a single digit, optionally followed by Ю, such as "4" or "4Ю". Anything else gets
 * the E message.
 */
namespace PerfoDataModel.Values
{
    public class Value_02_E : GroupValue
    {
        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage))
                return false;

            if (Value == "/")
                return true;

            // Only the first character is parsed, so the Ю suffix never reaches TryParse.
            if (Value.Length == 1 || (Value.Length == 2 && Value.Substring(1, 1) == "Ю"))
            {
                int i;
                if (int.TryParse(Value.Substring(0, 1), out i))
                {
                    if (i >= 0 && i <= 9)
                        return true;
                }
            }
            errorMessage = "Неправильная группа E.";
            return false;
        }
    }
}
