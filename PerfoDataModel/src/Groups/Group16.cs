/*
 * Parses block =16 into one leading Value_16_N followed by alternating Value_16_t and Value_16_r
 * entries, each given a name built from its position.
 */
using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group16 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // In effect any odd count passes, since 1 is itself odd, while 0, 2 or 4 values give
            // the error. For example, 5 values means N plus two t/r pairs.
            if (_values.Count != 1 && _values.Count % 2 != 1)
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =16. (=1 или (кратно 2)+1)", LineId) };
            return null;
        }
        protected override void ParseValues()
        {
            List<string> trimmedValues = TrimValues();

            _groupValues.Clear();
            int state = 0;
            for (int i = 0; i < trimmedValues.Count; i++)
            {
                if (i == 0)
                    _groupValues.Add(new Value_16_N() { Value = trimmedValues[i] });
                else
                {
                    // Odd positions reset state to 0, so they become t, and the even position
                    // after them runs with state 1 and becomes r. The name suffix is the position
                    // halved and rounded down: positions 1 and 2 give "t0" and "r1", and positions
                    // 3 and 4 give "t1" and "r2".
                    if ((i + 1) % 2 == 0)
                        state = 0;
                    switch (state)
                    {
                        case 0:
                            _groupValues.Add(new Value_16_t() { Value = trimmedValues[i], Name = String.Format("t{0}", Math.Floor(i / 2d)) });
                            break;
                        case 1:
                            _groupValues.Add(new Value_16_r() { Value = trimmedValues[i], Name = String.Format("r{0}", Math.Floor(i / 2d)) });
                            break;
                        default:
                            break;
                    }
                    state++;
                }
            }
        }
    }
}
