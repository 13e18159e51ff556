/*
 * Validates and parses the =03 block of a line. CheckSyntax requires the raw value count to be 1
 * or a multiple of 4 and returns a PerfoError tied to LineId otherwise. ParseValues rebuilds
 * _groupValues from the trimmed values in repeating sets of four typed entries.
 */
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group03 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Zero values also pass, since 0 % 4 is 0; for example, 5 values give the error while
            // 4 or 8 pass.
            if (_values.Count != 1 && _values.Count%4 != 0)
                return new PerfoError(LineId)
                    {Message = string.Format("Неправильное кол-во групп в блоке =03. (=1 или кратно 4)", LineId)};
            return null;
        }

        protected override void ParseValues()
        {
            var values = TrimValues();

            // Cleared before refilling, so a second parse does not append to earlier results.
            _groupValues.Clear();
            var k = 0;
            for (var i = 0; i < values.Count; i++)
            {
                // k is the position inside the current set of four. Resetting it at each multiple
                // of 4 makes index 5 map to k=1 (Value_03_i), and a single value yields only the
                // ff entry.
                if (i%4 == 0)
                    k = 0;
                switch (k)
                {
                    case 0:
                        _groupValues.Add(new ValueNumeric {Name = "ff", Value = values[i], MinValue = 0, MaxValue = 99, MinSymbols = 2, MaxSymbols = 2});
                        break;
                    case 1:
                        _groupValues.Add(new Value_03_i {Value = values[i]});
                        break;
                    case 2:
                        _groupValues.Add(new Value_03_TbTbTbTb {Value = values[i]});
                        break;
                    case 3:
                        _groupValues.Add(new Value_03_TeTeTeTe {Value = values[i]});
                        break;
                }
                k++;
            }
        }
    }
}
