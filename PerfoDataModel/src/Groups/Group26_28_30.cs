/*
 * Models the group shared by blocks 26, 28 and 30. It holds a variable number of D/Z/G triplets.
 * CheckSyntax requires the count to be a multiple of three. ParseValues numbers each triplet from
 * 1. When there are at least three triplets, the final one is marked with the names Dn and Zn and
 * a slash value instead of G.
 */
using System;
using System.Collections.Generic;

using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group26_28_30 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Any multiple of three passes, zero included, so an empty group produces no syntax
            // error here.
            if (_values.Count % 3 != 0)
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке ={1}. (кратно 3)", LineId, Number) };
            return null;
        }

        protected override void ParseValues()
        {
            List<string> values = TrimValues();
            _groupValues.Clear();
            int group = 0;
            for (int i = 0; i < values.Count; i++)
            {
                // The position within the triplet picks the case: offset 0 is D, offset 1 is Z and
                // offset 2 is the G or slash value.
                if (i % 3 == 0)
                    group = 0;
                switch (group)
                {
                    case 0:
                        // The condition holds only in the last triplet, and only when that triplet
                        // starts at index 6 or later. For example, with 12 values and i=9, 12-9=3
                        // and 9>5, so the name is the literal Dn. With 6 values and i=3, 3>5
                        // fails, so the name is D2.
                        if (values.Count - i <= 3 && i > 5)
                            _groupValues.Add(new Value_26_D() { Value = values[i], Name = String.Format("Dn", Math.Floor(i / 3.0 + 1)) });
                        else
                            _groupValues.Add(new Value_26_D() { Value = values[i], Name = String.Format("D{0}", Math.Floor(i / 3.0 + 1)) });
                        break;
                    case 1:
                        if (values.Count - i <= 3 && i > 5)
                            _groupValues.Add(new Value_26_Z() { Value = values[i], Name = String.Format("Zn", Math.Floor(i / 3.0 + 1)) });
                        else
                            _groupValues.Add(new Value_26_Z() { Value = values[i], Name = String.Format("Z{0}", Math.Floor(i / 3.0 + 1)) });
                        break;
                    case 2:
                        // In the marked last triplet, the third value becomes a Value_26_Slash
                        // with no name set here, in place of a numbered G value.
                        if (values.Count - i <= 3 && i > 5)
                            _groupValues.Add(new Value_26_Slash() { Value = values[i] });
                        else
                            _groupValues.Add(new Value_26_G() { Value = values[i], Name = String.Format("G{0}", Math.Floor(i / 3.0 + 1)) });
                        break;
                }
                group++;
            }
        }
    }
}
