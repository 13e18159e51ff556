using System;

namespace PerfoDataModel
{
    /// <summary>
    /// Заголовок блока "((DD,TT,": день и срок наблюдения.
    /// </summary>
    internal class BlockHeader : DomainObject
    {
        #region Properties

        public int Day { get; set; }

        /// <summary>
        /// One of the eight terms, else TermType.Unknown (the daily blocks).
        /// </summary>
        public TermType Term { get; set; }

        #endregion Properties

        #region Methods

        public override PerfoError Validate()
        {
            var parts = Value.Split(',');
            int number;
            if (!Value.StartsWith("((") || parts.Length != 3 || parts[2].Trim() != ""
                || parts[0].Length != 4 || !int.TryParse(parts[0].Substring(2), out number)
                || parts[1].Length != 2 || !int.TryParse(parts[1], out number))
            {
                return new PerfoError(LineId)
                {
                    Message = string.Format("Неправильный заголовок блока \"{0}\". Ожидается \"((ДД,СС,\".", Value)
                };
            }
            return null;
        }

        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// Stores the text and reads the day and the term; Validate reports a malformed header.
        /// </summary>
        public static BlockHeader Parse(string text)
        {
            var header = new BlockHeader { Value = text, Term = TermType.Unknown };
            var parts = text.TrimStart('(').Split(',');
            int number;
            if (int.TryParse(parts[0], out number))
                header.Day = number;
            if (parts.Length > 1 && int.TryParse(parts[1], out number) && number >= 0
                && Enum.IsDefined(typeof(TermType), number))
                header.Term = (TermType)number;
            return header;
        }

        #endregion Methods
    }
}
