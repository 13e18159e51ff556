/*
 * Models the group of block 74. It has exactly three numeric values named rм1 to rм3, all with the
 * same limits.
 */
using System;
using System.Collections.Generic;

using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group74 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Exactly three values are required, one for each of rм1, rм2 and rм3.
            if (_values.Count != 3)
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =74. (=3)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            List<string> values = TrimValues();
            _groupValues.Clear();
            for (int i = 0; i < values.Count; i++)
            {
                switch (i)
                {
                    case 0:
                    case 1:
                    case 2:
                        // The three indexes share one case; i+1 turns index 0 into rм1 and index 2
                        // into rм3. Each value is limited to 0–250, written in 1–3 characters,
                        // with no minus sign.
                        _groupValues.Add(new ValueNumeric { Name = String.Format("rм{0}",i+1), Value = values[i], MinValue = 0, MaxValue = 250, MinSymbols = 1, MaxSymbols = 3, AllowsMinusSign = false });
                        break;
                }
            }
        }
    }
}
