/*
 * Splits one comma-separated telegram group into its parts, picks the concrete group class from
 * the number after "=", and checks it. Parse picks the subclass and assigns Value, which strips
 * line breaks and splits on commas into _values. It then calls ParseValues, which subclasses use
 * to fill _groupValues from TrimValues. Validate comes after Parse: it re-splits Value, drops the
 * header and trailing element from _values, runs the subclass CheckSyntax on what remains, then
 * asks each GroupValue for IsValid and reports the first failure. ToFileFormat wraps Value back
 * into lines for writing.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PerfoDataModel.Groups
{
    /// <summary>
    /// группа телеграммы
    /// </summary>
    abstract class Group : DomainObject
    {
        #region Properties

        /// <summary>
        /// номер группы
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Set by Parse right after Value; Validate puts its ToOriginalString into every error
        /// message it builds.
        /// </summary>
        public BlockHeader BlockHeader { get; set; }

        /// <summary>
        /// форматированный вариант строки группы
        /// </summary>
        /// 
        protected string _value;
        public override string Value
        {
            get { return _value; }
            set 
            {
                // Line breaks are removed before splitting, so text that ToFileFormat wrapped over
                // several lines becomes one group again: "=06,1,2,\r\n3," splits into "=06", "1",
                // "2", "3" and a trailing empty string.
                _value = value.Replace("\r","").Replace("\n","");
                _values = new List<string>(_value.Split(','));
            }
        }

        /// <summary>
        /// блоки данных (без _header и ,99,)
        /// </summary>
        protected List<string> _values;
        /// <summary>
        /// Until Validate runs this still holds the header and the trailing element; after Validate
        /// it holds only the data groups.
        /// </summary>
        public List<string> Values { get { return _values; } }

        /// <summary>
        /// разбитые данные по строгим полям
        /// </summary>
        protected List<Values.GroupValue> _groupValues = new List<Values.GroupValue>();
        /// <summary>
        /// Filled by the subclass ParseValues; Validate checks the entries in list order.
        /// </summary>
        public List<Values.GroupValue> Groups { get { return _groupValues; } }
        #endregion

        /// <summary>
        /// проверяем строку на соответствие требованиям телеграммы
        /// </summary>
        /// <returns>ошибку если она была обнаружена</returns>
        public sealed override PerfoError Validate()
        {
            // определяем номер блока 
            var j = Value.IndexOf("=");
            // The block number is the text between the first "=" and the next comma, or the end
            // when there is none. For "=06,..." that is 6. If it does not parse, Number becomes 0.
            var k = Value.IndexOf(",", j + 1);
            int i = 0;
            int.TryParse(Value.Substring(j + 1, (k < 0 ? Value.Length : k) - j - 1), out i);
            // Number is taken again from Value here and replaces what Parse stored, including for
            // a GroupUnknown made in Parse's catch block, which leaves Number unset.
            Number = i;

            // Re-split from Value so that a repeated Validate starts from the full list; the
            // removals below would otherwise cut into data. A well-formed group ends with a comma,
            // so "=06,1,2,3,4,5," splits into seven elements. Dropping the empty last one and then
            // the header "=06" leaves the five data groups that CheckSyntax counts. A non-empty
            // last element is an error unless Number is 99; for 99 it is dropped all the same.
            _values = new List<string>(Value.Split(','));

            // если группа не закрывающая разбиваем по блокам
            if (_values[_values.Count - 1].Trim() != "" && Number != 99)
                return new PerfoError(LineId) { Message = string.Format("\"{0}\". Неправильное окончание блока ={1}", BlockHeader.ToOriginalString(), Number) };
            else
                _values.RemoveAt(_values.Count - 1);

            // убираем первую группу
            _values.RemoveAt(0);

            // CheckSyntax sees only the data groups, so its count excludes the header and trailing
            // element; its message gets the block header and Number prefixed here.
            PerfoError err = CheckSyntax();
            if (err != null)
            {
                err.Message = string.Format("\"{0}\". Блок {1}. {2}", BlockHeader.ToOriginalString(), Number, err.Message);
                return err;
            }

            // разбиваем по данным
            foreach (Values.GroupValue gv in _groupValues)
            {
                string errorMessage;
                // Stops at the first GroupValue that fails, so later values go unchecked; the
                // message gets the same prefix as a syntax error.
                if (!gv.IsValid(out errorMessage))
                {
                    return new PerfoError(LineId)
                    {
                        Message = string.Format("\"{0}\". Блок {1}. {2}", BlockHeader.ToOriginalString(), Number, errorMessage)
                    };
                }
            }

            // Null means the group passed the trailing-comma check, CheckSyntax and every value
            // check.
            return null;
        }
        /// <summary>
        /// Runs inside Validate on the already trimmed _values and returns null when their shape
        /// fits the group, otherwise a PerfoError.
        /// </summary>
        abstract protected PerfoError CheckSyntax();

        /// <summary>
        /// перенос данных из строки в поля
        /// </summary>
        virtual protected void ParseValues()
        {
            // ничего не делаем
        }

        /// <summary>
        /// получает список блоков данных
        /// (без _header и ,99,)
        /// </summary>
        /// <returns>List<string></returns>
        protected List<string> TrimValues()
        {
            // Works on a copy so the stored list is untouched; it expects the untrimmed split made
            // by the Value setter, as during Parse, where the first element is the header and the
            // last is the trailing part.
            var s = new List<string>(_values);
            s.RemoveAt(_values.Count - 1); // убираем блок с 99
            s.RemoveAt(0); // убираем блок с номером блока
            return s;
        }

        /// <summary>
        /// Builds a group from raw text: choose the subclass by number, store the number, assign
        /// Value and BlockHeader, then let the subclass fill its values.
        /// </summary>
        static public Group Parse(string text, BlockHeader blockHeader)
        {
            Group g = null;
            try
            {
                var j = text.IndexOf("=");
                var k = text.IndexOf(",", j + 1);
                int b = 0;
                // A missing comma after "=" makes k negative, and the negative Substring length
                // throws ArgumentOutOfRangeException, which the ArgumentException handler catches.
                // Text that does not parse leaves b at 0.
                int.TryParse(text.Substring(j + 1, k - j - 1), out b);

                // For example, "=27,..." gives Group25_27_29 and "=57,..." falls to GroupUnknown
                // with Number 57; 0 and anything above 99 also give GroupUnknown.
                switch (b)
                {
                    case 1: g = new Group01(); break;
                    case 2: g = new Group02(); break;
                    case 3: g = new Group03(); break;
                    case 4: g = new Group04(); break;
                    case 5: g = new Group05(); break;
                    case 6: g = new Group06(); break;
                    case 7: g = new Group07(); break;
                    case 8: g = new Group08(); break;
                    case 9: g = new Group09(); break;
                    case 10: g = new Group10(); break;
                    case 11: g = new Group11(); break;
                    case 12: g = new Group12(); break;
                    case 13: g = new Group13(); break;
                    case 14: g = new Group14(); break;
                    case 15: g = new Group15(); break;
                    case 16: g = new Group16(); break;
                    case 17: g = new Group17(); break;
                    case 18: g = new Group18(); break;
                    case 19: g = new Group19(); break;
                    case 20: g = new Group20(); break;
                    case 21: g = new Group21(); break;
                    case 22: g = new Group22(); break;
                    case 23: g = new Group23(); break;
                    case 24: g = new Group24(); break;
                    case 25:
                    case 27:
                    case 29: g = new Group25_27_29(); break;
                    case 26:
                    case 28:
                    case 30: g = new Group26_28_30(); break;
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 44:
                    case 45:
                    case 46:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54: g = new Group31_54(); break;
                    case 55: g = new Group55(); break;
                    case 60:
                    case 61:
                    case 62:
                    case 63:
                    case 64:
                    case 65:
                    case 66:
                    case 67:
                    case 68: g = new Group60_68(); break;
                    case 69: g = new Group69(); break;
                    case 70: g = new Group70(); break;
                    case 71: g = new Group71(); break;
                    case 72: g = new Group72(); break;
                    case 73: g = new Group73(); break;
                    case 74: g = new Group74(); break;
                    case 75:
                    case 76:
                    case 77:
                    case 78:
                    case 79:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 85:
                    case 86:
                    case 87:
                    case 88:
                    case 89:
                    case 90:
                    case 91:
                    case 92:
                    case 93:
                    case 94:
                    case 95:
                    case 96:
                    case 97:
                    case 98: g = new Group75_98(); break;
                    case 99: g = new Group99(); break;
                    default: g = new GroupUnknown(); break;
                }

                g.Number = b;
            }
            catch (ArgumentException)
            {
                g = new GroupUnknown();
            }

            // Value is assigned only after the class is chosen, so ParseValues below sees the full
            // split with header and trailing element still in place.
            g.Value = text;
            g.BlockHeader = blockHeader;
            // распределение по значениям 
            g.ParseValues();

            return g;
        }

        /// <summary>
        /// возвращает строку группы в виде который нужно записывать в файл
        /// </summary>
        /// <returns></returns>
        virtual public string ToFileFormat()
        {
            // Each line breaks after the last comma within the first 65 characters. For a
            // 100-character Value whose last such comma is at index 60, the first line holds
            // characters 0 to 60 with its comma, and the remaining 39 are appended without a line
            // break.
            var s = Value;
            var sb = new StringBuilder();
            while (s.Length > 65)
            {
                // i is at most 64, so no written line exceeds 65 characters. Without a comma the
                // line is cut at 65 characters; reading joins the lines back.
                var i = s.Substring(0, 65).LastIndexOf(',');
                if (i < 0) i = 64;
                // AppendLine adds Environment.NewLine after each piece, which the Value setter
                // strips again on reading.
                sb.AppendLine(s.Substring(0, i+1));
                s = s.Substring(i + 1, s.Length - i - 1);
            }
            sb.Append(s);
            return sb.ToString();
        }
    }
}
