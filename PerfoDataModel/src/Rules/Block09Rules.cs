using System;
using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Rules
{
    /// <summary>
    /// Checks group =09 at index 8 of term blocks (T002, T005, T010, T015, T020, T040) as
    /// Block08Rules checks =08: the 5, 10, 15 and 20 cm readings only, when all four parse. The 2
    /// and 40 cm readings have no limit and are not compared.
    /// </summary>
    class Block09Rules : PerforationRule
    {
        public Block09Rules(Perforation perforation) : base(perforation)
        {
        }

        public override List<PerfoError> Validate()
        {
            var blocks = perforation.Blocks
                .Where(x => x.Type == BlockType.Term && x.Groups.Count > 8 && x.Groups[8].Number == 9).ToList();

            foreach (var block in blocks)
            {
                var group = block.Groups[8];
                double? t5 = Block04Rules.Tenths(group.Values, 1), t10 = Block04Rules.Tenths(group.Values, 2),
                    t15 = Block04Rules.Tenths(group.Values, 3), t20 = Block04Rules.Tenths(group.Values, 4);
                if (t5 == null || t10 == null || t15 == null || t20 == null) continue;

                string header = block.Header.ToOriginalString();
                double diff5x10 = Math.Abs(t10.Value - t5.Value);
                double diff10x15 = Math.Abs(t15.Value - t10.Value);
                double diff15x20 = Math.Abs(t20.Value - t15.Value);

                // Изменения температуры почвы с глубиной
                if (diff5x10 < diff10x15 || diff10x15 < diff15x20)
                    AddError(group.LineId, header, "Попередження: Різниці температур на суміжних глибинах з глибиною повинні зменшуватися ");
                if (diff5x10 > 6)
                    AddError(group.LineId, header, "Різниця між термометрами 5 і 10 см не повинні перевищувати 6 градусів");
                if (diff10x15 > 4)
                    AddError(group.LineId, header, "Різниця між термометрами 10 і 15 см не повинні перевищувати 4 градусів");
                if (diff15x20 > 3)
                    AddError(group.LineId, header, "Різниця між термометрами 15 і 20 см не повинні перевищувати 3 градусів");
            }

            return errors;
        }
    }
}
