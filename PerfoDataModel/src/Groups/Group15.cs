/*
 * Checks that a block =15 line has exactly three values, then turns them in order into Value_13_h,
 * Value_13_hx and Value_13_hm.
 */
using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group15 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (!(_values.Count == 3))
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =15. (мин=3, макс=3)", LineId) };
            return null;

        }
        protected override void ParseValues()
        {
            List<string> trimmedValues = TrimValues();

            // Clearing first means a repeated parse replaces the earlier values rather than adding
            // to them.
            _groupValues.Clear();
            for (int i = 0; i < trimmedValues.Count; i++)
            {
                // Trimmed strings past the third match no case and produce no value, and a shorter
                // list produces fewer values.
                switch (i)
                {
                    case 0:
                        _groupValues.Add(new Value_13_h() { Value = trimmedValues[i] });
                        break;
                    case 1:
                        _groupValues.Add(new Value_13_hx() { Value = trimmedValues[i] });
                        break;
                    case 2:
                        _groupValues.Add(new Value_13_hm() { Value = trimmedValues[i] });
                        break;
                }
            }
        }
    }
}
