/*
 * Reads a two-value group: the syntax check requires exactly two raw values, and parsing turns the
 * trimmed values into typed values by position.
 */
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group24 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 2) return new PerfoError(LineId) { Message = $"Неправильное кол-во групп в блоке =24. (мин=2, макс=2)" };

            return null;
        }

        protected override void ParseValues()
        {
            List<string> list = TrimValues();

            // Clearing first makes a repeated parse replace the typed values instead of appending
            // to them. Any value past the second matches no case and is dropped.
            _groupValues.Clear();

            for (int i = 0; i < list.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        _groupValues.Add(new Value_24_Ux { Value = list[i] });
                    break;
                    
                    case 1:
                        _groupValues.Add(new Value_24_Um { Value = list[i] });
                    break;
                }
            }
        }
    }
}
