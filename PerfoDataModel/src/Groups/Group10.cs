/*
 * Models the group that starts block 10. CheckSyntax accepts exactly five raw values. ParseValues
 * turns the trimmed strings into typed values by position, from T080 at index 0 to T320 at index
 * 4. Block10Rules later reads these same five positions, by index, from a group numbered 10.
 */
using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group10 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Only a count of exactly five passes, so a shorter or longer group is rejected before
            // it is parsed into typed values.
            if (_values.Count != 5)
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =10. (мин=5, макс=5)", LineId) };
            return null;
        }

        

        protected override void ParseValues()
        {
            List<string> values= TrimValues();
            // Clearing first lets ParseValues run again and rebuild the list rather than append a
            // second set of values.
            _groupValues.Clear();
            for (int i = 0; i < values.Count; i++)
            {
                // The index alone picks the value type. A value past index 4 matches no case and
                // gets no typed value.
                switch (i)
                {
                    case 0:
                        _groupValues.Add(new Value_10_T080() { Value = values[i] });
                        break;
                    case 1:
                        _groupValues.Add(new Value_10_T120() { Value = values[i] });
                        break;
                    case 2:
                        _groupValues.Add(new Value_10_T160() { Value = values[i] });
                        break;
                    case 3:
                        _groupValues.Add(new Value_10_T240() { Value = values[i] });
                        break;
                    case 4:
                        _groupValues.Add(new Value_10_T320() { Value = values[i] });
                        break;
                }
            }
        }
    }
}
