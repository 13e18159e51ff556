/*
 * Handles group =06, which must hold exactly five data groups, each bound by position to its own
 * value class.
 */
using System.Collections.Generic;

using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group06 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Validate has already trimmed _values, so this counts data groups only.
            if (_values.Count != 5) return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =06. (мин=5, макс=5)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            // Positions 0 to 4 get Value_06_e, Value_06_U, Value_06_b, Value_06_Td and Value_06_a.
            // Elements past the fifth get no value here, and CheckSyntax rejects that count later.
            List<string> l = TrimValues();
            _groupValues.Clear();
            for (int i = 0; i < l.Count; i++)
            {
                switch (i)
                {
                    case 0: _groupValues.Add(new Value_06_e() { Value = l[i] }); break;
                    case 1: _groupValues.Add(new Value_06_U() { Value = l[i] }); break;
                    case 2: _groupValues.Add(new Value_06_b() { Value = l[i] }); break;
                    case 3: _groupValues.Add(new Value_06_Td() { Value = l[i] }); break;
                    case 4: _groupValues.Add(new Value_06_a() { Value = l[i] }); break;
                }
            }
        }
    }
}
