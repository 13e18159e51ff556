/*
 * Validates and parses the =14 block. CheckSyntax requires exactly 11 raw values, returning a
 * PerfoError for LineId on any other count and null otherwise. ParseValues clears _groupValues and
 * refills it with one typed value per position, using the Value_13_* types.
 */
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group14 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Too few and too many both fail here; for example, 10 or 12 values give the error.
            if (_values.Count != 11)
                return new PerfoError(LineId)
                    {Message = string.Format("Неправильное кол-во групп в блоке =14. (мин=11, макс=11)", LineId)};
            return null;
        }

        protected override void ParseValues()
        {
            var values = TrimValues();

            _groupValues.Clear();
            // The type is chosen only by index: position 0 becomes Value_13_h and position 10
            // becomes Value_13_g. Any index above 10 matches no case and is not added, and a
            // shorter trimmed list leaves the later types out.
            for (var i = 0; i < values.Count; i++)
                switch (i)
                {
                    case 0:
                        _groupValues.Add(new Value_13_h {Value = values[i]});
                        break;
                    case 1:
                        _groupValues.Add(new Value_13_hx {Value = values[i]});
                        break;
                    case 2:
                        _groupValues.Add(new Value_13_hm {Value = values[i]});
                        break;
                    case 3:
                        _groupValues.Add(new Value_13_Lm {Value = values[i]});
                        break;
                    case 4:
                        _groupValues.Add(new Value_13_Lk {Value = values[i]});
                        break;
                    case 5:
                        _groupValues.Add(new Value_13_Zk {Value = values[i]});
                        break;
                    case 6:
                        _groupValues.Add(new Value_13_Zsv {Value = values[i]});
                        break;
                    case 7:
                        _groupValues.Add(new Value_13_Zv {Value = values[i]});
                        break;
                    case 8:
                        _groupValues.Add(new Value_13_X3 {Value = values[i]});
                        break;
                    case 9:
                        _groupValues.Add(new Value_13_Xp {Value = values[i]});
                        break;
                    case 10:
                        _groupValues.Add(new Value_13_g {Value = values[i]});
                        break;
                }
        }
    }
}
