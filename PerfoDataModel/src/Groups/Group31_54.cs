using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    /// <summary>
    /// Blocks 31 to 54 hold one or more R values, named R1, R2 and so on.
    /// </summary>
    internal sealed class Group31_54 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count < 1)
                return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке ={1}. (мин=1)", LineId, Number) };
            return null;
        }

        protected override void ParseValues()
        {
            List<string> values = TrimValues();
            _groupValues.Clear();
            for (int i = 0; i < values.Count; i++)
                _groupValues.Add(new Value_31_R { Value = values[i], Name = string.Format("R{0}", i + 1) });
        }
    }
}
