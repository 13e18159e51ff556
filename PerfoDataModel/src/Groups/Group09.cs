/*
 * Checks that a group carries exactly six values and parses them into typed values by position:
 * T002, T005, T010, T015, T020 and T040, in that order. CheckSyntax counts the raw _values list,
 * while ParseValues builds from the result of TrimValues().
 */
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group09 : Group
    {
        /// <summary>
        /// Returns an error object when the count is not six, and null when the group passes.
        /// </summary>
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 6) return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =09. (мин=6, макс=6)", LineId) };
            return null;
        }
        /// <summary>
        /// Clears _groupValues first, so parsing again does not add duplicates. Positions past 5
        /// match no case and are dropped, and a shorter list yields fewer typed values. That is why
        /// the six-way switch is tied to the count checked in CheckSyntax.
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
                        _groupValues.Add(new Value_09_T002 { Value = values[i] });
                        break;
                    case 1:
                        _groupValues.Add(new Value_09_T005 { Value = values[i] });
                        break;
                    case 2:
                        _groupValues.Add(new Value_09_T010 { Value = values[i] });
                        break;
                    case 3:
                        _groupValues.Add(new Value_09_T015 { Value = values[i] });
                        break;
                    case 4:
                        _groupValues.Add(new Value_09_T020 { Value = values[i] });
                        break;
                    case 5:
                        _groupValues.Add(new Value_09_T040 { Value = values[i] });
                        break;
                }
            }
        }
    }
}
