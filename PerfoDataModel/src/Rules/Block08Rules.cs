/*
 * Checks soil temperatures in the term blocks whose eighth group is numbered 8. The first four
 * values of that group are read as tenths of a degree, for the 5, 10, 15 and 20 cm depths. The
 * differences between neighbouring depths must shrink with depth and stay under fixed limits. A
 * block is checked only when all four values parse as integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Rules
{
    class Block08Rules : PerforationRule
    {
        public Block08Rules(Perforation perforation)
            : base(perforation)
        {
        }

        public override List<PerfoError> Validate()
        {
            // Only term blocks with more than seven groups whose group at index 7 has Number 8 are
            // checked; the others are skipped without an error.
            var blocks = perforation.Blocks
                .Where(x => x.Type == BlockType.Term && x.Groups.Count > 7 && x.Groups[7].Number == 8).ToList();
            PerfoDataModel.Groups.Group group;
            double? t5 = null;
            double? t10 = null;
            double? t15 = null;
            double? t20 = null;
            int value;

            foreach (var block in blocks)
            {
                group = block.Groups[7];
                // The values are reset for each block, so a value from the previous block never
                // fills in a missing one.
                t5 = null;
                t10 = null;
                t15 = null;
                t20 = null;
                // Values are integer tenths: "153" becomes 15.3 and "-25" becomes -2.5. A value
                // that does not parse stays null, and then the whole block is skipped.
                if (Int32.TryParse(group.Values[0], out value))
                    t5 = (double)value / 10;
                if (Int32.TryParse(group.Values[1], out value))
                    t10 = (double)value / 10;
                if (Int32.TryParse(group.Values[2], out value))
                    t15 = (double)value / 10;
                if (Int32.TryParse(group.Values[3], out value))
                    t20 = (double)value / 10;
                if (t5.HasValue && t10.HasValue && t15.HasValue && t20.HasValue)
                {
                    double? diff5x10 = null;
                    double? diff10x15 = null;
                    double? diff15x20 = null;

                    // Differences are absolute, so only the size of the change between
                    // neighbouring depths matters, not its sign.
                    diff5x10 = Math.Abs(t10.Value - t5.Value);
                    diff10x15 = Math.Abs(t15.Value - t10.Value);
                    diff15x20 = Math.Abs(t20.Value - t15.Value);

                    // Изменения температуры почвы с глубиной
                    if (diff5x10 < diff10x15 || diff10x15 < diff15x20)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Попередження: Різниці температур на суміжних глибинах з глибиною повинні зменшуватися ");
                    }
                    // The limits are strict: a difference of exactly 6.0 passes, and 6.1 is
                    // reported. Each of the three limits is checked on its own, so one block can
                    // produce several errors against the same group.
                    if (diff5x10 > 6)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 5 і 10 см не повинні перевищувати 6 градусів");
                    }
                    if (diff10x15 > 4)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 10 і 15 см не повинні перевищувати 4 градусів");
                    }
                    if (diff15x20 > 3)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 15 і 20 см не повинні перевищувати 3 градусів");
                    }
                }
            }

            return errors;
        }
    }
}
