/*
 * Checks and parses a group made of one leading N value followed by any number of day pairs. The
 * first day of each pair is named Дн and the second Дк. CheckSyntax accepts only an odd value
 * count, and ParseValues rebuilds _groupValues from TrimValues().
 */
using System;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group75_98 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Count minus one must be even, so 1, 3 or 5 values pass and 4 fails. An empty list
            // also fails, because (0 - 1) % 2 is -1 in C#.
            if ((_values.Count - 1) % 2 != 0) return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке ={1}. (кратно 2 + 1)", LineId, Number) };
            return null;
        }
        protected override void ParseValues()
        {
            var values = TrimValues();
            _groupValues.Clear();
            int current = 0;
            for (int i = 0; i < values.Count; i++)
            {
                // Position 0 is always the N value. Pairs start at position 1, which is why the
                // toggle resets on odd indexes.
                if (i == 0)
                {
                    _groupValues.Add(new Value_75_N { Value = values[i] });
                }
                else
                {
                    if ((i - 1) % 2 == 0) current = 0;
                    switch (current)
                    {
                        case 0:
                            // The division is done in double, so Floor matters. i = 1 gives 0 + 1
                            // = 1 and "Дн1Дн1", i = 2 gives Floor(0.5) + 1 = 1 and "Дк1Дк1", and i
                            // = 3 starts pair 2. Start days may be 0 while end days must be at
                            // least 1, and both are capped at 31 with "/" not accepted.
                            _groupValues.Add(new ValueNumeric { Name = string.Format("Дн{0}Дн{0}", Math.Floor((double)(i - 1) / 2) + 1), Value = values[i], MinValue = 0, MaxValue = 31, AllowsSlashSign = false });
                            break;
                        case 1:
                            _groupValues.Add(new ValueNumeric { Name = string.Format("Дк{0}Дк{0}", Math.Floor((double)(i - 1) / 2) + 1), Value = values[i], MinValue = 1, MaxValue = 31, AllowsSlashSign = false });
                            break;
                    }
                    current++;
                }
            }
        }
    }
}
