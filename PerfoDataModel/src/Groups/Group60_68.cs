/*
 * Handles blocks whose number is held in Number. A line must have six or eight values, read at
 * fixed positions as "tнtнtнtн", Dk, "tкtкtкtк", Fi, X1 and X2, optionally followed by a
 * ValueGamma and "Пя".
 */
using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group60_68 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // With six values, positions 6 and 7 are simply absent. Any other count, such as 7,
            // fails.
            if (!(_values.Count == 6 || _values.Count == 8))
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке ={1}. (=6 или =8)", LineId, Number) };
            return null;

        }
        protected override void ParseValues()
        {
            List<string> trimmedValues = TrimValues();

            _groupValues.Clear();
            for (int i = 0; i < trimmedValues.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        // Both time fields, at positions 0 and 2, refuse the bare "-" and "/"
                        // placeholders.
                        _groupValues.Add(new ValueHourMinutes() { Value = trimmedValues[i], Name = "tнtнtнtн", AllowsMinusSign = false, AllowsSlashSign = false });
                        break;
                    case 1:
                        _groupValues.Add(new Value_60_Dk() { Value = trimmedValues[i] });
                        break;
                    case 2:
                        _groupValues.Add(new ValueHourMinutes() { Value = trimmedValues[i], Name = "tкtкtкtк", AllowsMinusSign = false, AllowsSlashSign = false });
                        break;
                    case 3:
                        _groupValues.Add(new Value_60_Fi() { Value = trimmedValues[i] });
                        break;
                    case 4:
                        _groupValues.Add(new Value_60_X() { Value = trimmedValues[i], Name = "X1" });
                        break;
                    case 5:
                        _groupValues.Add(new Value_60_X() { Value = trimmedValues[i], Name = "X2" });
                        break;
                    case 6:
                        _groupValues.Add(new ValueGamma() { Value = trimmedValues[i] });
                        break;
                    case 7:
                        // "Пя" keeps the ValueHourMinutes default that accepts "-", but it refuses
                        // "/".
                        _groupValues.Add(new ValueHourMinutes() { Value = trimmedValues[i], Name = "Пя", AllowsSlashSign = false });
                        break;
                }
            }
        }
    }
}
