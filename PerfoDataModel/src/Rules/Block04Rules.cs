using System;
using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Rules
{
    /// <summary>
    /// Holds the soil surface's Tp, Tpm and Tpx of group =04 (index 3 of a term block: R, Tp, Tps,
    /// Tpm, Tpx, Tpp) to the order that Block05Rules holds T, Tm and Tx to. Values are tenths; a
    /// value that does not parse skips every check that uses it.
    /// </summary>
    class Block04Rules : PerforationRule
    {
        public Block04Rules(Perforation perforation) : base(perforation)
        {
        }

        public override List<PerfoError> Validate()
        {
            var blocks = perforation.Blocks
                .Where(x => x.Type == BlockType.Term && x.Groups.Count > 3 && x.Groups[3].Number == 4).ToList();

            foreach (var block in blocks)
            {
                var group = block.Groups[3];
                double? tp = Tenths(group.Values, 1), tpm = Tenths(group.Values, 3), tpx = Tenths(group.Values, 4);
                string header = block.Header.ToOriginalString();

                if (tp != null && tpm != null && tp - tpm < -0.3)
                    AddError(group.LineId, header, "Помилка! Не виконується умова : Тп-Тпм не< -0.3");
                if (tp != null && tpx != null && tpx - tp < -0.3)
                    AddError(group.LineId, header, "Помилка! Не виконується умова : Тпх-Тп не< -0.3");
                if (tpm != null && tpx != null && tpx - tpm < 0)
                    AddError(group.LineId, header, "Помилка! Не виконується умова : Тпх-Тпм не< 0.0");
            }

            return errors;
        }

        /// <summary>
        /// The value at index i read as tenths ("-123" gives -12.3), or null when absent or not a
        /// number.
        /// </summary>
        internal static double? Tenths(List<string> values, int i)
        {
            int v;
            return i < values.Count && Int32.TryParse(values[i], out v) ? v / 10d : (double?)null;
        }
    }
}
