/*
 * A numeric value restricted to an explicit list of allowed integers rather than only a range. The
 * constructor sorts the list once and takes MinValue and MaxValue from its ends, so the base range
 * check still lines up. IsValid handles the "-" and "/" shortcuts, Ю removal, length and
 * membership before deferring to the base.
 */
using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Values
{
    public class ValueNumericSet : ValueNumeric
    {
        private IEnumerable<int> _set;

        /// <summary>
        /// An empty set makes First() throw. For {5, 1, 3}, the range becomes 1 to 5.
        /// </summary>
        public ValueNumericSet(IEnumerable<int> set)
        {
            _set = set;
            _set = _set.OrderBy(x => x).ToList();
            MinValue = _set.First();
            MaxValue = _set.Last();
        }

        public override bool IsValid(out string errorMessage)
        {
            // Pre-sets the error text so each early false return carries it; the final base call
            // assigns its own.
            errorMessage = ErrorMessage;
            if (AllowsMinusSign)
            {
                if (Value == "-") return true;
            }
            if (AllowsSlashSign)
            {
                if (Value == "/") return true;
            }
            string value = Value;
            // With AllowsYu, every Ю is removed before the length and parse checks, so "5Ю" is
            // tested as "5".
            if (AllowsYu) value = value.Replace("Ю", "");
            if (value.Length < MinSymbols || value.Length > MaxSymbols) return false;
            int number;
            if (!int.TryParse(value, out number)) return false;
            bool found = false;
            foreach (int item in _set)
            {
                if (number == item)
                {
                    found = true;
                    break;
                }
            }
            // Membership is required even inside the range: with the set {1, 3, 5}, "2" is
            // rejected before the base check runs.
            if (!found)
            {
                return false;
            }
            return base.IsValid(out errorMessage);
        }
    }
}
