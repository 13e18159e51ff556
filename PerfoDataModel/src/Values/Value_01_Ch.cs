/*
 * A Ch value that passes only when the base check succeeds and the text is a single digit from 0
 * to 9.
 */
namespace PerfoDataModel.Values
{
    public class Value_01_Ch : GroupValue
    {
        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage)) return false;
            if (Value.Length == 1)
            {
                int number;
                if (int.TryParse(Value, out number))
                {
                    if (number >= 0 && number <= 9) return true;
                }

            }
            // Any other length, or a single non-digit such as "/", ends here with the Ch-specific
            // message.
            errorMessage = "Неправильная группа Сh.";
            return false;
        }
    }
}
