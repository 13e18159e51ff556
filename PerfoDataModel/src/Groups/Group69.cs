/*
 * Validates block =69, which needs exactly five values: a two-digit number from 1 to 31, a
 * two-digit value from a fixed set, and three single-digit values.
 */
using System;
using System.Collections.Generic;
using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    sealed class Group69 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            if (!(_values.Count == 5))
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =69. (=5)", LineId) };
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
                        // ДсДс must be exactly two characters with a value from 1 to 31, so "05"
                        // passes and "5" fails on length.
                        _groupValues.Add(new ValueNumeric() { Name = "ДсДс", Value = trimmedValues[i], MinValue = 1, MaxValue = 31, MinSymbols = 2, MaxSymbols = 2, AllowsMinusSign = false});
                        break;
                    case 1:
                        // tсtс must be one of the multiples of three from 0 to 21, written with
                        // two characters, for example "09" or "21".
                        _groupValues.Add(new ValueNumericSet(new List<int>() { 0, 3, 6, 9, 12, 15, 18, 21 })
                        {
                            Name = "tсtс",
                            Value = trimmedValues[i],
                            MinSymbols = 2,
                            MaxSymbols = 2,
                            AllowsMinusSign = false
                        });
                        break;
                    case 2:
                    case 3:
                    case 4:
                        // Positions 2 to 4 each accept only 1 or 8, with neither the minus nor the
                        // slash placeholder. They are named b1, b2 and b3 from i - 1.
                        _groupValues.Add(new ValueNumericSet(new List<int>() { 1,8 })
                        {
                            Name = "b" + (i - 1).ToString(),
                            Value = trimmedValues[i],
                            MinSymbols = 1,
                            MaxSymbols = 1,
                            AllowsMinusSign = false,
                            AllowsSlashSign = false
                        });
                        break;
                }
            }
        }
    }
}
