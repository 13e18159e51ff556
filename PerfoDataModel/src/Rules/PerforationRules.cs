/*
 * Cross-checks a parsed Perforation. Each rule class picks the blocks it applies to from
 * perforation.Blocks, runs its checks and collects PerfoError entries in an errors list that its
 * Validate returns. Block24Rules handles day blocks made of groups 21–24. It tests dash
 * placeholders, humidity bounds taken from group 24 and hour sequences. It also compares
 * hygrograph humidity with the term-block humidity of the same day. Block06Rules recomputes e, the
 * deficit, U and Td from the two temperatures in each term block's group numbered 5, and flags
 * reported values outside fixed tolerances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PerfoDataModel.Groups;

namespace PerfoDataModel.Rules
{
    /// <summary>
    /// Holds the perforation under check and the error list that AddError fills. Subclasses return
    /// that same list from Validate, and nothing clears it, so calling Validate twice on one
    /// instance reports every error twice.
    /// </summary>
    abstract class PerforationRule
    {
        protected readonly Perforation perforation;
        protected readonly List<PerfoError> errors = new List<PerfoError>();

        public PerforationRule(Perforation perforation)
        {
            this.perforation = perforation;
        }

        protected void AddError(int lineId, string message)
        {
            errors.Add(new PerfoError(lineId) { Message = message});
        }

        /// <summary>
        /// Prefixes the message with the quoted block header, e.g. header H and message M give "H".
        /// M with H in quotes.
        /// </summary>
        protected void AddError(int lineId, string blockHeader, string message)
        {
            errors.Add(new PerfoError(lineId)
                           {Message = string.Format("\"{0}\". {1}", blockHeader, message)});
        }

        public abstract List<PerfoError> Validate();
    }

    /// <summary>
    /// Validates day blocks of groups 21–24. One day block can add several errors, since each of
    /// its three day groups goes through four independent checks.
    /// </summary>
    class Block24Rules : PerforationRule
    {
        public Block24Rules(Perforation perforation)
            : base(perforation)
        {
        }

        public override List<PerfoError> Validate()
        {
            // Only day blocks with exactly four groups numbered 21, 22, 23 and 24, in that order,
            // qualify. A day block missing any of them is skipped entirely.
            var block24 = perforation.Blocks.Where(x => 
                x.Type == BlockType.Day && 
                x.Groups.Count == 4 &&
                x.Groups[0].Number == 21 &&
                x.Groups[1].Number == 22 &&
                x.Groups[2].Number == 23 &&
                x.Groups[3].Number == 24).ToList();

            foreach (var day in block24)
            {
                // З блока 24 ми отримуємо значення за мінімальний і максимальний час; a dash leaves
                // that bound unchecked
                int maxM, minM;
                // Group 24 is read through its sub-groups: index 0 is the upper limit and index 1
                // the lower. The fallbacks int.MaxValue and int.MinValue can never be crossed,
                // which is what switches that side off.
                if (!int.TryParse(day.Groups[3].Groups[0].Value, out maxM)) maxM = int.MaxValue; // найдовший період часу
                if (!int.TryParse(day.Groups[3].Groups[1].Value, out minM)) minM = int.MinValue; // найкоротший період часу
                // Перевірка Строк на зникне значення '-'
                CheckDashError(day.Groups[0]); // 21 блок
                CheckDashError(day.Groups[1]); // 22 блок
                CheckDashError(day.Groups[2]); // 23 блок
                // Перевірка Строк часу на коректність сумма і мінімальний період >24
                CheckMinMaxError(day.Groups[0], maxM, minM);
                CheckMinMaxError(day.Groups[1], maxM, minM);
                CheckMinMaxError(day.Groups[2], maxM, minM);
                // Перевірка Строк часу на монотонність значень
                CheckHourMonotoneError(day.Groups[0], day.Groups[0].Number, 19);
                CheckHourMonotoneError(day.Groups[1], day.Groups[1].Number, 3);
                CheckHourMonotoneError(day.Groups[2], day.Groups[2].Number, 11);
                // Перевірка Значень вологоості повітря з метво вимірювання температури і вологости повітря
                CheckTermCompareHumidityErrors(day.Groups[0], day.Groups[0].Number);
                CheckTermCompareHumidityErrors(day.Groups[1], day.Groups[1].Number);
                CheckTermCompareHumidityErrors(day.Groups[2], day.Groups[2].Number);

                }

            // The returned list is the rule's own field, so later calls keep appending to what the
            // caller holds.
            return errors;
        }

        /// <summary>
        /// Walks Values as alternating pairs: even indexes are hours, odd indexes humidities. It
        /// reports at most one problem per group and returns on the first one found. That is a
        /// wrong first hour, a step between consecutive hours other than +1 (23 may only be
        /// followed by 0), or two consecutive humidities differing by more than 25. Example: 19,
        /// 80, 20, 90, 21, 70 passes; 19, 80, 21 fails at the 19 to 21 step. In Validate
        /// NumberGroup always equals group.Number, so the first-hour test depends only on TermTime.
        /// </summary>
        private void CheckHourMonotoneError(Group group, int NumberGroup, int TermTime) // монотонное возрастание часов
        {
            for (int i = 0; i < group.Values.Count; i++)
            {
                if (i % 2 == 0) //  Четные значения часов
                {
                    // Callers pass TermTime 19, 3 and 11 for groups 21, 22 and 23.
                    if (i == 0) // перверя елемент часа должен быть определенным
                        if (int.Parse(group.Values[0]) != TermTime // первый час по расписанию
                            && group.Number == NumberGroup)

                        {
                            AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                     string.Format( "Помилка! в блоці {1}. Значення першої години \"{0}\" має відповідати {2} годині!",
                                        group.Values[0], NumberGroup, TermTime));
                            return;
                        }
                    // Hour i is compared with hour i+2, so the last hour in the list is only ever
                    // a target, never a source.
                    if (i >= 0 && i < group.Values.Count - 2) // тест нарастания часов в четных елементах  
                    {
                        // Ordinary step: next minus current must be exactly 1, e.g. 5 then 6. A
                        // current 23 is excluded here and left to the wrap test.
                        if (int.Parse(group.Values[i + 2]) - int.Parse(group.Values[i]) != 1
                            && int.Parse(group.Values[i]) != 23)
                        {
                            AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                     string.Format( "Помилка! Порушено монотонність зростання годин в блоці {1}.\"{0}\" - \"{2}\" >1. Значения годин повинні монотонно зростати, збіьшуючись на 1!",
                                        group.Values[i], group.Number, group.Values[i + 2]));
                            return;
                        }
                        // Midnight wrap: with current 23 the expression reduces to the next hour
                        // itself, so only 0 passes, e.g. 23 then 0 gives 0 + 23 − 23 = 0.
                        if (int.Parse(group.Values[i + 2]) + 23 - int.Parse(group.Values[i]) != 0
                            && int.Parse(group.Values[i]) == 23)
                        {

                            AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                     string.Format( "Помилка! Порушено монотонність зростання годин  в блоці {1}.\"{0}\" - \"{2}\" >1. Значения годин повинні монотонно зростати, збіьшуючись на 1!",
                                        group.Values[i], group.Number, group.Values[i + 2]));
                            return;
                        }

                        if (int.Parse(group.Values[i + 2]) == int.Parse(group.Values[i]))
                        {
                            AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                     string.Format( "Помилка! Порушено монотонність зростання годин в блоці {1}.\"{0}\" - \"{2}\" >1. Значения годин повинні монотонно зростати, збіьшуючись на 1!",
                                        group.Values[i], group.Number, group.Values[i + 2]));
                            return;
                        }
                    }

                }

                // Odd indexes compare a humidity with the next humidity two places on, and a dash
                // on either side skips the test. Example: 60 then 90 differ by 30, which is above
                // 25, so a warning is added.
                if (i % 2 == 1 && i < group.Values.Count - 2) // тест разницы влаги
                {
                    if (group.Values[i] != "-" && group.Values[i + 2] != "-" &&
                        Math.Abs(int.Parse(group.Values[i + 2]) - int.Parse(group.Values[i])) > 25)
                    {
                        AddError(group.LineId, group.BlockHeader.ToOriginalString(), 
                            string.Format(@"Попередження!  в блоці {1}.""{0}"" - ""{2}"" >25. Різниця між значеннями вологості повітря  по гігрографу між двома сусідніми значеннями вологості не повинна перевищувати 25%",
                                group.Values[i], group.Number, group.Values[i + 2]));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the humidities from ExtractValues and reports the largest one above actualMax and
        /// the smallest one below actualMin, at most one error of each kind. These errors use the
        /// two-argument AddError, so they carry no block-header prefix. Example: if group 24 gives
        /// 95 and 20, a value of 98 yields the maximum error.
        /// </summary>
        private void CheckMinMaxError(Group group, int actualMax, int actualMin) // м контрольный сборщик дневных строк
        {
            // A group whose humidities are all dashes has nothing to compare.
            var values = ExtractValues(group);
            if (!values.Any()) return;

            if (values.Max() > actualMax)
            {
                AddError(group.LineId,
                         string.Format( "Помилка в блоці {2}. Значення {0} більше за максимальне значення {1} в =24 блоці.",
                            values.Max(), actualMax, group.Number));
            }

            if (values.Min() < actualMin)
            {
                AddError(group.LineId,
                         string.Format( "Помилка в блоці {2}. Значення {0} меньше мінімального значення {1} в =24 блоці.",
                                       values.Min(), actualMin, group.Number));
            }
        }

        /// <summary>
        /// Reads the hygrograph humidity at the three-hourly terms from this day group and compares
        /// it with the humidity of each term block on the same day. The positions follow from the
        /// first hours set in CheckHourMonotoneError. Group 21 starts at 19, so hour 21 sits at
        /// index 4 and hour 0 at index 10. Group 22 starts at 3, putting 3, 6 and 9 at indexes 0, 6
        /// and 12. Group 23 starts at 11, putting 12, 15 and 18 at indexes 2, 8 and 14. Each
        /// humidity is the value right after its hour.
        /// </summary>
        private void CheckTermCompareHumidityErrors(Group group, int NumberGroup) // метод по сравнению температуры и влажности
        {
            /*
             * Блоки дневных строк
             */
            var blocks = perforation.Blocks.Where(x => x.Type == BlockType.Term && x.Groups.Count > 6 && x.Groups[5].Number == 6).ToList();
            // Each valueN is only a TryParse target; the nullable hygrographN records whether a
            // usable reading was found. A mismatching hour or a non-numeric humidity leaves it
            // null, and that term's comparison is then skipped.
            int value0 = 0;
            int? hygrograph0 = null;
            int value3 = 0;
            int? hygrograph3 = null;
            int value6 = 0;
            int? hygrograph6 = null;
            int value9 = 0;
            int? hygrograph9 = null;
            int value12 = 0;
            int? hygrograph12 = null;
            int value15 = 0;
            int? hygrograph15 = null;
            int value18 = 0;
            int? hygrograph18 = null;
            int value21 = 0;
            int? hygrograph21 = null;
            // блок 21
            // условие строки 4 - 17 я - '21' строка 5 - влажность по гигрографу
            if (NumberGroup == 21 && group.Values[4] == "21")
            {
                // Every test checks NumberGroup first, so a group is indexed only at its own
                // positions. Group 21 is read up to index 11, group 22 up to 13 and group 23 up to
                // 15, so each needs at least that many values.
                if (int.TryParse(group.Values[5], out value21))
                {
                    hygrograph21 = value21;
                }
            }
            // условие строки 0 - 17 я - '0' строка 1 - влажность по гигрографу
            if (NumberGroup == 21 && group.Values[10] == "0")
            {
                if (int.TryParse(group.Values[11], out value0))
                {
                    hygrograph0 = value0;
                }
            }
            // блок 22
            // условие строки 0 - 17 я - '3' строка 1 - влажность по гигрографу
            if (NumberGroup == 22 && group.Values[0] == "3")
            {
                if (int.TryParse(group.Values[1], out value3))
                {
                    hygrograph3 = value3;
                }
            }
            // условие строки 6 - 17 я - '6' строка 7 - влажность по гигрографу
            if (NumberGroup == 22 && group.Values[6] == "6")
            {
                if (int.TryParse(group.Values[7], out value6))
                {
                    hygrograph6 = value6;
                }
            }
            // условие строки 12 - 17 я - '9' строка 13 - влажность по гигрографу
            if (NumberGroup == 22 && group.Values[12] == "9")
            {
                if (int.TryParse(group.Values[13], out value9))
                {
                    hygrograph9 = value9;
                }
            }

            // блок 23
            // строка 2 - 17 я - '12' строка 3 - влажность по гигрографу
            if (NumberGroup == 23 && group.Values[2] == "12")
            {
                if (int.TryParse(group.Values[3], out value12))
                {
                    hygrograph12 = value12;
                }
            }
            // строка 8 - 17 я - '15' строка 9 - влажность по гигрографу
            if (NumberGroup == 23 && group.Values[8] == "15")
            {
                if (int.TryParse(group.Values[9], out value15))
                {
                    hygrograph15 = value15;
                }
            }
            // строка 14 - 17 я - '18' строка 15 - влажность по гигрографу
            if (NumberGroup == 23 && group.Values[14] == "18")
            {
                if (int.TryParse(group.Values[15], out value18))
                {
                    hygrograph18 = value18;
                }
            }

            // Only term blocks with the same Day as this day group are compared.
            foreach (var block in blocks)
            {
                // The filter guarantees that this sixth group is numbered 6. Its value at index 1
                // is the term humidity, and a non-numeric one skips the block.
                Group group2 = block.Groups[5];
                int termValue;
                int? termHumidity = null;

                if (int.TryParse(group2.Values[1], out termValue))
                {
                    termHumidity = termValue;
                }

                if (termHumidity != null && group.BlockHeader.Day == group2.BlockHeader.Day)
                {
                    // Each term picks its matching hygrograph reading, which is null unless this
                    // day group holds that hour. In effect, terms 21 and 0 are compared during
                    // group 21's call, 3, 6 and 9 during group 22's, and 12, 15 and 18 during
                    // group 23's.
                    switch (group2.BlockHeader.Term)
                    {
                        case TermType.T_00:
                            if (hygrograph0 != null)
                            {
                                // A difference over 10 produces two errors, one on the term-block
                                // line and one on the day-group line, so the mismatch shows in
                                // both places. For example, term 92 against hygrograph 80 differs
                                // by 12.
                                if (Math.Abs(termHumidity.Value - hygrograph0.Value) > 10)
                                {
                                    AddError(group2.LineId, group2.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! В блоці {0}. Значення {1} в строк 0 не може відрізнятися від значення {2} в строк по гігрографу більше ніж на 10%!",
                                                group2.Number, termHumidity, hygrograph0));
                                    AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! в блоці {0}. Значення {1} в строк 0 не може відрізнятися від значення {2} в строк спостереження більше ніж на 10%!",
                                                NumberGroup, hygrograph0, termHumidity));

                                }
                            }
                            break;
                        case TermType.T_03:
                            if (hygrograph3 != null)
                            {
                                if (Math.Abs(termHumidity.Value - hygrograph3.Value) > 10)
                                {
                                    AddError(group2.LineId, group2.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! В блоці {0}. Значення {1} в строк 3 не може відрізнятися від значення {2} в строк по гігрографу більше ніж на 10%!",
                                                group2.Number, termHumidity, hygrograph3));
                                    AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! в блоці {0}. Значення {1} в строк 3 не може відрізнятися від значення {2} в строк спостереження більше ніж на 10%!",
                                                NumberGroup, hygrograph3, termHumidity));
                                }
                            }
                            break;
                        case TermType.T_06:
                            if (hygrograph6 != null)
                            {
                                if (Math.Abs(termHumidity.Value - hygrograph6.Value) > 10)
                                {
                                    AddError(group2.LineId, group2.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! В блоці {0}. Значення {1} в строк 6 не може відрізнятися від значення {2} в строк по гігрографу більше ніж на 10%!",
                                                group2.Number, termHumidity, hygrograph6));
                                    AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! в блоці {0}. Значення {1} в строк 6 не може відрізнятися від значення {2} в строк спостереження більше ніж на 10%!",
                                                NumberGroup, hygrograph6, termHumidity));
                                }
                            }
                            break;
                        case TermType.T_09:
                            if (hygrograph9 != null)
                            {
                                if (Math.Abs(termHumidity.Value - hygrograph9.Value) > 10)
                                {
                                    AddError(group2.LineId, group2.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! В блоці {0}. Значення {1} в строк 9 не може відрізнятися від значення {2} в строк по гігрографу більше ніж на 10%!",
                                                group2.Number, termHumidity, hygrograph9));
                                    AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! в блоці {0}. Значення {1} в строк 9 не може відрізнятися від значення {2} в строк спостереження більше ніж на 10%!",
                                                NumberGroup, hygrograph9, termHumidity));
                                }
                            }
                            break;
                        case TermType.T_12:
                            if (hygrograph12 != null)
                            {
                                if (Math.Abs(termHumidity.Value - hygrograph12.Value) > 10)
                                {
                                    AddError(group2.LineId, group2.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! В блоці {0}. Значення {1} в строк 12 не може відрізнятися від значення {2} в строк по гігрографу більше ніж на 10%!",
                                                group2.Number, termHumidity, hygrograph12));
                                    AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! в блоці {0}. Значення {1} в строк 12 не може відрізнятися від значення {2} в строк спостереження більше ніж на 10%!",
                                                NumberGroup, hygrograph12, termHumidity));
                                }
                            }
                            break;
                        case TermType.T_15:
                            if (hygrograph15 != null)
                            {
                                if (Math.Abs(termHumidity.Value - hygrograph15.Value) > 10)
                                {
                                    AddError(group2.LineId, group2.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! В блоці {0}. Значення {1} в строк 15 не може відрізнятися від значення {2} в строк по гігрографу більше ніж на 10%!",
                                                group2.Number, termHumidity, hygrograph15));
                                    AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! в блоці {0}. Значення {1} в строк 15 не може відрізнятися від значення {2} в строк спостереження більше ніж на 10%!",
                                                NumberGroup, hygrograph15, termHumidity));
                                }
                            }
                            break;
                        case TermType.T_18:
                            if (hygrograph18 != null)
                            {
                                if (Math.Abs(termHumidity.Value - hygrograph18.Value) > 10)
                                {
                                    AddError(group2.LineId, group2.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! В блоці {0}. Значення {1} в строк 18 не може відрізнятися від значення {2} в строк по гігрографу більше ніж на 10%!",
                                                group2.Number, termHumidity, hygrograph18));
                                    AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! в блоці {0}. Значення {1} в строк 18 не може відрізнятися від значення {2} в строк спостереження більше ніж на 10%!",
                                                NumberGroup, hygrograph18, termHumidity));
                                }
                            }
                            break;
                        case TermType.T_21:
                            if (hygrograph21 != null)
                            {
                                if (Math.Abs(termHumidity.Value - hygrograph21.Value) > 10)
                                {
                                    AddError(group2.LineId, group2.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! В блоці {0}. Значення {1} в строк 21 не може відрізнятися від значення {2} в строк по гігрографу більше ніж на 10%!",
                                                group2.Number, termHumidity, hygrograph21));
                                    AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                                             string.Format( "Помилка! в блоці {0}. Значення {1} в строк 21 не може відрізнятися від значення {2} в строк спостереження більше ніж на 10%!",
                                                NumberGroup, hygrograph21, termHumidity));
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one warning per dash, so three dashes give three entries. It never stops the other
        /// checks.
        /// </summary>
        private void CheckDashError(Group group) // метод на зникнення символа "-"
        {

            foreach (var value in group.Values)
            {
                if (value == "-") // тест на -
                {
                    AddError(group.LineId, group.BlockHeader.ToOriginalString(),
                             string.Format( "Зверніть увагу! в блоці {1}. Значення \"{0}\" може бути помилковим!",
                                value, group.Number));
                }
            }
        }

        /// <summary>
        /// Keeps the parsed integers at odd positions of group.Groups and drops dashes, using
        /// int.MinValue as the drop marker. The result is lazy, so Any, Max and Min in
        /// CheckMinMaxError each enumerate and parse again.
        /// </summary>
        private IEnumerable<int> ExtractValues(Group group)
        {
            return group.Groups.Select((x, i) =>
            {
                if (i % 2 == 1 && x.Value != "-")
                {
                    return int.Parse(x.Value);
                }
                return int.MinValue;
            }).Where(x => x != int.MinValue);
        }

    }


    /// <summary>
    /// Checks term blocks by recomputing humidity quantities from the two temperatures and
    /// comparing them with the reported ones. Every error points at the line of the group numbered
    /// 6, prefixed with the block header.
    /// </summary>
    class Block06Rules : PerforationRule
    {
        public Block06Rules(Perforation perforation) : base(perforation)
        {
        }

        public override List<PerfoError> Validate()
        {
            // Only term blocks with more than six groups, where group 5 is at index 4 and group 6
            // at index 5, are checked.
            var blocks = perforation.Blocks.Where(x => 
                x.Type == BlockType.Term && 
                x.Groups.Count > 6 && 
                x.Groups[4].Number == 5 && 
                x.Groups[5].Number == 6).ToList();

            foreach (var block in blocks)
            {
                var G4 = block.Groups[4]; // строка 4 блока 6
                var G5 = block.Groups[5]; // строка 5 блока 6
                var G6 = block.Groups[6]; // строка 6 блока 6

                // Readings are stored as integers in tenths, e.g. 235 becomes 23.5. A value that
                // fails to parse, such as a dash, leaves its variable null and disables the checks
                // that need it.
                double? t = null;
                double? td = null;
                double? E = null;
                int? U = null;
                double? pt = null;
                double? Td = null;
                double? PK = null;

                int _t;
                if (int.TryParse(G4.Values[0], out _t))
                {
                    t = _t/10.0; // температура воздуха
                }

                int _td;
                if (int.TryParse(G4.Values[1], out _td))
                {
                    td = _td/10.0;
                }

                int _e;
                if (int.TryParse(G5.Values[0], out _e))
                {
                    E = _e/10.0; // е
                }

                // U is kept as a whole number, unlike the other readings, which are tenths.
                int _U;
                if (int.TryParse(G5.Values[1], out _U))
                {
                    U = _U; // u
                }

                int _dE;
                if (int.TryParse(G5.Values[2], out _dE))
                {
                    pt = _dE/10.0; // пт
                }

                int _Td;
                if (int.TryParse(G5.Values[3], out _Td))
                {
                    Td = _Td/10.0; // точка росы
                }

                int _Pk;
                if (int.TryParse(G6.Values[0], out _Pk))
                {
                    PK = _Pk/10.0; // pk_
                }
                // An a that is "-" or not numeric stays null, and the a check below reports it.
                int? a = null;
                int _a;
                if (int.TryParse(G5.Values[4], out _a))
                {
                    a = _a; // а
                }
                // Nothing is checked, not even a, unless both temperatures parsed.
                if (t != null && td != null)
                {
                    // Подготовительные расчеты
                    if (t <= 7)
                    {
                        // 6 блок, при температуре T меньше равной 7 в строках 5 и 6 значения E и P делим на 10 
                        if (E != null)
                        {
                            // At t ≤ 7 E and pt are scaled by a further 10, so a stored 61 becomes
                            // 0.61 rather than 6.1.
                            E = E/10.0;
                        }

                        if (pt != null)
                        {
                            pt = pt/10.0;
                        }
                    }

                    // PK falls back to 1000 when the first value of the third group does not
                    // parse.
                    var pk = PK != null ? PK.Value : 1000;
                    // ecalc = Get_E(td) − 0.0007947·(t − td)·pk·(1 + 0.00115·td). ptcalc and Ucalc
                    // then follow from ecalc and Get_E(t), and tdcalc inverts Get_E at ecalc.
                    // Example: t = td = 0 gives ecalc = Get_E(0) ≈ 6.11, ptcalc = 0, Ucalc = 100
                    // and tdcalc ≈ 0.
                    var ecalc = Get_E(td.Value) - 0.0007947*(t.Value - td.Value)*pk*(1 + 0.00115*td.Value);
                    var ptcalc = Get_E(t.Value) - ecalc;
                    var Ucalc = (ecalc/Get_E(t.Value))*100;
                    var tdcalc = Get_TD(ecalc);
                    // The E and pt tolerances switch at t = 7: 0.07 at or below it, 0.2 above it.
                    if (E != null && t <= 7 && Math.Abs(E.Value - ecalc) > 0.07)
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(), 
                            "Помилка! Не виконується умова : |e-e(расч)|<=0.07 при Т<=7");
                    }

                    if (E != null && t > 7 && Math.Abs(E.Value - ecalc) > 0.2)
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(),
                                 "Помилка! Не виконується умова : |e-e(расч)|<=0.2 при Т>7");
                    }

                    // Td must not exceed t and must lie no more than 30 below it, e.g. t = 20.0
                    // accepts Td from -10.0 to 20.0.
                    if (Td != null && (t - Td < 0 || t - Td > 30))
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(),
                                 "Помилка! Не виконується умова : T-Td не < 0  и  T-Td не > 30.0 ");
                    }

                    if (pt != null && t <= 7 && Math.Abs(pt.Value - ptcalc) > 0.07)
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(), "Не выполняется условие: |dE-dE(расч)|<=0.07 при Т<=7");
                    }

                    if (pt != null && t > 7 && Math.Abs(pt.Value - ptcalc) > 0.2)
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(), "Не выполняется условие: |dE-dE(расч)|<=0.2 при Т>7");
                    }

                    // The Td tolerance switches at 0 instead: 0.1 below zero, 0.2 at zero and
                    // above.
                    if (Td != null && t < 0 && Math.Abs(Td.Value - tdcalc) > 0.1)
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(), "Не выполняется условие: |Td-Td(расч)|<=0.1 при Т<0");
                    }

                    if (Td != null && t >= 0 && Math.Abs(Td.Value - tdcalc) > 0.2)
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(), "Не выполняется условие: |Td-Td(расч)|<=0.2 при Т>=0");
                    }

                    // The expected a follows the same t = 7 split as the E and pt scaling above.
                    if (t <= 7 && a != 2)
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(), "Не выполняется условие: a=2 при Т<=7");
                    }

                    if (t > 7 && a != 1)
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(), "Не выполняется условие: a=1 при Т>7");
                    }

                    // The U tolerance is relative: 3.5% of Ucalc, so Ucalc 60 allows U from 57.9
                    // to 62.1.
                    if (U != null && Math.Abs(U.Value - Ucalc) > Ucalc*0.035)
                    {
                        AddError(G5.LineId, block.Header.ToOriginalString(), "Не выполняется условие: |U-U(расч)|<=3.5%");
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Evaluates a base-10 exponent s(t), with t in degrees offset by 273.16, and returns 10^s.
        /// At t = 0 every term but 0.78614 vanishes, so Get_E(0) = 10^0.78614 ≈ 6.11.
        /// </summary>
        double Get_E(double t) // расчет давления насыщенного пара
        {
            double s = 10.79574 * (1 - 273.16 / (273.16 + t)) - 5.028 * Math.Log((273.16 + t) / 273.16) / Math.Log(10) + 1.50475 * Math.Pow(10, -4) * (1 - Math.Pow(10, -8.2969 * ((273.16 + t) / 273.16 - 1))) + 0.42873 * Math.Pow(10, -3) * (Math.Pow(10, 4.76955 * (1 - 273.16 / (273.16 + t))) - 1) + 0.78614;
            return Math.Pow(10, s);
        }

        /// <summary>
        /// Inverts Get_E by bisection on [-100, 100], recomputing the same expression at each
        /// midpoint. The lower bound moves up while e ≥ Get_E(mid); otherwise the upper bound moves
        /// down. The interval halves each pass, so 25 passes bring it under 1E-05. The search
        /// relies on the expression rising with t, and an e outside the values reached on that
        /// range ends near one end of it.
        /// </summary>
        double Get_TD(double e) // расчет для точки росы
        {
            double s;
            double f;
            var t = 0.0;
            f = -100;
            s = 100;

            while (s - f > 1E-05)
            {
                // The result is always the last midpoint, not either bound.
                t = (f + s) / 2;
                var a = 10.79574 * (1 - 273.16 / (273.16 + t)) - 5.028 * Math.Log((273.16 + t) / 273.16) / Math.Log(10) + 1.50475 * Math.Pow(10, -4) * (1 - Math.Pow(10, -8.2969 * ((273.16 + t) / 273.16 - 1))) + 0.42873 * Math.Pow(10, -3) * (Math.Pow(10, 4.76955 * (1 - 273.16 / (273.16 + t))) - 1) + 0.78614;
                var g = Math.Pow(10, a);
                // The two ifs cover complementary cases, so exactly one bound moves each pass.
                if (e - g >= 0)
                {
                    f = t;
                }

                if (e - g < 0)
                {
                    s = t;
                }
            }

            return t;
        }


    }

}
