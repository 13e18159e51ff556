/*
 * Validates day blocks made of groups 17, 18, 19 and 20, where groups 17 to 19 carry alternating
 * hour and reading values and group 20 carries the day's maximum and minimum in its first two
 * subgroups. Validate picks each matching day block and runs four checks in order: dash warnings
 * on all four groups, a range check of groups 17 to 19 against group 20, an hour sequence and
 * reading jump check, and a comparison of term-hour readings with the fifth group of same-day term
 * blocks. Every check reports only through the inherited AddError. A check that returns early ends
 * only itself, not the other checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PerfoDataModel.Groups;

namespace PerfoDataModel.Rules
{
    /// <summary>
    /// Keeps no fields of its own; every check reads the perforation handed to the base
    /// constructor.
    /// </summary>
    class Block20Rules : PerforationRule
    {
        public Block20Rules(Perforation perforation)
            : base(perforation)
        {
        }

        /// <summary>
        /// Runs all checks for each qualifying day block and hands back what they reported.
        /// </summary>
        public override List<PerfoError> Validate()
        {
            // Only day blocks with exactly four groups numbered 17, 18, 19 and 20 in that order
            // qualify. A day block with a missing, extra or reordered group is skipped silently,
            // so none of the checks below run on it.
            var blocklist = perforation.Blocks.Where(x => x.Type == BlockType.Day && x.Groups.Count == 4
                && x.Groups[0].Number == 17 && x.Groups[1].Number == 18 && x.Groups[2].Number == 19 && x.Groups[3].Number == 20).ToList();

            foreach (var block in blocklist)
            {
                // Dash warnings cover group 20 too, and a dash there is also what can make the
                // bound parses below fail.
                CheckDashError(block.Groups[0]);
                CheckDashError(block.Groups[1]);
                CheckDashError(block.Groups[2]);
                CheckDashError(block.Groups[3]);

                // The first two subgroups of group 20 hold the day's maximum and minimum. A dash,
                // which CheckDashError has already noticed, leaves that bound unchecked.
                int actualMax, actualMin;
                if (!Int32.TryParse(block.Groups[3].Groups[0].Value, out actualMax)) actualMax = Int32.MaxValue;
                if (!Int32.TryParse(block.Groups[3].Groups[1].Value, out actualMin)) actualMin = Int32.MinValue;

                // Group 20 is only the source of the bounds and is not range-checked itself.
                CheckMinMaxError(block.Groups[0], actualMax, actualMin);
                CheckMinMaxError(block.Groups[1], actualMax, actualMin);
                CheckMinMaxError(block.Groups[2], actualMax, actualMin);

                // The third argument is the hour each group's first pair must start at: 19 for
                // group 17, 3 for group 18 and 11 for group 19. Group 17 therefore runs 19, 20,
                // 21, 22, 23, 0 across midnight.
                CheckHourMonotoneError(block.Groups[0], block.Groups[0].Number, 19);
                CheckHourMonotoneError(block.Groups[1], block.Groups[1].Number, 3);
                CheckHourMonotoneError(block.Groups[2], block.Groups[2].Number, 11);

                // Each call compares only the term hours its own group carries: 21 and 0 from
                // group 17, 3, 6 and 9 from group 18, and 12, 15 and 18 from group 19. All three
                // calls are needed to cover every term.
                CheckTermCompareTemperatureErrors(block.Groups[0], block.Groups[0].Number);
                CheckTermCompareTemperatureErrors(block.Groups[1], block.Groups[1].Number);
                CheckTermCompareTemperatureErrors(block.Groups[2], block.Groups[2].Number);
            }

            // The checks report through AddError, and the inherited errors list is returned rather
            // than one built here.
            return errors;
        }

        /// <summary>
        /// Compares the readings at term hours in one hourly group with the first value of the
        /// fifth group of each same-day term block. Each mismatch adds two errors: one on the term
        /// block's line and one on the hourly group's line.
        /// </summary>
        private void CheckTermCompareTemperatureErrors(Group group, int NumberGroup)
        {
            // Term blocks with more than five groups whose fifth group is numbered
            // 5. That group's first value is the term reading in tenths of a degree.
            var blocklist = perforation.Blocks.Where(x => x.Type == BlockType.Term && x.Groups.Count > 5
                && x.Groups[4].Number == 5).ToList();

            int hour17_Thermometr00, hour17_Thermometr21, hour18_Thermometr03, hour19_Thermometr12;
            int hour19_Thermometr15, hour18_Thermometr06, hour18_Thermometr09, hour19_Thermometr18;
            // Each nullable stays null unless this group is the one carrying that hour and its
            // reading parses. A null value turns off the comparison for that term in the switch
            // below.
            double? Thermometr17_00 = null;
            double? Thermometr18_03 = null;
            double? Thermometr18_06 = null;
            double? Thermometr18_09 = null;
            double? Thermometr19_12 = null;
            double? Thermometr19_15 = null;
            double? Thermometr19_18 = null;
            double? Thermometr17_21 = null;
            // Values are read at fixed positions as hour and reading pairs, so for group 17, which
            // starts at hour 19, index 4 is hour 21 and index 10 is hour 0. A reading of "123"
            // becomes 12.3. Because of the short-circuiting &&, only the indexes for the group's
            // own number are touched. Those indexes must exist: up to 11 for group 17, 13 for
            // group 18 and 15 for group 19. If the hour marker differs, for example in a shifted
            // sequence, that term stays null and is left unchecked.
            if (NumberGroup == 17 && group.Values[4] == "21" && Int32.TryParse(group.Values[5], out hour17_Thermometr21))
                Thermometr17_21 = hour17_Thermometr21 / 10d;

            if (NumberGroup == 17 && group.Values[10] == "0" && Int32.TryParse(group.Values[11], out hour17_Thermometr00))
                Thermometr17_00 = hour17_Thermometr00 / 10d;

            if (NumberGroup == 18 && group.Values[0] == "3" && Int32.TryParse(group.Values[1], out hour18_Thermometr03))
                Thermometr18_03 = hour18_Thermometr03 / 10d;

            if (NumberGroup == 18 && group.Values[6] == "6" && Int32.TryParse(group.Values[7], out hour18_Thermometr06))
                Thermometr18_06 = hour18_Thermometr06 / 10d;

            if (NumberGroup == 18 && group.Values[12] == "9" && Int32.TryParse(group.Values[13], out hour18_Thermometr09))
                Thermometr18_09 = hour18_Thermometr09 / 10d;

            if (NumberGroup == 19 && group.Values[2] == "12" && Int32.TryParse(group.Values[3], out hour19_Thermometr12))
                Thermometr19_12 = hour19_Thermometr12 / 10d;

            if (NumberGroup == 19 && group.Values[8] == "15" && Int32.TryParse(group.Values[9], out hour19_Thermometr15))
                Thermometr19_15 = hour19_Thermometr15 / 10d;

            if (NumberGroup == 19 && group.Values[14] == "18" && Int32.TryParse(group.Values[15], out hour19_Thermometr18))
                Thermometr19_18 = hour19_Thermometr18 / 10d;

            // Term blocks from other days fall out at the day test below. The day comes from each
            // group's block header.
            foreach (var x in blocklist)
            {
                Group group5=x.Groups[4];
                double? Temperatura = null;
                int temp;
                // A dash or other non-numeric first value leaves Temperatura null, and the block
                // is skipped. For example, "57" becomes 5.7, the same division by 10 used for the
                // hourly readings.
                if (Int32.TryParse(group5.Values[0], out temp))
                {
                    Temperatura = (double)temp / 10;
                }
                if (Temperatura != null && group.BlockHeader.Day == group5.BlockHeader.Day)
                {
                    // Temperatura is non-null here, and each case also requires a non-null hourly
                    // value. So a case reports only when both values are known and differ. Both
                    // sides come from integers divided by 10, so equal raw integers give equal
                    // doubles and the comparison is exact.
                    switch (group5.BlockHeader.Term)
                    {
                        case TermType.T_00:
                            if ((Temperatura != Thermometr17_00 || (Temperatura == null) != (Thermometr17_00 == null)) && Thermometr17_00 != null)
                            {
                                AddError(group5.LineId, group5.BlockHeader.ToOriginalString(), String.Format("Помилка! В блоці {0}. Значення {1} в строк 0 має співпадати зі значенням {2} в строк по термографу!",
                                group5.Number, Temperatura, Thermometr17_00));
                                AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! в блоці {0}. Значення {1} в строк 0 має співпадати зі значенням {2} в строк по термометру!",
                                NumberGroup, Thermometr17_00, Temperatura));
                            }
                            break;
                        case TermType.T_03:
                            if ((Temperatura != Thermometr18_03 || (Temperatura == null) != (Thermometr18_03 == null)) && Thermometr18_03 != null)
                            {
                                AddError(group5.LineId, group5.BlockHeader.ToOriginalString(), String.Format("Помилка! В блоці {0}. Значення {1} в строк 3 має співпадати зі значенням {2} в строк по термографу!",
                                group5.Number, Temperatura, Thermometr18_03));
                                AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! в блоці {0}. Значення {1} в строк 3 має співпадати зі значенням {2} в строк по термометру!",
                                NumberGroup, Thermometr18_03, Temperatura));
                            }
                            break;
                        case TermType.T_06:
                            if ((Temperatura != Thermometr18_06 || (Temperatura == null) != (Thermometr18_06 == null)) && Thermometr18_06 != null)
                            {
                                AddError(group5.LineId, group5.BlockHeader.ToOriginalString(), String.Format("Помилка! В блоці {0}. Значення {1} в строк 6 має співпадати зі значенням {2} в строк по термографу!",
                                group5.Number, Temperatura, Thermometr18_06));
                                AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! в блоці {0}. Значення {1} в строк 6 має співпадати зі значенням {2} в строк по термометру!",
                                NumberGroup, Thermometr18_06, Temperatura));
                            }
                            break;
                        case TermType.T_09:
                            if ((Temperatura != Thermometr18_09 || (Temperatura == null) != (Thermometr18_09 == null)) && Thermometr18_09 != null)
                            {
                                AddError(group5.LineId, group5.BlockHeader.ToOriginalString(), String.Format("Помилка! В блоці {0}. Значення {1} в строк 9 має співпадати зі значенням {2} в строк по термографу!",
                                group5.Number, Temperatura, Thermometr18_09));
                                AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! в блоці {0}. Значення {1} в строк 9 має співпадати зі значенням {2} в строк по термометру!",
                                NumberGroup, Thermometr18_09, Temperatura));
                            }
                            break;
                        case TermType.T_12:
                            if ((Temperatura != Thermometr19_12 || (Temperatura == null) != (Thermometr19_12 == null)) && Thermometr19_12 != null)
                            {
                                AddError(group5.LineId, group5.BlockHeader.ToOriginalString(), String.Format("Помилка! В блоці {0}. Значення {1} в строк 12 має співпадати зі значенням {2} в строк по термографу!",
                                group5.Number, Temperatura, Thermometr19_12));
                                AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! в блоці {0}. Значення {1} в строк 12 має співпадати зі значенням {2} в строк по термометру!",
                                NumberGroup, Thermometr19_12, Temperatura));
                            }
                            break;
                        case TermType.T_15:
                            if ((Temperatura != Thermometr19_15 || (Temperatura == null) != (Thermometr19_15 == null)) && Thermometr19_15 != null)
                            {
                                AddError(group5.LineId, group5.BlockHeader.ToOriginalString(), String.Format("Помилка! В блоці {0}. Значення {1} в строк 15 має співпадати зі значенням {2} в строк по термографу!",
                                group5.Number, Temperatura, Thermometr19_15));
                                AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! в блоці {0}. Значення {1} в строк 15 має співпадати зі значенням {2} в строк по термометру!",
                                NumberGroup, Thermometr19_15, Temperatura));
                            }
                            break;
                        case TermType.T_18:
                            if ((Temperatura != Thermometr19_18 || (Temperatura == null) != (Thermometr19_18 == null)) && Thermometr19_18 != null)
                            {
                                AddError(group5.LineId, group5.BlockHeader.ToOriginalString(), String.Format("Помилка! В блоці {0}. Значення {1} в строк 18 має співпадати зі значенням {2} в строк по термографу!",
                                group5.Number, Temperatura, Thermometr19_18));
                                AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! в блоці {0}. Значення {1} в строк 18 має співпадати зі значенням {2} в строк по термометру!",
                                NumberGroup, Thermometr19_18, Temperatura));
                            }
                            break;
                        case TermType.T_21:
                            if ((Temperatura != Thermometr17_21 || (Temperatura == null) != (Thermometr17_21 == null)) && Thermometr17_21 != null)
                            {
                                AddError(group5.LineId, group5.BlockHeader.ToOriginalString(), String.Format("Помилка! В блоці {0}. Значення {1} в строк 21 має співпадати зі значенням {2} в строк по термографу!",
                                group5.Number, Temperatura, Thermometr17_21));
                                AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! в блоці {0}. Значення {1} в строк 21 має співпадати зі значенням {2} в строк по термометру!",
                                NumberGroup, Thermometr17_21, Temperatura));
                            }
                            break;
                        // Any other term type has no hourly counterpart here and is not compared.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Checks each numeric reading against the bounds from group 20 in raw units. It adds at
        /// most one error for the largest reading above actualMax and one for the smallest reading
        /// below actualMin. For example, readings 231 and 250 with actualMax 245 report only 250.
        /// </summary>
        private void CheckMinMaxError(Group group, int actualMax, int actualMin)
        {
            // ExtractValues is lazy, so Any, Max and Min each walk the subgroups and parse them
            // again.
            var exVal = ExtractValues(group);

            // When every reading is a dash ExtractValues yields nothing, and there is nothing to
            // compare. Values are compared in raw units with no division by 10.
            if (!exVal.Any()) return;
            if (exVal.Max() > actualMax)
            {
                AddError(group.LineId, string.Format("Помилка в блоці {2}. Значення {0} більше максимального значення {1} в =20 блоці.", exVal.Max(), actualMax, group.Number));
            }

            if (exVal.Min() < actualMin)
            {
                AddError(group.LineId, string.Format("Помилка в блоці {2}. Значение {0} меньше мінімального значення {1} в =20 блоці.", exVal.Min(), actualMin, group.Number));
            }
        }

        /// <summary>
        /// Warns once for every value that is exactly "-", so a group with three dashes gets three
        /// warnings. Other non-numeric text passes without notice here.
        /// </summary>
        private void CheckDashError(Group group)
        {
            foreach (var item in group.Values)
            {
                if (item == "-")
                {
                    AddError(group.LineId, group.BlockHeader.ToOriginalString(), string.Format("Зверніть увагу! в блоці {1}. Значення \"{0}\" може бути помилковим!", item, group.Number));
                }
            }
        }

        /// <summary>
        /// Walks the flat Values list as hour and reading pairs, with hours at even indexes and
        /// readings at odd ones. It reports at most one problem per group, returning at the first
        /// one found.
        /// </summary>
        private void CheckHourMonotoneError(Group group, int NumberGroup, int TermTime)
        {
            for (var i = 0; i < group.Values.Count; i++)
            {
                if (i % 2 == 0)
                {
                    // Only the first hour is tied to TermTime; every later hour is checked against
                    // its predecessor.
                    if (i == 0)
                    {
                        if ((Int32.Parse(group.Values[0]) != TermTime) && group.Number == NumberGroup)
                        {
                            AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! в блоці {1}. Значення першої години \"{0}\" має відповідати {2} годині!", group.Values[0], NumberGroup, TermTime));
                            return;
                        }
                    }
                    // Each hour is compared with the next hour two places on, while one exists;
                    // the last hour has no successor. Hours go through Int32.Parse, so a dash or
                    // other text in an hour position throws instead of being reported.
                    if (i >= 0 && i < group.Values.Count - 2)
                    {
                        // Below hour 23 the next hour must be exactly one more. For example, 21
                        // then 22 passes, but 21 then 23 fails.
                        if ((Int32.Parse(group.Values[i + 2]) - Int32.Parse(group.Values[i]) != 1) && (Int32.Parse(group.Values[i]) != 23))
                        {
                            AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! Порушено монотонність зростання годин в блоці {1}.\"{0}\" - \"{2}\" >1. Значения годин повинні монотонно зростати, збіьшуючись на 1!", group.Values[i], group.Number, group.Values[i + 2]));
                            return;
                        }
                        // After hour 23 the next hour must be 0, because next + 23 - 23 is zero
                        // only when next is 0. So 23 then 0 passes, but 23 then 1 fails.
                        if ((Int32.Parse(group.Values[i + 2]) + 23 - Int32.Parse(group.Values[i]) != 0) && (Int32.Parse(group.Values[i]) == 23))
                        {
                            AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! Порушено монотонність зростання годин  в блоці {1}.\"{0}\" - \"{2}\" >1. Значения годин повинні монотонно зростати, збіьшуючись на 1!", group.Values[i], group.Number, group.Values[i + 2]));
                            return;
                        }
                        if ((Int32.Parse(group.Values[i + 2]) == Int32.Parse(group.Values[i])))
                        {
                            AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Помилка! Порушено монотонність зростання годин в блоці {1}.\"{0}\" - \"{2}\" >1. Значения годин повинні монотонно зростати, збіьшуючись на 1!", group.Values[i], group.Number, group.Values[i + 2]));
                            return;
                        }
                    }
                }
                // Each reading is compared with the next reading two places on, and a dash on
                // either side skips the pair before any parsing. The limit of 50 is in raw units,
                // matching the division by 10 used elsewhere. For example, 120 then 175 differ by
                // 55 and trigger a warning.
                if (i % 2 == 1 && i < group.Values.Count - 2)
                {
                    if (group.Values[i] != "-" && group.Values[i + 2] != "-" && (Math.Abs((Int32.Parse(group.Values[i + 2])) - Int32.Parse(group.Values[i])) > 50))
                    {
                        AddError(group.LineId, group.BlockHeader.ToOriginalString(), String.Format("Попередження!  в блоці {1}.\"{0}\" - \"{2}\" >5. Різниця між значеннями температури повітря  за термографом між двома сусідніми значеннями температури не повинна перевищувати 5 градусів", group.Values[i], group.Number, group.Values[i + 2]));
                        return;
                    }

                }
            }
        }

        /// <summary>
        /// Yields the numeric values at odd positions of the group's subgroups and skips dashes.
        /// Int32.MinValue marks each skipped position and is filtered out afterwards. Any other
        /// non-numeric value at an odd position makes Int32.Parse throw during enumeration.
        /// </summary>
        private IEnumerable<int> ExtractValues(Group group)
        {
            return group.Groups
                .Select((x, i) =>
                {
                    if (i % 2 == 1 && x.Value != "-")
                    {
                        return Int32.Parse(x.Value);
                    }
                    return Int32.MinValue;
                })
                .Where(x => x != Int32.MinValue);
        }
    }
}
