/*
 * Handles group =17: sixteen data groups read as eight pairs, each a Value_17_t followed by a
 * Value_17_T.
 */
using System;
using System.Collections.Generic;

using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group17 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 16) return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =17. (мин=16, макс=16)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            List<string> l = TrimValues();
             _groupValues.Clear();
            // ch is reset on even positions and incremented after each add, so it is 0 for even i
            // and 1 for odd i.
            int ch = 0;
            for (int i = 0; i < l.Count; i++)
            {
                if (i % 2 == 0)
                    ch = 0;
                switch (ch)
                {
                    // The pair number is floor(i/2 + 1): i = 4 gives t3, and i = 5 gives
                    // floor(3.5) = 3, so T3.
                    case 0: _groupValues.Add(new Value_17_t() { Value = l[i], Name = string.Format("t{0}", Math.Floor(i/2.0 + 1)) }); break;
                    case 1: _groupValues.Add(new Value_17_T() { Value = l[i], Name = string.Format("T{0}", Math.Floor(i/2.0 + 1)) }); break;
                }
                ch++;
            }
        }
    }
}
