/*
 * Checks that block =13 has exactly eleven groups and turns the trimmed values into typed values
 * by their position.
 */
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    /// <summary>
    /// Block =13 has the layout of block =14: eleven groups h, hx, hm, Lm, Lk, Zk, Zсв, Zв, Xз, Хп,
    /// g.
    /// </summary>
    internal sealed class Group13 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Any count other than eleven gives one error for the block's line.
            if (_values.Count != 11)
                return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =13. (мин=11, макс=11)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            var values = TrimValues();
            // Clearing first makes a repeated parse replace the typed values rather than append to
            // them.
            _groupValues.Clear();
            for (var i = 0; i < values.Count; i++)
            {
                // The index alone picks the type, so the first value always becomes Value_13_h and
                // the eleventh Value_13_g. With fewer values the list is just shorter, and values
                // past the eleventh match no case and are dropped.
                switch (i)
                {
                    case 0: _groupValues.Add(new Value_13_h { Value = values[i] }); break;
                    case 1: _groupValues.Add(new Value_13_hx { Value = values[i] }); break;
                    case 2: _groupValues.Add(new Value_13_hm { Value = values[i] }); break;
                    case 3: _groupValues.Add(new Value_13_Lm { Value = values[i] }); break;
                    case 4: _groupValues.Add(new Value_13_Lk { Value = values[i] }); break;
                    case 5: _groupValues.Add(new Value_13_Zk { Value = values[i] }); break;
                    case 6: _groupValues.Add(new Value_13_Zsv { Value = values[i] }); break;
                    case 7: _groupValues.Add(new Value_13_Zv { Value = values[i] }); break;
                    case 8: _groupValues.Add(new Value_13_X3 { Value = values[i] }); break;
                    case 9: _groupValues.Add(new Value_13_Xp { Value = values[i] }); break;
                    case 10: _groupValues.Add(new Value_13_g { Value = values[i] }); break;
                }
            }
        }
    }
}
