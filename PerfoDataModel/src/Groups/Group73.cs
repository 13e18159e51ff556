/*
 * Models the group of block 73. It has exactly two numeric values named Кбо and Кооя, each built
 * inline as a ValueNumeric with identical bounds.
 */
using System;
using System.Collections.Generic;

using PerfoDataModel.Values;

namespace PerfoDataModel.Groups
{
    internal sealed class Group73 : Group
    {
        protected override PerfoError CheckSyntax()
        {
            // Exactly two values are needed; a different count is reported against this group's
            // LineId.
            if (_values.Count != 2)
                return new PerfoError(LineId) { Message = String.Format("Неправильное кол-во групп в блоке =73. (=2)", LineId) };
            return null;
        }

        protected override void ParseValues()
        {
            List<string> values = TrimValues();
            _groupValues.Clear();
            for (int i = 0; i < values.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        // Both values are limited to 0–100, written in one or two characters, with
                        // no minus sign. Only the Name differs between the two positions.
                        _groupValues.Add(new ValueNumeric { Name = "Кбо", Value = values[i], MinValue = 0, MaxValue = 100, MinSymbols = 1, MaxSymbols = 2, AllowsMinusSign = false });
                        break;
                    case 1:
                        _groupValues.Add(new ValueNumeric { Name = "Кооя", Value = values[i], MinValue = 0, MaxValue = 100, MinSymbols = 1, MaxSymbols = 2, AllowsMinusSign = false });
                        break;
                }
            }
        }
    }
}
