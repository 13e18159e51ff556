/*
 * Models the group shared by blocks 25, 27 and 29. CheckSyntax accepts 15 or 17 values.
 * ParseValues assigns a fixed typed value to each position, so the meaning of every value depends
 * only on its index. Some value types are reused under different names, and some come from block
 * 02's value classes. The last two positions are filled only in the 17-value form.
 */
using System;
using System.Collections.Generic;

using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group25_27_29 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // The message puts Number in place {1}, so it names whichever of the three block
            // numbers this group belongs to.
            if (_values.Count != 15 && _values.Count != 17)
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке ={1}. (=15 или =17)", LineId, Number) };
            return null;
        }

        protected override void ParseValues()
        {
            List<string> values = TrimValues();
            _groupValues.Clear();
            for (int i = 0; i < values.Count; i++)
            {
                // The layout by index is: 0 N, 1 Fi1, 2 to 5 Fi2 to Fi5, 6 tn, 7 and 8 the Пн/Пс
                // pair, 9 to 11 Тн with dн and fн, 12 to 14 Тx with dx and fx, then 15 gamma and
                // 16 Po.
                switch (i)
                {
                    case 0:
                        _groupValues.Add(new Value_25_N() { Value = values[i] });
                        break;
                    case 1:
                        _groupValues.Add(new Value_25_Fi1() { Value = values[i] });
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        // Indexes 2 to 5 share one value type; concatenating the index gives the
                        // names Fi2, Fi3, Fi4 and Fi5.
                        _groupValues.Add(new Value_25_Fi2_5() { Value = values[i], Name="Fi"+i });
                        break;
                    case 6:
                        _groupValues.Add(new Value_25_tn() { Value = values[i] });
                        break;
                    case 7:
                        // Both positions use Value_25_PnPs, so the Name set here is the only thing
                        // that tells the two values apart.
                        _groupValues.Add(new Value_25_PnPs() { Value = values[i], Name= "Пн" });
                        break;
                    case 8:
                        _groupValues.Add(new Value_25_PnPs() { Value = values[i], Name = "Пс" });
                        break;
                    case 9:
                        _groupValues.Add(new Value_25_TnTx() { Value = values[i], Name = "Тн" });
                        break;
                    case 10:
                        // The d and f value types are the block 02 classes, renamed here to dн/fн
                        // and, at indexes 13 and 14, to dx/fx.
                        _groupValues.Add(new Value_02_d() { Value = values[i], Name = "dн" });
                        break;
                    case 11:
                        _groupValues.Add(new Value_02_f() { Value = values[i], Name = "fн" });
                        break;
                    case 12:
                        _groupValues.Add(new Value_25_TnTx() { Value = values[i], Name = "Тx" });
                        break;
                    case 13:
                        _groupValues.Add(new Value_02_d() { Value = values[i], Name = "dx" });
                        break;
                    case 14:
                        _groupValues.Add(new Value_02_f() { Value = values[i], Name = "fx" });
                        break;
                    case 15:
                        // Indexes 15 and 16 are reached only when the group has 17 values; with 15
                        // values the gamma and Po entries are not created.
                        _groupValues.Add(new ValueGamma() { Value = values[i] });
                        break;
                    case 16:
                        _groupValues.Add(new Value_25_Po() { Value = values[i] });
                        break;
                }
            }
        }
    }
}
