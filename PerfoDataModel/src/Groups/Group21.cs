/*
 * Models the group of block 21. It has sixteen values read as eight alternating pairs, and each
 * pair's t and U values get matching numbered names from t1/U1 up to t8/U8.
 */
using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group21 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Exactly sixteen values, which makes eight complete t/U pairs.
            if (_values.Count != 16)
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =21. (мин=16, макс=16)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            List<string> values = TrimValues();
            _groupValues.Clear();
            int group = 0;
            for (int i = 0; i < values.Count; i++)
            {
                // The counter resets on every even index and is incremented after each value, so
                // even indexes take case 0 (t) and odd indexes take case 1 (U).
                if (i % 2 == 0)
                    group = 0;
                switch (group)
                {
                    case 0:
                        // The pair number is Math.Floor(i / 2.0 + 1): i=0 gives t1, i=1 gives
                        // floor(1.5)=1 and so U1, and i=15 gives floor(8.5)=8 and so U8.
                        _groupValues.Add(new Value_21_t() { Value = values[i], Name = String.Format("t{0}", Math.Floor(i / 2.0 + 1)) });
                        break;
                    case 1:
                        _groupValues.Add(new Value_21_U() { Value = values[i], Name = String.Format("U{0}", Math.Floor(i / 2.0 + 1)) });
                        break;
                }
                group++;
            }
        }
    }
}
