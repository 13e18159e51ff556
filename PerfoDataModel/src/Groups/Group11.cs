/*
 * Block =11 passes the syntax check only with exactly one group. ParseValues rebuilds the list
 * from scratch, wrapping the first trimmed value, if any, in Value_11_St and dropping any others.
 */
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    /// <summary>
    /// Block =11 holds a single St value.
    /// </summary>
    internal sealed class Group11 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 1)
                return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =11. (мин=1, макс=1)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            var values = TrimValues();
            _groupValues.Clear();
            if (values.Count > 0)
                _groupValues.Add(new Value_11_St { Value = values[0] });
        }
    }
}
