/*
 * Checks that a group carries exactly four values and parses them into typed values by position:
 * P, Po, a and p1, in that order. CheckSyntax counts the raw _values list, while ParseValues
 * builds from the result of TrimValues().
 */
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group07 : Group
    {
        /// <summary>
        /// Returns an error object when the count is not four, and null when the group passes.
        /// </summary>
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 4) return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =07. (мин=4, макс=4)", LineId) };
            return null;
        }
        /// <summary>
        /// Clears _groupValues first, so parsing again does not add duplicates. Positions past 3
        /// match no case and are dropped, and a shorter list just yields fewer typed values.
        /// </summary>
        protected override void ParseValues()
        {
            var values = TrimValues();
            _groupValues.Clear();

            for (int i = 0; i < values.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        _groupValues.Add(new Value_07_P { Value = values[i] });
                        break;
                    case 1:
                        _groupValues.Add(new Value_07_Po { Value = values[i] });
                        break;
                    case 2:
                        _groupValues.Add(new Value_07_a { Value = values[i] });
                        break;
                    case 3:
                        _groupValues.Add(new Value_07_p1 { Value = values[i] });
                        break;
                }
            }
        }
    }
}
