using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    /// <summary>
    /// Block =02: E, W, ww, dd, ff, fmax. Block02Rules reads E and W as text and int.Parses ww, dd,
    /// ff and fmax.
    /// </summary>
    internal sealed class Group02 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 6)
                return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =02. (мин=6, макс=6)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            var values = TrimValues();
            _groupValues.Clear();
            for (var i = 0; i < values.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        _groupValues.Add(new Value_02_E { Value = values[i] });
                        break;
                    case 1:
                        // Block02Rules compares W with the digits 0 to 9.
                        _groupValues.Add(new ValueNumeric { Name = "W", Value = values[i], MinValue = 0, MaxValue = 9, MaxSymbols = 1 });
                        break;
                    case 2:
                        // ww goes through int.Parse in Block02Rules, so no placeholder passes.
                        _groupValues.Add(new ValueNumeric { Name = "ww", Value = values[i], MinValue = 0, MaxValue = 99, AllowsMinusSign = false, AllowsSlashSign = false });
                        break;
                    case 3:
                        _groupValues.Add(new Value_02_d { Value = values[i], Name = "dd" });
                        break;
                    case 4:
                        _groupValues.Add(new Value_02_f { Value = values[i], Name = "ff" });
                        break;
                    case 5:
                        _groupValues.Add(new Value_02_f { Value = values[i], Name = "fmax" });
                        break;
                }
            }
        }
    }
}
