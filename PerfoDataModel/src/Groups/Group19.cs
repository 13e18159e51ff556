/*
 * Checks that a group carries exactly sixteen values and parses them as eight alternating t/T
 * pairs that share an index from 17 to 24. It reuses the Value_17 types, and only the name offset
 * differs from Group18.
 */
using System;
using PerfoDataModel.Values;
namespace PerfoDataModel.Groups
{
    sealed class Group19 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 16) return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =19. (мин=16, макс=16)", LineId) };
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
                        // Integer division gives the pair index. For example, i = 14 gives 14 / 2
                        // + 17 = 24 and the name "t24", and i = 15 gives "T24".
                        _groupValues.Add(new Value_17_t { Value = values[i], Name = string.Format("t{0}", Math.Floor((double)(i / 2 + 17))) });
                        break;
                    case 1:
                        _groupValues.Add(new Value_17_T { Value = values[i], Name = string.Format("T{0}", Math.Floor((double)(i / 2 + 17))) });
                        break;
                }
                current++;
            }
        }
    }
}
