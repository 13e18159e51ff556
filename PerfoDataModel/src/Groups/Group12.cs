using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    /// <summary>
    /// Block =12 holds four Хз values, named Хз1 to Хз4.
    /// </summary>
    internal sealed class Group12 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 4)
                return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =12. (мин=4, макс=4)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            var values = TrimValues();
            _groupValues.Clear();
            // Values past the fourth get no typed value; the count check reports them.
            for (var i = 0; i < values.Count && i < 4; i++)
            {
                var value = new Value_12_X3 { Value = values[i], Name = string.Format("Хз{0}", i + 1) };
                // Block02Rules requires the fourth value to be 1 to 10 (exactly 10 for E=3Ю,4Ю,7Ю,8Ю,9Ю).
                if (i == 3)
                    value.MaxValue = 10;
                _groupValues.Add(value);
            }
        }
    }
}
