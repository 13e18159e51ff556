/*
 * Checks deep soil temperatures in the term blocks whose tenth group is numbered 10. The five
 * values of that group are read as tenths of a degree for the 80, 120, 160, 240 and 320 cm depths.
 * The rule limits the change between neighbouring depths and between depths one step apart. A
 * block is checked only when all five values parse as integers. Each limit that is exceeded adds
 * its own error, all against the same group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Rules
{
    class Block10Rules : PerforationRule
    {
        public Block10Rules(Perforation perforation)
            : base(perforation)
        {
        }

        public override List<PerfoError> Validate()
        {
            // Only term blocks with more than nine groups whose group at index 9 has Number 10 are
            // checked, which matches the layout Group10 parses.
            var blocks = perforation.Blocks
                .Where(x => x.Type == BlockType.Term && x.Groups.Count > 9 && x.Groups[9].Number == 10).ToList();
            PerfoDataModel.Groups.Group group;
            double? t080 = null;
            double? t120 = null;
            double? t160 = null;
            double? t240 = null;
            double? t320 = null;
            int value;

            foreach (var block in blocks)
            {
                group = block.Groups[9];
                // Resetting per block keeps a value from an earlier block from counting as present
                // here.
                t080 = null;
                t120 = null;
                t160 = null;
                t240 = null;
                t320 = null;
                // Integer tenths: "85" becomes 8.5. A value that does not parse leaves its slot
                // null, and the block is skipped.
                if (Int32.TryParse(group.Values[0], out value))
                    t080 = (double)value / 10;
                if (Int32.TryParse(group.Values[1], out value))
                    t120 = (double)value / 10;
                if (Int32.TryParse(group.Values[2], out value))
                    t160 = (double)value / 10;
                if (Int32.TryParse(group.Values[3], out value))
                    t240 = (double)value / 10;
                if (Int32.TryParse(group.Values[4], out value))
                    t320 = (double)value / 10;
                if (t080.HasValue && t120.HasValue && t160.HasValue && t240.HasValue && t320.HasValue)
                {
                    double? diff080x120 = null;
                    double? diff120x160 = null;
                    double? diff160x240 = null;
                    double? diff240x320 = null;
                    double? diff080x160 = null;
                    double? diff120x240 = null;
                    double? diff160x320 = null;

                    // These four are the differences between neighbouring depths. Their limits are
                    // 3, 3, 2 and 2 degrees, moving from shallow to deep.
                    diff080x120 = Math.Abs(t080.Value - t120.Value);
                    diff120x160 = Math.Abs(t160.Value - t120.Value);
                    diff160x240 = Math.Abs(t240.Value - t160.Value);
                    diff240x320 = Math.Abs(t320.Value - t240.Value);
                    // These three skip one depth (80 to 160, 120 to 240, 160 to 320). Their limits
                    // are 6, 5 and 4 degrees, so two neighbouring steps that each pass can still
                    // fail together.
                    diff080x160 = Math.Abs(t080.Value - t160.Value);
                    diff120x240 = Math.Abs(t120.Value - t240.Value);
                    diff160x320 = Math.Abs(t160.Value - t320.Value);

                    // All comparisons are strict. For example, with 160 cm at 6.0, 240 cm at 4.5
                    // and 320 cm at 1.9, the 240–320 difference is 2.6 > 2 and the 160–320
                    // difference is 4.1 > 4, so both errors are added.
                    if (diff080x120 > 3)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 80 і 120 см не повинна перевищувати 3 градуси");
                    }
                    if (diff120x160 > 3)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 120 і 160 см не повинна перевищувати 3 градуси");
                    }
                    if (diff160x240 > 2)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 160 і 240 см не повинна перевищувати 2 градуси");
                    }
                    if (diff240x320 > 2)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 240 і 320 см не повинна перевищувати 2 градуси");
                    }

                    if (diff080x160 > 6)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 80 і 160 см не повинна перевищувати 6 градусів");
                    }
                    if (diff120x240 > 5)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 120 і 240 см не повинна перевищувати 5 градусів");
                    }
                    if (diff160x320 > 4)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Різниця між термометрами 160 і 320 см не повинна перевищувати 4 градуси");
                    }
                }
            }

            return errors;
        }
    }
}
