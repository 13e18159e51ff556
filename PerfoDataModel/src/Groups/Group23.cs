using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    /// <summary>
    /// Block 23 continues block 21 with eight more t/U pairs (hours 11 to 18), 16 values named
    /// t17..t24 and U17..U24.
    /// </summary>
    internal sealed class Group23 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 16)
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =23. (мин=16, макс=16)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            List<string> values = TrimValues();
            _groupValues.Clear();
            int group = 0;
            // Even positions are t and odd positions are U, as in block 21.
            for (int i = 0; i < values.Count; i++)
            {
                if (i % 2 == 0)
                    group = 0;
                switch (group)
                {
                    case 0:
                        _groupValues.Add(new Value_21_t() { Value = values[i], Name = String.Format("t{0}", i / 2 + 17) });
                        break;
                    case 1:
                        _groupValues.Add(new Value_21_U() { Value = values[i], Name = String.Format("U{0}", i / 2 + 17) });
                        break;
                }
                group++;
            }
        }
    }
}
