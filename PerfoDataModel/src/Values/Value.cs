/*
 * Describes the formats of single group values and checks raw strings against them through
 * IsValid, which returns a flag and an error text. GroupValue supplies a Name-based default
 * message and rejects surrounding whitespace. ValueNumeric adds placeholder signs and length,
 * integer and range limits, then defers to the base test. The remaining classes preset those
 * limits or add a time pattern.
 */
namespace PerfoDataModel.Values
{
    public abstract class GroupValue 
    {
        public string Name { get; set; }

        private string errorMessage;
        protected string ErrorMessage
        {
            get
            {
                if (string.IsNullOrEmpty(errorMessage))
                {
                    return string.Format("Неправильная группа {0}.", Name);
                }
                return errorMessage;
            }
            set { errorMessage = value; }
        }

        public string Value { get; set; }

        /// <summary>
        /// errorMessage is filled before any test, so on success it also holds ErrorMessage.
        /// </summary>
        public virtual bool IsValid(out string errorMessage)
        {
            errorMessage = ErrorMessage;
            if (Value.Length != Value.Trim().Length)
            {
                errorMessage = "Значение содержит пробелы";
                return false;
            }

            return true;
        }
    }

    public class ValueNumeric : GroupValue
    {
        private bool _allowsMinusSign = true;
        public bool AllowsMinusSign
        {
            get { return _allowsMinusSign; }
            set { _allowsMinusSign = value; }
        }

        private bool _allowsSlashSign = true;
        public bool AllowsSlashSign
        {
            get { return _allowsSlashSign; }
            set { _allowsSlashSign = value; }
        }

        private int _minSymbols = 0;
        public int MinSymbols
        {
            get { return _minSymbols; }
            set { _minSymbols = value; }
        }

        private int _maxSymbols = 100;
        public int MaxSymbols
        {
            get { return _maxSymbols; }
            set { _maxSymbols = value; }
        }

        public bool AllowsYu { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }

        /// <summary>
        /// Order matters: an allowed "-" or "/" passes before any other test, and "Ю" is removed
        /// before the length count, so with AllowsYu "123Ю" counts as 3 symbols. Every failure here
        /// leaves errorMessage as ErrorMessage. MinValue and MaxValue default to 0, so a subclass
        /// that sets neither accepts only 0.
        /// </summary>
        public override bool IsValid(out string errorMessage)
        {
            errorMessage = ErrorMessage;

            if (AllowsMinusSign && Value == "-") return true;

            if (AllowsSlashSign && Value == "/") return true;

            var val = Value;

            if (AllowsYu)
                val = val.Replace("Ю","");

            if (val.Length < MinSymbols || val.Length > MaxSymbols)
                return false;

            int number;
            if (!int.TryParse(val, out number))
                return false;

            if (number < MinValue || number > MaxValue)
                return false;

            // int.TryParse tolerates surrounding whitespace, so this base call is what rejects "
            // 12".
            return base.IsValid(out errorMessage);
        }
    }

    /// <summary>
    /// Accepts -500 to 1100 and "-", but not "/"; e.g. "-123" passes and "1200" fails.
    /// </summary>
    class Value_08_T20 : ValueNumeric
    {
        public Value_08_T20()
        {
            ErrorMessage = "Неправильная группа T20.";
            MinValue = -500;
            MaxValue = 1100;
            AllowsSlashSign = false;
        }
    }

    public class Value_03_TeTeTeTe : GroupValue
    {
        public override bool IsValid(out string errorMessage)
        {
            if (!base.IsValid(out errorMessage))
                return false;

            // Accepts four digits as HHMM, optionally followed by "Ю". Hours 0–24 and minutes 0–60
            // pass, e.g. "0930" and "2400Ю", while "2461" fails.
            if (Value.Length == 4 || (Value.Length==5 && Value.Substring(4,1)=="Ю") )
            {
                var strHour = Value.Substring(0, 2);
                var strMinutes = Value.Substring(2, 2);
                int intHour, intMinutes;
                if (int.TryParse(strHour, out intHour) && int.TryParse(strMinutes, out intMinutes))
                {
                    if (intHour >= 0 && intHour <= 24 && intMinutes >= 0 && intMinutes <= 60)
                        return true;
                }
            }

            errorMessage = "Неправильная группа t't't't'.";
            return false;
        }
    }

    /// <summary>
    /// Adds no rule, so only the whitespace test of GroupValue applies.
    /// </summary>
    public class Value_01_H : GroupValue
    {
        public Value_01_H()
        {
        }
    }   


    /// <summary>
    /// Accepts 0 to 100 and "/" by default, but not "-".
    /// </summary>
    class Value_13_g : ValueNumeric
    {
        public Value_13_g()
        {
            Name = "g";
            MinValue = 0;
            MaxValue = 100;
            AllowsMinusSign = false;
        }
    }

    /// <summary>
    /// Accepts whole numbers 0 to 23 only, with no dash or slash.
    /// </summary>
    class Value_17_t : ValueNumeric
    {
        public Value_17_t()
        {
            Name = "t";
            MinValue = 0;
            MaxValue = 23;
            AllowsMinusSign = false;
            AllowsSlashSign = false;
        }
    }

    /// <summary>
    /// Accepts 1 to 1000 only; both placeholder signs are refused.
    /// </summary>
    class Value_26_D : ValueNumeric
    {
        public Value_26_D()
        {
            Name = "D";
            MinValue = 1;
            MaxValue = 1000;
            AllowsSlashSign = false;
            AllowsMinusSign = false;
        }
    }
}
