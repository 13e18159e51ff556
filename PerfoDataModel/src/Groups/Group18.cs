/*
 * Checks that a group carries exactly sixteen values and parses them as eight alternating t/T
 * pairs that share an index from 9 to 16. CheckSyntax counts the raw _values list, while
 * ParseValues rebuilds _groupValues from TrimValues().
 */
using System;
using PerfoDataModel.Values;
namespace PerfoDataModel.Groups
{
    sealed class Group18 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 16) return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =18. (мин=16, макс=16)", LineId) };
            return null;
        }
        protected override void ParseValues()
        {
            var values = TrimValues();
            _groupValues.Clear();
            int current = 0;
            for (int i = 0; i < values.Count; i++)
            {
                // The toggle resets on every even position, so even indexes become t values and
                // odd indexes become T values.
                if ((i % 2) == 0) current = 0;
                switch (current)
                {
                    case 0:
                        // Integer division gives the pair index. For example, i = 4 gives 4 / 2 +
                        // 9 = 11 and the name "t11", and i = 5 gives "T11". The last pair is
                        // t16/T16.
                        _groupValues.Add(new Value_17_t { Value = values[i], Name = string.Format("t{0}", Math.Floor((double)(i / 2 + 9))) });
                        break;
                    case 1:
                        _groupValues.Add(new Value_17_T { Value = values[i], Name = string.Format("T{0}", Math.Floor((double)(i / 2 + 9))) });
                        break;
                }
                current++;
            }
        }
    }
}
