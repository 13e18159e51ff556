/*
 * Validates a time-like group value, written either as hours followed by minutes or as minutes
 * alone. It can also accept "-" and "/" as placeholders, each allowed by default and switchable
 * per instance.
 */
namespace PerfoDataModel.Values
{
    class ValueHourMinutes : GroupValue
    {
        bool _allowsMinusSign = true;
        public bool AllowsMinusSign
        {
            get { return _allowsMinusSign; }
            set { _allowsMinusSign = value; }
        }

        bool _allowsSlashSign = true;
        public bool AllowsSlashSign
        {
            get { return _allowsSlashSign; }
            set { _allowsSlashSign = value; }
        }

        public override bool IsValid(out string errorMessage)
        {
            // The base check runs first. Every later false leaves errorMessage as base.IsValid
            // left it, since this method sets no message of its own.
            if (!base.IsValid(out errorMessage))
                return false;
            if (AllowsMinusSign && Value == "-")
                return true;

            if (AllowsSlashSign && Value == "/")
                return true;

            int i, j;
            // For three or four characters, the last two are the minutes and the rest the hours,
            // e.g. "930" gives 9 and 30; both must be in range.
            if (Value.Length >= 3 && Value.Length <= 4)
            {
                if (int.TryParse(Value.Substring(0, Value.Length - 2), out i) && int.TryParse(Value.Substring(Value.Length - 2, 2), out j))
                {
                    // The bounds are inclusive, so "2460" passes and "2461" does not.
                    if (i >= 0 && i <= 24 && j >= 0 && j <= 60)
                        return true;
                }
            }
            // One or two characters are read as minutes only, for example "45". An empty value
            // fails TryParse and is rejected.
            if (Value.Length <= 2)
            {
                if (int.TryParse(Value, out j))
                {
                    if (j >= 0 && j <= 60)
                        return true;
                }
            }

            return false;
        }
    }
}
