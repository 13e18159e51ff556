/*
 * Checks term blocks whose first six groups are numbered 1 to 6 for consistent weather phenomena
 * in the third group. Validate selects those blocks. For each one it decodes every phenomenon's
 * code, start and end through GetPhenomenons, GetStartTimes and GetEndTimes, whose three lists
 * share one index per phenomenon, and parses numbers from the other five groups. It then reports
 * overlapping cases of one code, overlapping incompatible codes, times outside the three hours
 * before the term, and IsTerm phenomena whose accompanying values break per-code limits. Errors go
 * through AddError, and the inherited errors list is returned.
 */
using PerfoDataModel.Groups;
using System;
using System.Collections.Generic;
using System.Linq;


namespace PerfoDataModel.Rules
{
    /// <summary>
    /// Rule tied to one Perforation through the base constructor. Validate is the entry point, and
    /// the three private helpers decode the weather group for it.
    /// </summary>
    class Block03Rules : PerforationRule
    {
        public Block03Rules(Perforation perforation)
            : base(perforation)
        {
        }

        /// <summary>
        /// Runs every check over all matching blocks and returns the inherited errors list. Checks
        /// are independent, so one phenomenon can produce several messages, for example a window
        /// error, a pair error and a per-code error. A block whose first group lacks numbers where
        /// int.Parse is used throws instead of reporting.
        /// </summary>
        public override List<PerfoError> Validate()
        {
            // Count > 5 is tested first, so the Number checks on positions 0 to 5 cannot index
            // past the list. Only Term blocks whose groups are numbered exactly 1, 2, 3, 4, 5, 6
            // in that order are checked; any other block is skipped without a message.
            var blocksPerDay = perforation.Blocks.Where(x => x.Type == BlockType.Term && x.Groups.Count > 5 && x.Groups[0].Number == 1 && x.Groups[1].Number == 2
                && x.Groups[2].Number == 3 && x.Groups[3].Number == 4 && x.Groups[4].Number == 5 && x.Groups[5].Number == 6).ToList();
                

            // Each selected block is validated on its own; nothing carries over between blocks
            // except the errors already added.
            foreach (var block in blocksPerDay)
            {
                // All three lists are built from the same child groups of group 3 with the same
                // Groups.Count / 4 loop, so index i in each describes the same phenomenon. The
                // pair loop and the k loop below rely on that alignment. The term hour is passed
                // so GetPhenomenons can set IsTerm.
                var phenomenons = GetPhenomenons(block.Groups[2], (int)block.Header.Term);
                var startTimes = GetStartTimes(block.Groups[2]);
                var endTimes = GetEndTimes(block.Groups[2]);

                TimeSpan termTime;

                // termTime is the term moment as an offset from midnight. T_00 is taken as 24:00,
                // so its window runs 21:00–24:00 instead of wrapping before midnight; a term whose
                // value is 12 gives 09:00–12:00.
                if (block.Header.Term == TermType.T_00)
                {
                    termTime = TimeSpan.FromHours(24);
                }
                else
                {
                    termTime = TimeSpan.FromHours((int)block.Header.Term);
                }

                // Earliest start any phenomenon may have in this block: with termTime 12:00 this
                // is 09:00.
                var lastThreeHoursBeginTime = termTime - TimeSpan.FromHours(3);

                // A block with no phenomena skips everything below, including the parsing, so its
                // other groups are never read.
                if (phenomenons.Count == 0) continue;

                //special groups
                var specialGroup = block.Groups[0];
                // Groups are taken by position; the filter above guarantees these positions hold
                // groups numbered 1 to 6.
                var termWeatherGroup = block.Groups[1];
                var weatherGroup = block.Groups[2];
                var groupLastHour = block.Groups[3];
                var TGroup = block.Groups[4];
                var Rgroup = block.Groups[5];

                // Optional inputs stay null when their text does not parse as an integer. Every
                // per-code rule below treats a null value as satisfying its clause.
                int? Nt = null;
                double? TminLastHour = null, TmaxLastHour = null, TToLastHour = null, TmLastHour = null;
                int? HminLastHour = null;
                int? No = null;
                int? Nb = null;

                int ntTmp;
                // Value positions are fixed per group. Each group must have at least as many
                // Values as the highest index read from it, or the indexer fails.
                if (int.TryParse(termWeatherGroup.Values[5], out ntTmp))
                    Nt = ntTmp;

                int tmpTmin;
                // Temperatures are stored in tenths, so text 253 becomes 25.3 and -53 becomes
                // -5.3.
                if (int.TryParse(groupLastHour.Values[1], out tmpTmin))
                    TminLastHour = tmpTmin / 10.0;

                int tmpTmax;
                // TmaxLastHour gates the temperature clauses below. When it is null, the
                // TToLastHour and TmLastHour comparisons grouped with it are not evaluated either.
                if (int.TryParse(TGroup.Values[0], out tmpTmax))
                    TmaxLastHour = tmpTmax / 10.0;

                int tmpTo;
                // TToLastHour and TmLastHour are read only inside the TmaxLastHour branches. If
                // TmaxLastHour parses but one of these does not, the lifted comparison with null
                // is false and the rule reports.
                if (int.TryParse(TGroup.Values[3], out tmpTo))
                    TToLastHour = tmpTo / 10.0;

                int tmpTm;
                if (int.TryParse(TGroup.Values[4], out tmpTm))
                    TmLastHour = tmpTm / 10.0;

                int hMinTmp;
                // HminLastHour stays an integer and is not divided by ten like the temperatures.
                if (int.TryParse(Rgroup.Values[1], out hMinTmp))
                    HminLastHour = hMinTmp;

                int noTmp;
                // No and Nb come from positions 1 and 2 of the first group. Several rules compare
                // them with fixed values such as 13 or 10.
                if (int.TryParse(specialGroup.Values[1], out noTmp))
                    No = noTmp;

                int nbTmp;
                if (int.TryParse(specialGroup.Values[2], out nbTmp))
                    Nb = nbTmp;

                // These five are read with int.Parse, which throws FormatException on non-numeric
                // text. Any block with phenomena must therefore carry numbers in positions 3 to 7
                // of its first group. Unlike the nullable inputs, the clauses using them can never
                // pass by default.
                int cn = int.Parse(specialGroup.Values[3]);
                int cm = int.Parse(specialGroup.Values[4]);
                int cl1 = int.Parse(specialGroup.Values[5]);
                int cl2 = int.Parse(specialGroup.Values[6]);
                int cl3 = int.Parse(specialGroup.Values[7]);

                #region Common
                // k walks the start and end lists in step with the foreach over phenomenons. It is
                // advanced only at the end of each iteration, so any continue added in that loop
                // must also increment it.
                int k = 0;

                // A single phenomenon has no partner, so the pair checks are skipped.
                if (phenomenons.Count >= 2)
                {
                    // Visits every pair (i, j) with i < j once, in listing order. Each reported
                    // pair hits a break that leaves the inner loop, so each i yields at most one
                    // pair error and its later partners go unexamined.
                    for (int i = 0; i < (phenomenons.Count - 1); i++)
                    {
                        for (int j = (i + 1); j < phenomenons.Count; j++)
                        {
                            // The same-code test compares only the later entry's start with the
                            // earlier entry's end. 62 at 10:00–10:30 followed by 62 at 10:20–10:50
                            // reports, since 10:20 < 10:30; 62 at 10:30–10:50 does not.
                            if (phenomenons[i].Code == phenomenons[j].Code && startTimes[j] < endTimes[i])
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Помилка! Атмосферні явища з одним і тим же шифром не повинні перетинатися по часу, тобто час початку наступного випадку одного і того ж явища не може бути менше часу закінчення попереднього випадку цього ж явища.");
                                break;
                            }

                            //Несумісні явища: 13 і 14;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 14 || phenomenons[i].Code == 13) && (phenomenons[j].Code == 13 || phenomenons[j].Code == 14)
                                && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // An incompatible pair needs two different codes from the same set
                                // and strict overlap both ways, so intervals that only touch pass.
                                // 13 at 11:00–11:30 with 14 at 11:30–11:50 gives 11:30 < 11:30,
                                // false, so no error; 14 starting at 11:20 would report.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 62 і 64;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 62 || phenomenons[i].Code == 64) && (phenomenons[j].Code == 62 || phenomenons[j].Code == 64)
                              && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same two-way overlap test for 62 and 64. Either code may appear
                                // first, because both positions accept both values.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 63 і 64;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 63 || phenomenons[i].Code == 64) && (phenomenons[j].Code == 63 || phenomenons[j].Code == 64)
                              && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 32 і 33;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 32 || phenomenons[i].Code == 33) && (phenomenons[j].Code == 32 || phenomenons[j].Code == 33)
                              && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same test for 32 and 33; like every incompatibility check it
                                // uses the block number of group 3 in its message.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 62 і 65;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 62 || phenomenons[i].Code == 65) && (phenomenons[j].Code == 62 || phenomenons[j].Code == 65)
                               && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }
                            //Несумісні явища: 52 і 54;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 54 || phenomenons[i].Code == 52) && (phenomenons[j].Code == 54 || phenomenons[j].Code == 52)
                               && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same test for 52 and 54. Code 52 also appears with 65 below, so
                                // one 52 may conflict with either, but only the first match per i
                                // is reported.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 21 і 31;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 31 || phenomenons[i].Code == 21) && (phenomenons[j].Code == 31 || phenomenons[j].Code == 21)
                              && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same test for 21 and 31.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }
                            //Несумісні явища: 52 і 65;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 65 || phenomenons[i].Code == 52) && (phenomenons[j].Code == 65 || phenomenons[j].Code == 52)
                              && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same test for 52 and 65.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 53 і 65;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 53 || phenomenons[i].Code == 65) && (phenomenons[j].Code == 53 || phenomenons[j].Code == 65)
                             && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same test for 53 and 65.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 54 і 53;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 54 || phenomenons[i].Code == 53) && (phenomenons[j].Code == 54 || phenomenons[j].Code == 53)
                            && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same test for 53 and 54.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 80 і 81;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 80 || phenomenons[i].Code == 81) && (phenomenons[j].Code == 80 || phenomenons[j].Code == 81)
                            && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same test for 80 and 81.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 21, 22, 23, 25 і 27;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 21 || phenomenons[i].Code == 22 || phenomenons[i].Code == 23 || phenomenons[i].Code == 25 || phenomenons[i].Code == 27) 
                                && (phenomenons[j].Code == 21 || phenomenons[j].Code == 22 || phenomenons[j].Code == 23 || phenomenons[j].Code == 25 || phenomenons[j].Code == 27)
                            && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Set checks flag any two different members that overlap, e.g. 21
                                // and 25 both active at 11:40.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 22, 23, 24, 25, 26, 27 і 28;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 22 || phenomenons[i].Code == 23 || phenomenons[i].Code == 24 || phenomenons[i].Code == 25 || phenomenons[i].Code == 26
                                || phenomenons[i].Code == 27 || phenomenons[i].Code == 28) &&
                                (phenomenons[j].Code == 22 || phenomenons[j].Code == 23 || phenomenons[j].Code == 24 || phenomenons[j].Code == 25 || phenomenons[j].Code == 26
                                || phenomenons[j].Code == 27 || phenomenons[j].Code == 28)
                            && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // This set and the next share 22 to 27 and differ only in 28
                                // versus 29. A pair such as 22 and 24 matches here first, and the
                                // break keeps the next set from reporting it again.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }
                            //Несумісні явища: 22, 23, 24, 25, 26, 27 і 29;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 22 || phenomenons[i].Code == 23 || phenomenons[i].Code == 24 || phenomenons[i].Code == 25 || phenomenons[i].Code == 26
                                || phenomenons[i].Code == 27 || phenomenons[i].Code == 29) &&
                                (phenomenons[j].Code == 22 || phenomenons[j].Code == 23 || phenomenons[j].Code == 24 || phenomenons[j].Code == 25 || phenomenons[j].Code == 26
                                || phenomenons[j].Code == 27 || phenomenons[j].Code == 29)
                            && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Reports pairs involving 29 with 22 to 27; a 28–29 pair matches
                                // neither set.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 41, 42 і 44; 
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 41 || phenomenons[i].Code == 42 || phenomenons[i].Code == 44) &&
                                (phenomenons[j].Code == 41 || phenomenons[j].Code == 42 || phenomenons[j].Code == 44)
                            && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same set test for 41, 42 and 44.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 70, 71, 72 і 73;
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 70 || phenomenons[i].Code == 71 || phenomenons[i].Code == 72 || phenomenons[i].Code == 73) &&
                                (phenomenons[j].Code == 70 || phenomenons[j].Code == 71 || phenomenons[j].Code == 72 || phenomenons[j].Code == 73)
                            && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same set test for 70, 71, 72 and 73.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            
                            //Несумісні явища: 1, 22, 23, 24, 25 і 26; 
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 1 || phenomenons[i].Code == 22 || phenomenons[i].Code == 23 || phenomenons[i].Code == 24 || phenomenons[i].Code == 25 || phenomenons[i].Code == 26) &&
                                (phenomenons[j].Code == 1 || phenomenons[j].Code == 22 || phenomenons[j].Code == 23 || phenomenons[j].Code == 24 || phenomenons[j].Code == 25 || phenomenons[j].Code == 26)
                            && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Code 1 is in this set, and each occurrence of 1 is also reported
                                // on its own in the loop below.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                            //Несумісні явища: 10 і 11.
                            if (phenomenons[i].Code != phenomenons[j].Code && (phenomenons[i].Code == 10 || phenomenons[i].Code == 11) && (phenomenons[j].Code == 10 || phenomenons[j].Code == 11)
                            && startTimes[j] < endTimes[i] && startTimes[i] < endTimes[j])
                            {
                                // Same test for 10 and 11, the last pair check; reaching the end
                                // of the inner loop body without a match moves on to the next j.
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format("Помилка в блоці {0} ! Несумісні явища: {1} та {2} не можуть спостерігатися одночасно!", weatherGroup.Number, phenomenons[i].Code, phenomenons[j].Code));
                                break;
                            }

                        }
                    }
                }
              
                #endregion

                foreach (var phenomenon in phenomenons)
                {
                    // Start must be strictly before end, so equal times such as 11:30–11:30 are
                    // reported as well. An end of 0000 was already turned into 24:00, so
                    // 23:30–00:00 passes.
                    if (startTimes[k] >= endTimes[k])
                    {
                        AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Время начала явления не может быть больше времени окончания явления");
                    }

                    // Window check against the three hours ending at the term, with both bounds
                    // inclusive. For term 12, 08:50–09:30 fails on its start, 11:30–12:10 fails on
                    // its end, and 09:00–12:00 passes.
                    if (startTimes[k] < lastThreeHoursBeginTime || endTimes[k] > termTime)
                    {
                        AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Время явления выходит за границы срока");
                    }

                    #region Specific rules

                    // Codes 1 and 4 are reported wherever they appear, regardless of time or
                    // flags.
                    if (phenomenon.Code == 1)
                    {
                        AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 01 является ошибкой");
                    }

                    if (phenomenon.Code == 4)
                    {
                        AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 04 является ошибкой");
                    }

                    // Per-code rules apply only to phenomena flagged IsTerm, meaning those
                    // overlapping the last ten minutes up to the term. Earlier phenomena in the
                    // window get only the checks above.
                    if (phenomenon.IsTerm)
                    {
                        //2
                        if (phenomenon.Code == 2)
                        {
                            // Each rule negates one combined condition, so it reports when any
                            // clause fails, and a clause passes when its value is null. For code
                            // 2, TmaxLastHour 25.0, TToLastHour 22.0, TminLastHour 31.0, Nt 16 and
                            // Nb 6 satisfy every clause; Nb 7 alone would report.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour > 20.0 && TToLastHour > 20.0))
                                && (!TminLastHour.HasValue || TminLastHour > 30.0)
                                && (!Nt.HasValue || Nt > 15)
                                && (!Nb.HasValue || Nb <= 6)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 02 корректно если: Т>20, Tм>20, Tп>30, F>15, Nн<=6");
                            }
                        }

                        //3
                        if (phenomenon.Code == 3)
                        {
                            // cl1 is always parsed, so code 3 reports whenever cl1 is neither 2
                            // nor 6, whatever Nt is.
                            if (!((!Nt.HasValue || Nt > 10)
                               && (cl1 == 2 || cl1 == 6)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 03 корректно если: F>10, СL1=2 либо СL1=6");
                            }
                        }

                        //10
                        if (phenomenon.Code == 10)
                        {
                            // Code 10 requires TmaxLastHour and TToLastHour non-negative and
                            // TminLastHour above -4.0, so -4.0 itself reports.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= 0 && TToLastHour >= 0))
                                && (!TminLastHour.HasValue || TminLastHour > -4.0)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 10 корректно если: T>=0, Tм>=0, Tп>-4");
                            }
                        }

                        //11
                        if (phenomenon.Code == 11)
                        {
                            // From code 11 on, most rules pair TmaxLastHour with TmLastHour
                            // instead of TToLastHour; both sit under the same null gate.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour < 5 && TmLastHour < 5))
                                && (!TminLastHour.HasValue || TminLastHour <= 5.0)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 11 корректно если: T<5, Tх<5, Tп<=5");
                            }
                        }

                        //12
                        if (phenomenon.Code == 12)
                        {
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour <= 5 && TmLastHour <= 5))
                                && (!TminLastHour.HasValue || TminLastHour < 3.0)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 12 корректно если: T<=5, Tх<=5, Tп<3");
                            }
                        }

                        //13
                        if (phenomenon.Code == 13)
                        {
                            // Code 13 requires both values strictly below -1, while code 14
                            // accepts -1 itself, so TmaxLastHour -1.0 passes 14 and fails 13.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour < -1 && TmLastHour < -1))
                                && (!TminLastHour.HasValue || TminLastHour <= 1.0)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 13 корректно если: T<-1, Tх<-1, Tп<=1");
                            }
                        }

                        //14
                        if (phenomenon.Code == 14)
                        {
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour <= -1 && TmLastHour <= -1))
                                && (!TminLastHour.HasValue || TminLastHour <= 1.0)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 14 корректно если: T<=-1, Tх<=-1, Tп<=1");
                            }
                        }

                        //18
                        if (phenomenon.Code == 18)
                        {
                            // Code 18 allows up to 10 for the paired temperatures and up to 5.0
                            // for TminLastHour.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour <= 10 && TmLastHour <= 10))
                                && (!TminLastHour.HasValue || TminLastHour <= 5.0)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 18 корректно если: T<=10, Tх<=10, Tп<=5");
                            }
                        }

                        //20
                        if (phenomenon.Code == 20)
                        {
                            // Only temperatures are checked for 20; with TmaxLastHour null it
                            // never reports.
                            if (!(!TmaxLastHour.HasValue || (TmaxLastHour <= -5 && TmLastHour <= -5)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 20 корректно если: T<=-5, Tх<=-5");
                            }
                        }

                        //21
                        if (phenomenon.Code == 21)
                        {
                            // HminLastHour is compared as an integer: 40 reports, 41 passes.
                            if (!(!HminLastHour.HasValue || HminLastHour > 40))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 21 корректно если: U>40");
                            }
                        }

                        //22
                        if (phenomenon.Code == 22)
                        {
                            // Code 22 needs Nb and No to agree on 13 or to agree on 10, a null one
                            // matching either. Nb 13 with No 10 reports; Nb null with No 10
                            // passes.
                            if (!((!HminLastHour.HasValue || HminLastHour >= 80)
                                && (!Nt.HasValue || Nt < 13)
                                && (((!Nb.HasValue || Nb == 13) && (!No.HasValue || No == 13))
                                    || ((!Nb.HasValue || Nb == 10) && (!No.HasValue || No == 10)))))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 22 корректно если: U>=80, F<13, No=Nh=13 або No=Nh=10");
                            }
                        }

                        //23
                        if (phenomenon.Code == 23)
                        {
                            // Code 23 differs from the 22 humidity clause by being strict: 80
                            // reports here but passes for 22.
                            if (!(!HminLastHour.HasValue || HminLastHour > 80))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 23 корректно если: U>80");
                            }
                        }

                        //24
                        if (phenomenon.Code == 24)
                        {
                            // Code 24 checks Nt alone: 4 passes, 5 reports.
                            if (!(!Nt.HasValue || Nt < 5))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 24 корректно если: F<5");
                            }
                        }

                        //25
                        if (phenomenon.Code == 25)
                        {
                            // Code 25 combines the most clauses. The five cloud values must all be
                            // 9, and since they are always parsed this part never passes by
                            // default.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour < -30 && TmLastHour < -30))
                                && (!HminLastHour.HasValue || HminLastHour > 80)
                                && (!Nt.HasValue || Nt < 10)
                                && (!Nb.HasValue || Nb == 13)
                                && (!No.HasValue || No == 13)
                                && (cn == 9 && cm == 9 && cl1 == 9 && cl2 == 9 && cl3 == 9)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 25 корректно если: T<-30, Tх<-30, U>80, F<10, No=Nh=13, Cн=См=CL1=CL2=CL3=9");
                            }
                        }

                        //26
                        if (phenomenon.Code == 26)
                        {
                            // Codes 25, 26 and 27 share the below -30 temperature clause and
                            // differ in the rest.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour < -30 && TmLastHour < -30))
                                && (!HminLastHour.HasValue || HminLastHour >= 70)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 26 корректно если: T<-30, Tх<-30, U>=70");
                            }
                        }

                        //27
                        if (phenomenon.Code == 27)
                        {
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour < -30 && TmLastHour < -30))
                                && (!Nt.HasValue || Nt < 5)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 27 корректно если: T<-30, Tх<-30, F<5");
                            }
                        }

                        //32
                        if (phenomenon.Code == 32)
                        {
                            // Code 32 needs HminLastHour below 90 and Nt at least 10, so Nt 9
                            // reports.
                            if (!((!HminLastHour.HasValue || HminLastHour < 90)
                                && (!Nt.HasValue || Nt >= 10)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 32 корректно если: U<90, F<5");
                            }
                        }

                        //33
                        if (phenomenon.Code == 33)
                        {
                            // Code 33 checks only Nt, which must exceed 8.
                            if (!(!Nt.HasValue || Nt > 8))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 33 корректно если: F>8");
                            }
                        }

                        //40
                        if (phenomenon.Code == 40)
                        {
                            // Code 40 needs all three temperatures below -10, HminLastHour below
                            // 90 and Nt below 9; any one failing clause reports.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour < -10 && TmLastHour < -10))
                                && (!TminLastHour.HasValue || TminLastHour < -10)
                                && (!HminLastHour.HasValue || HminLastHour < 90)
                                && (!Nt.HasValue || Nt < 9)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 40 корректно если: T<-10, Tх<-10, Tп<-10, U<90, F<9");
                            }
                        }

                        //42
                        if (phenomenon.Code == 42)
                        {
                            // Codes 42 and 44 share the temperature limits; 42 asks for Nt at
                            // least 4, while 44 below asks Nt above 5 and No and Nb equal to 13.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour <= 2 && TmLastHour <= 2))
                                && (!TminLastHour.HasValue || TminLastHour <= 0)
                                && (!Nt.HasValue || Nt >= 4)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 42 корректно если: T<=2, Tх<=2, Tп<=0, F>=4");
                            }
                        }

                        //44
                        if (phenomenon.Code == 44)
                        {
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour <= 2 && TmLastHour <= 2))
                                && (!TminLastHour.HasValue || TminLastHour <= 0)
                                && (!Nt.HasValue || Nt > 5)
                                && (!Nb.HasValue || Nb == 13)
                                && (!No.HasValue || No == 13)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 44 корректно если: T<=2, Tх<=2, Tп<=0, F>5, No=Nh=13,");
                            }
                        }

                        //50
                        if (phenomenon.Code == 50)
                        {
                            // Code 50 needs temperatures below -10, HminLastHour at least 50 and
                            // Nt at most 6.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour < -10 && TmLastHour < -10))
                                && (!HminLastHour.HasValue || HminLastHour >= 50)
                                && (!Nt.HasValue || Nt <= 6)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 50 корректно если: T<-10, Tх<-10, U>=50, F<=6");
                            }
                        }

                        //51
                        if (phenomenon.Code == 51)
                        {
                            // TmaxLastHour must lie within -7.0 to 0, TToLastHour at least -7.0
                            // and TmLastHour at most 0. TmaxLastHour -3.0 with TToLastHour -8.0
                            // reports. Each of the three cloud clauses is required separately.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= -7.0 && TmaxLastHour <= 0 && TToLastHour >= -7.0 && TmLastHour <= 0))
                                && (!No.HasValue || No > 3)
                                && (cm == 1 || cm == 2 || cm == 4)
                                && (cl2 == 2 || cl2 == 4)
                                && (cl3 == 2 || cl3 == 6)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 51 корректно если: -7<=Тм<=T<=Тх<=0, Nо>3, Cм=1 или 2 или 4, CL2=2 или 4, CL3=2 или 6");
                            }
                        }

                        //52
                        if (phenomenon.Code == 52)
                        {
                            // Code 52 uses the band -2.0 to 2.0 and needs cl1 and cl2 each to be 2
                            // or 4.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= -2.0 && TmaxLastHour <= 2.0 && TToLastHour >= -2.0 && TmLastHour <= 2.0))
                                && (!No.HasValue || No > 3)
                                && (cl1 == 2 || cl1 == 4)
                                && (cl2 == 2 || cl2 == 4)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 52 корректно если: -2<=Тм<=T<=Тх<=2, Nо>3, CL1=2 или 4, CL2=2 или 4");
                            }
                        }

                        //53
                        if (phenomenon.Code == 53)
                        {
                            // Code 53 uses the band -5.0 to 3.0 and checks only cl1 among the
                            // cloud values.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= -5.0 && TmaxLastHour <= 3.0 && TToLastHour >= -5.0 && TmLastHour <= 3.0))
                                && (!No.HasValue || No > 3)
                                && (cl1 == 2 || cl1 == 4)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 53 корректно если: -5<=Тм<=T<=Тх<=3, Nо>3, CL1=2 или 4");
                            }
                        }

                        //54
                        if (phenomenon.Code == 54)
                        {
                            // For code 54 the cloud part is one OR across cm, cl2 and cl3, so a
                            // single matching value suffices, e.g. cm 9 with any cl2 and cl3.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour <= 0 && TmLastHour <= 0))
                                && (!No.HasValue || No >= 5)
                                && (cm == 9 || cm == 8 || cm == 2 || cm == 4
                                    || cl2 == 1 || cl2 == 4
                                    || cl3 == 2 || cl3 == 6)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 54 корректно если: T<0, Tх<0, Nо>=5, Cм=9 или 8 или 2 или 4, CL2=1 или 4, CL3=2 или 6");
                            }
                        }

                        //62
                        if (phenomenon.Code == 62)
                        {
                            // Code 62 needs cl2 to be 1, 4, 8 or 9 and No at least 6.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= -7.0 && TToLastHour >= -7.0))
                                && (!No.HasValue || No >= 6)
                                && (cl2 == 1 || cl2 == 4 || cl2 == 8 || cl2 == 9)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 62 корректно если: T>=-7, Tм>=-7, Nо>=6,CL2=1 или 4 или 8 или 9");
                            }
                        }

                        //63
                        if (phenomenon.Code == 63)
                        {
                            // Same OR pattern as 54, with other allowed values for cm, cl2 and
                            // cl3.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= -7.0 && TToLastHour >= -7.0))
                                && (!No.HasValue || No >= 6)
                                && (cm == 1 || cm == 2 || cm == 4
                                    || cl2 == 2 || cl2 == 4
                                    || cl3 == 2 || cl3 == 3 || cl3 == 6 || cl3 == 8 || cl3 == 9)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 63 корректно если: T>=-7, Tм>=-7, Nо>=6, CL3=2 или 3 или 6 или 8 или 9, CL2=2 или 4, Cм=1 или 2 или 4");
                            }
                        }

                        //64
                        if (phenomenon.Code == 64)
                        {
                            // Code 64 always requires cl1 to be 2 or 4; the temperature clause can
                            // pass by default.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= -5.0 && TToLastHour >= -5.0))
                                // CL1=2 або CL1=4
                                && (cl1 == 2 || cl1 == 4)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 64 корректно если: T>=-5, Tм>=-5, CL1=2 или 4");
                            }
                        }

                        //65
                        if (phenomenon.Code == 65)
                        {
                            // Code 65 uses Nb rather than No, and it must exceed 3.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= 5.0 && TToLastHour >= 5.0))
                                && (!Nb.HasValue || Nb > 3)
                                // CL1=2 або CL1=4
                                && (cl1 == 2 || cl1 == 4)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 65 корректно если: T>=5, Tм>=5, Nh>3, CL1=2 или 4");
                            }
                        }

                        //70
                        if (phenomenon.Code == 70)
                        {
                            // Code 70 has two alternatives. The first is the temperature, No and
                            // cloud set; the second is TmaxLastHour at most -10 with cn 3, 5 or 6.
                            // TmaxLastHour -12 with cn 5 passes even when No is 4.
                            if (!(((!TmaxLastHour.HasValue || (TmaxLastHour <= 2 && TmLastHour <= 2))
                                    && (!No.HasValue || No >= 6)
                                    && (cm == 9 || cm == 8 || cm == 1 || cm == 2 || cm == 4 || cl2 == 2 || cl3 == 2 || cl3 == 6))
                                || ((!TmaxLastHour.HasValue || TmaxLastHour <= -10) && (cn == 3 || cn == 5 || cn == 6))))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 70 корректно если: T<=2, Tх<=2, No>=6, Cм=9 или 8 или 1 или 2 или 4 или CL2=2 или CL3=2 или 6 или (T<=-10, Cн=3 или 5 или 6)");
                            }
                        }

                        //71
                        if (phenomenon.Code == 71)
                        {
                            // Code 71 needs temperatures at most 3.0 and cl1 2 or 4.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour <= 3.0 && TmLastHour <= 3.0))
                                // CL1=2 або CL1=4
                                && (cl1 == 2 || cl1 == 4)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 71 корректно если: T<=3, Tх<=3, CL1=2 или 4");
                            }
                        }

                        //72
                        if (phenomenon.Code == 72)
                        {
                            // Code 72 uses the band -7.0 to 5.0, No at least 6, and an OR over
                            // cl3, cl2 and cm.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= -7.0 && TmaxLastHour <= 5.0 && TToLastHour >= -7.0 && TmLastHour <= 5.0))
                                && (!No.HasValue || No >= 6)
                                && (cl3 == 2 || cl3 == 3 || cl3 == 6 || cl3 == 8 || cl3 == 9
                                    || cl2 == 2 || cl2 == 4
                                    || cm == 1 || cm == 2 || cm == 4)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 72 корректно если: -7<=Тм<=T<=Тх<=5, Nо>=6, CL3=2 или 3 или 6 или 8 или 9, CL2=2 или 4, Cм=1 или 2 или 4");
                            }
                        }

                        //73
                        if (phenomenon.Code == 73)
                        {
                            // For 73 the No clause also accepts cl1 2 or 4, so No 5 with cl1 2
                            // passes. When No is null the cloud value is not consulted.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= -7.0 && TmaxLastHour <= 4.0 && TToLastHour >= -7.0 && TmLastHour <= 4.0))
                                && (!No.HasValue || No == 13 || cl1 == 2 || cl1 == 4)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 73 корректно если: -7<=Тм<=T<=Тх<=4, CL1=2 или 4 или Nо=13");
                            }
                        }

                        //80
                        if (phenomenon.Code == 80)
                        {
                            // Code 80 needs non-negative temperatures, No at least 3 and cl1 2 or
                            // 4.
                            if (!((!TmaxLastHour.HasValue || (TmaxLastHour >= 0 && TToLastHour >= 0))
                                && (!No.HasValue || No >= 3)
                                // CL1=2 або CL1=4
                                && (cl1 == 2 || cl1 == 4)))
                            {
                                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), "Явление 80 корректно если: T>=0, Tм>=0, Nо>=3, CL1=2 или 4");
                            }
                        }

                    }

                    #endregion

                    // Keeps k aligned with the phenomenon just checked.
                    k++;
                }

            }

            // The same inherited list is returned whether or not any error was added.
            return errors;
        }

        /// <summary>
        /// Decodes the child groups in runs of four: position 0 is the code, 2 the start and 3 the
        /// end as HHMM text, and position 1 is not read. Integer division drops a trailing partial
        /// run, so 9 children give 2 phenomena. int.Parse and Substring throw on non-numeric text
        /// or text shorter than four characters.
        /// </summary>
        private List<PhenomenonInfo> GetPhenomenons(Group weatherGroup, int hours)
        {
            var result = new List<PhenomenonInfo>();

            // A weather group with exactly one child yields no phenomena; with Count / 4 equal to
            // zero the helpers below return empty lists too.
            if(weatherGroup.Groups.Count == 1) return result;

            TimeSpan term;

            // Hour 0 is the midnight term and becomes 24:00, matching termTime in Validate.
            if (hours == 0)
            {
                term = TimeSpan.FromHours(24);
            }
            else
            {
                term = TimeSpan.FromHours(hours);
            }

            // For term 12, lastHourStart is 11:00 and termStart is 11:50. For term 00 (24:00) they are
            // 23:00 and 23:50.
            var lastHourStart = term - TimeSpan.FromHours(1);
            var termStart = term - TimeSpan.FromMinutes(10);

            for (var i = 0; i < weatherGroup.Groups.Count/4; i++)
            {
                PhenomenonInfo phenomenon = new PhenomenonInfo();
                phenomenon.Code = Int32.Parse(weatherGroup.Groups[i * 4].Value);
                // 1130 gives 11 hours plus 30 minutes. Minutes are added as given, so 1175 becomes
                // 12:15.
                var phStartTime = TimeSpan.FromHours(int.Parse(weatherGroup.Groups[i * 4 + 2].Value.Substring(0, 2))) +
                                  TimeSpan.FromMinutes(int.Parse(weatherGroup.Groups[i * 4 + 2].Value.Substring(2, 2)));

                var phEndTime = TimeSpan.FromHours(int.Parse(weatherGroup.Groups[i * 4 + 3].Value.Substring(0, 2))) +
                                  TimeSpan.FromMinutes(int.Parse(weatherGroup.Groups[i * 4 + 3].Value.Substring(2, 2)));

                // An end of 0000 means the midnight closing the day and becomes 24:00, matching
                // GetEndTimes. A start of 0000 stays at zero.
                if(phEndTime.Ticks == 0)
                {
                    phEndTime = TimeSpan.FromHours(24);
                }

                // A phenomenon overlaps the half-open last-hour window by starting inside it,
                // ending inside it or spanning it. For term 12, 10:00–11:55 matches only the
                // spanning test, and 11:45–12:00 matches the first.
                if ((phStartTime >= lastHourStart && phStartTime < termStart) || (phEndTime > lastHourStart && phEndTime <= termStart) || (phStartTime < lastHourStart && phEndTime > termStart))
                {
                    phenomenon.IsLastHour = true;
                }
                // Same three tests for the window from termStart to term. 11:45–12:00 ends inside
                // it and gets both flags. 11:00–11:50 ends exactly at termStart and is not IsTerm.
                if ((phStartTime >= termStart && phStartTime < term) || (phEndTime > termStart && phEndTime <= term) || (phStartTime < termStart && phEndTime > term))
                {
                    phenomenon.IsTerm = true;
                }

                // Set only on an exact match. For term 00, an end of 0000 becomes 24:00 and equals
                // term.
                if (phEndTime == term)
                {
                    phenomenon.IsContinuedNextTerm = true;
                }

                result.Add(phenomenon);
            }

            return result;
        }

        /// <summary>
        /// Decodes start times exactly as GetPhenomenons does, one entry per run of four, so its
        /// indexes line up with that list.
        /// </summary>
        private List<TimeSpan> GetStartTimes(Group weatherGroup)
        {
            var result = new List<TimeSpan>();

            for (var i = 0; i < weatherGroup.Groups.Count / 4; i++)
            {
                var phStartTime = TimeSpan.FromHours(int.Parse(weatherGroup.Groups[i * 4 + 2].Value.Substring(0, 2))) +
                                  TimeSpan.FromMinutes(int.Parse(weatherGroup.Groups[i * 4 + 2].Value.Substring(2, 2)));

                result.Add(phStartTime);
            }

            return result;
        }

        /// <summary>
        /// Decodes position 3 of each run with the same 0000-to-24:00 mapping as GetPhenomenons, so
        /// end comparisons in Validate agree with the flags.
        /// </summary>
        private List<TimeSpan> GetEndTimes(Group weatherGroup)
        {
            var result = new List<TimeSpan>();

            for (var i = 0; i < weatherGroup.Groups.Count / 4; i++)
            {
                var phEndTime = TimeSpan.FromHours(int.Parse(weatherGroup.Groups[i * 4 + 3].Value.Substring(0, 2))) +
                                  TimeSpan.FromMinutes(int.Parse(weatherGroup.Groups[i * 4 + 3].Value.Substring(2, 2)));

                if (phEndTime == TimeSpan.FromHours(0))
                {
                    phEndTime = TimeSpan.FromHours(24);
                }

                result.Add(phEndTime);
            }

            return result;
        }
    }
}
