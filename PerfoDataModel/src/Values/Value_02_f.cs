/*
 * Accepts an integer from 0 to 99 once the base check passes, after every "Ю" character is
 * removed.
 */
namespace PerfoDataModel.Values
{
    /// <summary>
    /// Пояснение: f
    /// </summary>
    public class Value_02_f : GroupValue
    {
        public Value_02_f()
        {
            Name = "f";
        }

        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage))
                return false;

            var s = Value.Replace("Ю", "");

            int n;
            // "Ю07" becomes "07", which parses to 7 and passes; "-3" parses but falls below 0 and
            // fails.
            if (int.TryParse(s, out n))
            {
                if ((n >= 0) && (n <= 99))
                    return true;
            }

            return false;
        }
    }
}
