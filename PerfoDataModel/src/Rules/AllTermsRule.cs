/*
 * Checks that a perforation's term blocks cover every day of the header's month in a fixed term
 * sequence. Validate first requires exactly one day-0 term-18 block, then exactly one block for
 * each day and listed term, then flags blocks whose day lies outside the month. Only if nothing
 * has failed so far does it walk the term blocks in document order against the expected sequence,
 * stopping at the first mismatch. All errors collect in the inherited errors list, which
 * CheckErrors also appends to.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Rules
{
    class AllTermsRule : PerforationRule
    {
        private List<int> terms;
        public AllTermsRule(Perforation perforation) : base(perforation)
        {
            // Order matters: each day's expected sequence starts with term 21, followed by terms 0
            // through 18 in steps of 3.
            terms = new List<int> { 21, 0, 3, 6, 9, 12, 15, 18 };
        }

        public override List<PerfoError> Validate()
        {
            // Without a header holding a positive year and a month from 1 to 12, no checks run and
            // the errors list comes back unchanged.
            if (perforation.Header != null && perforation.Header.Year > 0 && perforation.Header.Month > 0 && perforation.Header.Month <= 12)
            {
                // Validate 00, 18 block
                int day = 0;
                int term = 18;
                CheckErrors(day, term, perforation.Blocks.Where(x => x.Type == BlockType.Term
                    && x.Header.Day == 0
                    && x.Header.Term == TermType.T_18).ToList());

                // Get month end day
                DateTime start = new DateTime(perforation.Header.Year, perforation.Header.Month, 1);
                // Last day of the month; for a 30-day month the loop below makes 30 × 8 = 240
                // presence checks.
                DateTime month_end = start.AddMonths(1).AddDays(-1);

                // Validate all blocks
                for (int i = 1; i <= month_end.Day; i++)
                    for (int j = 0; j < terms.Count; j++)
                        CheckErrors(i, terms[j], perforation.Blocks
                            .Where(x => x.Type == BlockType.Term
                                && x.Header.Day == i
                                && (int)x.Header.Term == terms[j]).ToList()
                        );

                // Validate extra blocks
                foreach (Block block in perforation.Blocks.Where(x => x.Header != null
                    && x.Header.ToString() != "((00,18,"
                    && (x.Header.Day < 1 || x.Header.Day > month_end.Day)
                    ))
                    errors.Add(new PerfoError(block.Header.LineId) { Message = string.Format("Обнаружен лишний блок \"{0}\".", block.Header) });

                // Validate block order
                if (errors.Count > 0) return errors;

                // Key is the expected day and Value is an index into terms; it starts at day 0
                // with the last index, which matches the day-0 term-18 block.
                KeyValuePair<int, int> pIndex = new KeyValuePair<int, int>(0, terms.Count - 1);
                foreach (Block block in perforation.Blocks.Where(x => x.Type == BlockType.Term))
                {
                    if (block.Header.Day != pIndex.Key || (int)block.Header.Term != terms[pIndex.Value])
                    {
                        errors.Add(new PerfoError(block.Header.LineId)
                        {
                            Message = string.Format("Неправильный порядок блоков. Ожидается \"(({0:d2},{1:d2}\". Найден \"{2}\".",
                                                                pIndex.Key, terms[pIndex.Value], block.Header)
                        });
                    }

                    // shift error stops
                    if (errors.Count > 0) return errors;

                    // Calc next index value
                    if (pIndex.Value == terms.Count - 1)
                    { // shift day
                        // After term 18 the walk moves to the next day at index 0, so day 1 is
                        // expected to start with term 21.
                        pIndex = new KeyValuePair<int, int>(pIndex.Key + 1, 0);
                    }
                    else
                    { // shift term
                        pIndex = new KeyValuePair<int, int>(pIndex.Key, pIndex.Value + 1);
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Reports a missing block when the list is empty and a duplicate when it has more than one
        /// block; a single block adds nothing.
        /// </summary>
        private void CheckErrors(int day, int term, List<Block> blocks)
        {
            if (blocks.Count == 0)
            {
                errors.Add(new PerfoError(1) { Message = string.Format("Ненайден блок \"(({0:d2},{1:d2}\".", day, term) });
            }
            else if (blocks.Count > 1)
            {
                // The duplicate is reported at the line of the last matching block.
                errors.Add(new PerfoError(blocks[blocks.Count - 1].Header.LineId) { Message = string.Format("Дубликат блока \"(({0:d2},{1:d2}\".", day, term) });
            }
        }
    }
}
