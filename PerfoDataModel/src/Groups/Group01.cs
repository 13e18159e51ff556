using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    /// <summary>
    /// Block =01: VV, No, Nh, Ch, Cm, CL1, CL2, CL3, H. CloudsRule reads positions 0 to 8 and
    /// allows a tenth value, the sign of clouds below the station.
    /// </summary>
    internal sealed class Group01 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (_values.Count != 9 && _values.Count != 10)
                return new PerfoError(LineId) { Message = string.Format("Неправильное кол-во групп в блоке =01. (мин=9, макс=10)", LineId) };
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
                    case 0: _groupValues.Add(new Value_01_VV { Value = values[i] }); break;
                    case 1: _groupValues.Add(new Value_01_No { Value = values[i] }); break;
                    case 2: _groupValues.Add(new Value_01_Nh { Value = values[i] }); break;
                    case 3: _groupValues.Add(new Value_01_Ch { Value = values[i] }); break;
                    case 4: _groupValues.Add(new Value_01_Cm { Value = values[i] }); break;
                    case 5: _groupValues.Add(new Value_01_CL1 { Value = values[i] }); break;
                    case 6: _groupValues.Add(new Value_01_CL2 { Value = values[i] }); break;
                    case 7: _groupValues.Add(new Value_01_CL3 { Value = values[i] }); break;
                    // H is checked by CloudsRule ('/', 'Ю' suffix, station height).
                    case 8: _groupValues.Add(new Value_01_H { Value = values[i], Name = "H" }); break;
                    // No value type or rule fixes the tenth value's form, so it gets the same
                    // loose check as H.
                    case 9: _groupValues.Add(new Value_01_H { Value = values[i], Name = "H10" }); break;
                }
            }
        }
    }
}
