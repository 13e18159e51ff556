/*
 * Models the group of block 20. CheckSyntax demands exactly two values. ParseValues maps index 0
 * to a Tgx value and index 1 to a Tgm value.
 */
using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group20 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // A count other than two is rejected; the message gives two as both minimum and
            // maximum.
            if (_values.Count != 2)
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =20. (мин=2, макс=2)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            List<string> values = TrimValues();
            _groupValues.Clear();
            for (int i = 0; i < values.Count; i++)
            {
                // Values past index 1 match no case and are not added to the typed list.
                switch (i)
                {
                    case 0:
                        _groupValues.Add(new Value_20_Tgx() { Value = values[i] });
                        break;
                    case 1:
                        _groupValues.Add(new Value_20_Tgm() { Value = values[i] });
                        break;
                }
            }
        }
    }
}
