/*
 * Validates a block =05 line and splits it into six typed values. CheckSyntax rejects any line
 * whose raw value count is not exactly six. ParseValues rebuilds _groupValues from the list
 * TrimValues returns, giving each position its own value class.
 */
using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group05 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (!(_values.Count == 6))
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =05. (мин=6, макс=6)", LineId) };
            return null;
            
        }
        protected override void ParseValues()
        {
            List<string> trimmedValues = TrimValues();

            // Clearing first means a repeated parse replaces the previous values instead of adding
            // a second set after them.
            _groupValues.Clear();
            for (int i = 0; i < trimmedValues.Count; i++)
            {
                // Only the position decides the class: position 0 becomes Value_05_T and position
                // 3 becomes Value_05_Tm. Strings past position 5 match no case and are dropped,
                // and a shorter list simply yields fewer values.
                switch (i)
                {
                    case 0:
                        _groupValues.Add(new Value_05_T() { Value = trimmedValues[i] });
                        break;
                    case 1:
                        _groupValues.Add(new Value_05_Tsm() { Value = trimmedValues[i] });
                        break;
                    case 2:
                        _groupValues.Add(new Value_05_Tms() { Value = trimmedValues[i] });
                        break;
                    case 3:
                        _groupValues.Add(new Value_05_Tm() { Value = trimmedValues[i] });
                        break;
                    case 4:
                        _groupValues.Add(new Value_05_Tx() { Value = trimmedValues[i] });
                        break;
                    case 5:
                        _groupValues.Add(new Value_05_Txp() { Value = trimmedValues[i] });
                        break;
                }
            }
        }
    }
}
