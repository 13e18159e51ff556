/*
 * Checks the observation blocks that carry a =02 group against cross-field rules and reports each
 * failure through AddError. Validate goes through the selected blocks in list order. For each one
 * it parses the numeric fields of the =02 group and asks GetPhenomenons to turn the following
 * group into timed phenomenon records. It then checks E against the term, the wL code, the
 * phenomena and the =12 group, and checks W against the phenomena in the period. The only state
 * carried between iterations is lastHoursPhenomenons, so results depend on the order of
 * perforation.Blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Rules
{
    /// <summary>
    /// A rule set for =02 groups that runs over the whole perforation held by the base class and
    /// collects its errors in the inherited errors list.
    /// </summary>
    class Block02Rules : PerforationRule
    {
        public Block02Rules(Perforation perforation) : base(perforation)
        {
        }

        /// <summary>
        /// Returns every error found, or an empty list when no block matches. A block that fails
        /// the E/term check gets no further checks, and several rules can each add an error for the
        /// same block.
        /// </summary>
        public override List<PerfoError> Validate()
        {
            // Only observation blocks whose second group has number 2 are checked. The Count > 2
            // test guards the Groups[1] access and the Groups[2] access below.
            List<Block> blocks = perforation.Blocks.Where(x => x.Type == BlockType.Term
            && x.Groups.Count > 2 && x.Groups[1].Number == 2).ToList();
            // Holds the phenomena of the block handled just before. It is empty for the first
            // block and is replaced at every exit of an iteration, so only the immediately
            // preceding block is ever carried forward.
            List<PhenomenonInfo> lastHoursPhenomenons = new List<PhenomenonInfo>();
            foreach (var block in blocks)
            {
                // Subgroup positions used below: 0 is E, 1 is W, 2 is wL, 3 is nddL, 4 is ffL and
                // 5 is fmaxL.
                Groups.Group weatherGroup = block.Groups[1];
                // The per-line checks of =02 let only digits through here, with a "Ю" mark on ff
                // and fmax that is dropped before parsing.
                int wL = int.Parse(weatherGroup.Groups[2].Value);
                int nddL = int.Parse(weatherGroup.Groups[3].Value);
                int ffL = int.Parse(weatherGroup.Groups[4].Value.Replace("Ю", ""));
                int fmaxL = int.Parse(weatherGroup.Groups[5].Value.Replace("Ю", ""));
                // This is null when the block has no group numbered 12. Every later =12 check
                // treats null as a missing group.
                Groups.Group specialBlock = block.Groups.Where(x => x.Number == 12).FirstOrDefault();

                // Groups[2] is present because of the Count > 2 filter. The term is passed as its
                // integer value, which GetPhenomenons reads as the term hour, with 0 meaning 24.
                List<PhenomenonInfo> phenomenons = GetPhenomenons(block.Groups[2], (int)block.Header.Term);

                // Only at these four terms do the previous block's phenomena take part in this
                // block's checks. At other terms they are ignored.
                if (block.Header.Term == TermType.T_00 ||
                   block.Header.Term == TermType.T_06 ||
                   block.Header.Term == TermType.T_12 ||
                   block.Header.Term == TermType.T_18)
                {
                    // Changes the PhenomenonInfo objects in place, including those stored in the
                    // previous block's list. With IsFirstTwoHours set and the other flags cleared,
                    // each carried phenomenon goes into firstTwoHoursPhenomenons and into period
                    // below.
                    lastHoursPhenomenons.ForEach(x =>
                    {
                        x.IsContinuedNextTerm = false;
                        x.IsLastHour = false;
                        x.IsTerm = false;
                        x.IsFirstTwoHours = true;
                    });

                    // Union keeps the current block's entries first and drops items that
                    // PhenomenonInfo's equality treats as duplicates.
                    phenomenons = phenomenons.Union(lastHoursPhenomenons).ToList();
                }

                // The E rules are checked against this list: phenomena that began before the last
                // hour of the term, plus any carried forward at a main term.
                List<PhenomenonInfo> firstTwoHoursPhenomenons =
                    phenomenons.Where(x => x.IsFirstTwoHours).ToList();

                // The W rules are checked against this wider list. It also takes phenomena that
                // touch the last hour and end exactly at the term hour.
                List<PhenomenonInfo> period = phenomenons.Where(x => x.IsFirstTwoHours
                    || (x.IsLastHour && x.IsContinuedNextTerm)).ToList();

                // A wrong E/term combination skips all remaining rules for this block. Its
                // phenomena are still saved for the next block, as at the end of the loop.
                if (block.Header.Term != TermType.T_06 && weatherGroup.Groups[0].Value != "/")
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "У всі строки крім 06 МСЧ стан підстильної поверхні(Е) не визначають і шифр кодують «/»");
                    // Without saving here, the next block would still see the list from two blocks
                    // back.
                    lastHoursPhenomenons = phenomenons;
                    continue;
                }
                else if (block.Header.Term == TermType.T_06 && weatherGroup.Groups[0].Value == "/")
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Стан підстильної поверхні(Е) не може бути '/' в строк 06 МСЧ.");
                    lastHoursPhenomenons = phenomenons;
                    continue;
                }

                // Example: E "0" with wL 55 falls in 50..99 and is reported. wL 40 is in neither
                // range and passes.
                if (weatherGroup.Groups[0].Value == "0" && ((30 <= wL && wL <= 39) || (50 <= wL && wL <= 99)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Якщо підстильна поверхня - сухий грунт без пилу і тріщин, то в строк спостережень не повинно бути пилової " +
                        "або піщаної бурі, поземка, хуртовини, мряки, дощу, снігу, льодяних голок, снігових зерен, " +
                        "снігових кристалів, льодяного дощу, зливи, грози");
                }

                // The ranges 30..39 and 70..75, plus the single codes 19 and 76, are rejected for
                // E 1, 2 and 3.
                if ((weatherGroup.Groups[0].Value == "1" ||
                weatherGroup.Groups[0].Value == "2" ||
                weatherGroup.Groups[0].Value == "3") &&
                (wL == 19 || wL == 76 ||
                (30 <= wL && wL <= 39) ||
                (70 <= wL && wL <= 75)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Якщо підстильна поверхня волога або сира або затоплена водою, то в строк спостережень не повинно бути  " +
                        "смерчу, пилової або піщаної бурі, снігового поземку, хуртовини, льодяних голок");
                }

                // For E 4 or 5 only wL 19 and 30..39 are rejected.
                if ((weatherGroup.Groups[0].Value == "4" || weatherGroup.Groups[0].Value == "5") &&
                (wL == 19 || (30 <= wL && wL <= 39)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Якщо підстильна поверхня замерзла або покрита льодяною кіркою, то у строк спостережень не повинно бути " +
                        "смерчу, пилової і піщаної бурі");
                }

                // E 6..9 rejects only wL 36..39. Example: wL 35 passes and wL 36 is reported.
                if ((weatherGroup.Groups[0].Value == "6" ||
                    weatherGroup.Groups[0].Value == "7" ||
                    weatherGroup.Groups[0].Value == "8" ||
                    weatherGroup.Groups[0].Value == "9") && (36 <= wL && wL <= 39))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Якщо підстильна поверхня вкрита сухим пилом або сипким піском або надзвичайно суха з тріщинами, " +
                        "то в строк спостережень не може бути поземка або хуртовини");
                }

                // Exact matches only. "0Ю" is not in this list, so E "0Ю" skips this wL check.
                if ((weatherGroup.Groups[0].Value == "1Ю" ||
                    weatherGroup.Groups[0].Value == "2Ю" ||
                    weatherGroup.Groups[0].Value == "3Ю" ||
                    weatherGroup.Groups[0].Value == "4Ю" ||
                    weatherGroup.Groups[0].Value == "5Ю" ||
                    weatherGroup.Groups[0].Value == "6Ю" ||
                    weatherGroup.Groups[0].Value == "7Ю" ||
                    weatherGroup.Groups[0].Value == "8Ю" ||
                    weatherGroup.Groups[0].Value == "9Ю")
                    && (wL == 19 || (30 <= wL && wL <= 39)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Якщо підстильна поверхня вкрита льодом або снігом, в строк спостережень не повинно бути " +
                        "смерчу, пилової або піщаної бурі");
                }

                // Reports when exactly one of the direction and the mean speed is zero. Example:
                // nddL 0 with ffL 3 is reported, and 0 with 0 passes.
                if ((nddL == 0 && ffL != 0) || (ffL == 0 && nddL != 0))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Якщо напрям вітру 0, то і середня швидкість в строк повинна дорівнювати 0 і навпаки");
                }

                if ((nddL != 0 && ffL == 0) || (ffL != 0 && nddL == 0))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Якщо напрям вітру не дорівнює 0, то і швидкість повинна бути відмінна від 0 і навпаки");
                }

                // The gust must lie in [ffL, ffL + 30]. Example: ffL 12 and fmaxL 45 give 33 and
                // are reported. fmaxL 10 gives -2 and is reported too.
                if (fmaxL - ffL < 0 || fmaxL - ffL > 30)
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Максимальна швидкість вітру за період між строками повинна бути однакова із " +
                        "середньою швидкістю  в строк або перевищувати її не більше ніж  на 30 м/сек");
                }

                if ((weatherGroup.Groups[0].Value == "6" ||
                    weatherGroup.Groups[0].Value == "7" ||
                    weatherGroup.Groups[0].Value == "8" ||
                    weatherGroup.Groups[0].Value == "9")
                    && (36 <= wL && wL <= 39))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Якщо підстильна поверхня вкрита сухим пилом або сипким піском або надзвичайно суха з тріщинами, " +
                        "то в строк спостережень не може бути поземка або хуртовини");
                }

                // Contains matches any E with the Ю mark, "0Ю" included. The error fires when the
                // =12 group is missing or when code 1, 2, 10, 32 or 33 began before the last hour.
                // Example: E "3Ю" with =12 present and code 10 in the list is reported.
                if (weatherGroup.Groups[0].Value.Contains("Ю") && !(specialBlock != null &&
                    !firstTwoHoursPhenomenons.Any(x => x.Code == 1) && !firstTwoHoursPhenomenons.Any(x => x.Code == 2) &&
                    !firstTwoHoursPhenomenons.Any(x => x.Code == 10) && !firstTwoHoursPhenomenons.Any(x => x.Code == 32) &&
                    !firstTwoHoursPhenomenons.Any(x => x.Code == 33)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е с буквой Ю то за этот день обязательно должен быть блок =12, а в блоке 03 не должно быть явлений 01, 02, 10, 32, 33");
                }

                // Only phenomena in firstTwoHoursPhenomenons satisfy this. A code 18 that began
                // inside the last hour does not count.
                if (weatherGroup.Groups[0].Value == "0Ю" && !(firstTwoHoursPhenomenons.Any(x => x.Code == 18)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е=0Ю то в блоке =03 должно быть явление 18");
                }

                // Short-circuit order matters: Groups[3] is read only when =12 exists with at
                // least four subgroups, and a value that is not a number counts as a failure. The
                // kk declared here is reused by the next two checks. Example: E "5Ю" with a fourth
                // value of 7 is reported.
                if ((weatherGroup.Groups[0].Value == "1Ю" ||
                    weatherGroup.Groups[0].Value == "5Ю") &&
                    (specialBlock == null || specialBlock.Groups.Count < 4 ||
                    !int.TryParse(specialBlock.Groups[3].Value, out int kk) ||
                    kk < 1 || kk > 4))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е=1Ю или 5Ю то четвертая группа в блоке =12 должна принимать значения от 1 до 4");
                }

                // Accepts a fourth =12 value of 5..9 only. Example: 4 or 10 is reported.
                if ((weatherGroup.Groups[0].Value == "2Ю" ||
                    weatherGroup.Groups[0].Value == "6Ю") &&
                    (specialBlock == null || specialBlock.Groups.Count < 4 ||
                    !int.TryParse(specialBlock.Groups[3].Value, out kk) ||
                    kk < 5 || kk > 9))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е=2Ю или 6Ю то четвертая группа в блоке =12 должна принимать значения от 5 до 9");
                }

                // Only the exact value 10 passes for these five E values.
                if ((weatherGroup.Groups[0].Value == "3Ю" ||
                     weatherGroup.Groups[0].Value == "4Ю" ||
                     weatherGroup.Groups[0].Value == "7Ю" ||
                     weatherGroup.Groups[0].Value == "8Ю" ||
                     weatherGroup.Groups[0].Value == "9Ю") &&
                     (specialBlock == null || specialBlock.Groups.Count < 4 ||
                     !int.TryParse(specialBlock.Groups[3].Value, out kk) ||
                     kk != 10))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е=3Ю,4Ю,7Ю,8Ю,9Ю то четвертая группа в блоке =12 должна быть =10");
                }

                // Applies to 5Ю..8Ю only. Codes 62, 63 or 64 that began before the last hour are
                // reported.
                if ((weatherGroup.Groups[0].Value == "5Ю" ||
                    weatherGroup.Groups[0].Value == "6Ю" ||
                    weatherGroup.Groups[0].Value == "7Ю" ||
                    weatherGroup.Groups[0].Value == "8Ю") && (firstTwoHoursPhenomenons.Any(x => x.Code == 62) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 63) || firstTwoHoursPhenomenons.Any(x => x.Code == 64)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е=5Ю,6Ю,7Ю,8Ю то в блоке =03 не должно быть явлений 62,63,64");
                }

                // Any one of the listed codes in firstTwoHoursPhenomenons is enough to report
                // plain E "0".
                if ((weatherGroup.Groups[0].Value == "0") && (firstTwoHoursPhenomenons.Any(x => x.Code == 12) ||
                     firstTwoHoursPhenomenons.Any(x => x.Code == 18) || firstTwoHoursPhenomenons.Any(x => x.Code == 32)
                     || firstTwoHoursPhenomenons.Any(x => x.Code == 33) || firstTwoHoursPhenomenons.Any(x => x.Code == 41)
                     || firstTwoHoursPhenomenons.Any(x => x.Code == 42) || firstTwoHoursPhenomenons.Any(x => x.Code == 44)
                     || firstTwoHoursPhenomenons.Any(x => x.Code == 51) || firstTwoHoursPhenomenons.Any(x => x.Code == 62)
                     || firstTwoHoursPhenomenons.Any(x => x.Code == 63) || firstTwoHoursPhenomenons.Any(x => x.Code == 64)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е=0 то в блоке =03 не должно быть явлений 12,18,32,33,41,42,44,51,62,63,64");
                }

                // Plain E 1, 2 or 3 with any listed code is reported. Values with the Ю mark never
                // match these exact strings.
                if ((weatherGroup.Groups[0].Value == "1" ||
                    weatherGroup.Groups[0].Value == "2" ||
                    weatherGroup.Groups[0].Value == "3") && (firstTwoHoursPhenomenons.Any(x => x.Code == 1) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 2) || firstTwoHoursPhenomenons.Any(x => x.Code == 13) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 14) || firstTwoHoursPhenomenons.Any(x => x.Code == 32) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 33) || firstTwoHoursPhenomenons.Any(x => x.Code == 41) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 42) || firstTwoHoursPhenomenons.Any(x => x.Code == 44) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 50)
                    ))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е=1-3 то в блоке =03 не должно быть явлений 01,02,13,14,32,33,41,42,44,50");
                }

                // Plain E 4 or 5. The list differs from the E 1..3 rule: it includes 10 and leaves
                // out 13, 14 and 50.
                if ((weatherGroup.Groups[0].Value == "4" ||
                    weatherGroup.Groups[0].Value == "5") && (firstTwoHoursPhenomenons.Any(x => x.Code == 1) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 2) || firstTwoHoursPhenomenons.Any(x => x.Code == 10) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 32) || firstTwoHoursPhenomenons.Any(x => x.Code == 33) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 41) || firstTwoHoursPhenomenons.Any(x => x.Code == 42) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 44)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е=4-5 то в блоке =03 не должно быть явлений 01,02,10,32,33,41,42,44");
                }

                // Plain E 6..9 with code 18, 41, 42 or 44 before the last hour is reported.
                if ((weatherGroup.Groups[0].Value == "6" ||
                    weatherGroup.Groups[0].Value == "7" ||
                    weatherGroup.Groups[0].Value == "8" ||
                    weatherGroup.Groups[0].Value == "9") && (firstTwoHoursPhenomenons.Any(x => x.Code == 18)
                    || firstTwoHoursPhenomenons.Any(x => x.Code == 41) || firstTwoHoursPhenomenons.Any(x => x.Code == 42) ||
                    firstTwoHoursPhenomenons.Any(x => x.Code == 44)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если Е=6-9 то в блоке =03 не должно быть явлений 18,41,42,44");
                }

                // W of 0, 1 or 2 forbids every listed code anywhere in period, including phenomena
                // that run up to the term hour.
                if ((weatherGroup.Groups[1].Value == "0" ||
                    weatherGroup.Groups[1].Value == "1" ||
                    weatherGroup.Groups[1].Value == "2") && (period.Any(x => x.Code == 22) ||
                    period.Any(x => x.Code == 23) || period.Any(x => x.Code == 25) || period.Any(x => x.Code == 26) ||
                    period.Any(x => x.Code == 51) || period.Any(x => x.Code == 52) || period.Any(x => x.Code == 53) ||
                    period.Any(x => x.Code == 54) || period.Any(x => x.Code == 63) || period.Any(x => x.Code == 64) ||
                    period.Any(x => x.Code == 65) || period.Any(x => x.Code == 70) || period.Any(x => x.Code == 71) ||
                    period.Any(x => x.Code == 72) || period.Any(x => x.Code == 73) || period.Any(x => x.Code == 80)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если W=0-2 то в блоке =03 не должно быть явлений 22,23,25,26,51,52,53,54,63,64,65,70,71,72,73,80");
                }

                // This rule and the ones after it for W 4..9 require at least one of their codes
                // in period and report when none is present. A W outside 0..9 matches none of
                // them.
                if (weatherGroup.Groups[1].Value == "3" && !(period.Any(x => x.Code == 32) || period.Any(x => x.Code == 33)
                    || period.Any(x => x.Code == 41) || period.Any(x => x.Code == 42) || period.Any(x => x.Code == 43) ||
                    period.Any(x => x.Code == 44)
                    ))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если W=3 то в блоке =03 должно быть хотя бы одно из явлений 32,33,41,42,43,44");
                }

                if (weatherGroup.Groups[1].Value == "4" && !(period.Any(x => x.Code == 22) || period.Any(x => x.Code == 23)
                    || period.Any(x => x.Code == 24) || period.Any(x => x.Code == 25) || period.Any(x => x.Code == 26) ||
                    period.Any(x => x.Code == 27) || period.Any(x => x.Code == 31) || period.Any(x => x.Code == 40)
                    ))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если W=4 то в блоке =03 должно быть хотя бы одно из явлений 22,23,24,25,26,27,31,40");
                }

                // Example: W "5" with only code 63 in period is reported, because only 62
                // satisfies it.
                if (weatherGroup.Groups[1].Value == "5" && !(period.Any(x => x.Code == 62)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если W=5 то в блоке =03 должно быть явление 62");
                }

                if (weatherGroup.Groups[1].Value == "6" && !(period.Any(x => x.Code == 63)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если W=6 то в блоке =03 должно быть явление 63");
                }

                // Any one of 51, 54, 70 or 72 is enough for W "7".
                if (weatherGroup.Groups[1].Value == "7" && !(period.Any(x => x.Code == 51) || period.Any(x => x.Code == 54)
                    || period.Any(x => x.Code == 70) || period.Any(x => x.Code == 72)
                    ))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если W=7 то в блоке =03 должно быть хотя бы одно из явлений 51,54,70,72");
                }

                // W "8" passes with any one of 52, 53, 64, 65, 71 or 73.
                if (weatherGroup.Groups[1].Value == "8" && !(period.Any(x => x.Code == 52) || period.Any(x => x.Code == 53)
                    || period.Any(x => x.Code == 64) || period.Any(x => x.Code == 65) || period.Any(x => x.Code == 71) ||
                    period.Any(x => x.Code == 73)
                    ))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если W=8 то в блоке =03 должно быть хотя бы одно из явлений 52,53,64,65,71,73");
                }

                // W "9" requires code 80 in period.
                if (weatherGroup.Groups[1].Value == "9" && !(period.Any(x => x.Code == 80)))
                {
                    AddError(weatherGroup.LineId, block.Header.ToOriginalString(),
                        "Если W=9 то в блоке =03 должно быть явление 80");
                }

                // After a main term, phenomenons also holds the entries merged in from the block
                // before. A main-term block right after it sees them again.
                lastHoursPhenomenons = phenomenons;
            }

            // This is the base-class list that every AddError call above added to.
            return errors;
        }

        /// <summary>
        /// Builds a fresh list from a group whose subgroups come in fours: code, an unused field,
        /// begin time and end time, with times as HHMM strings. Each time needs at least four digit
        /// characters, or Parse or Substring throws.
        /// </summary>
        internal static List<PhenomenonInfo> GetPhenomenons(Groups.Group weatherGroup, int hours)
        {
            List<PhenomenonInfo> phenomenonInfos = new List<PhenomenonInfo>();

            // A group with a single subgroup holds no records and yields an empty list.
            if (weatherGroup.Groups.Count == 1) return phenomenonInfos;

            TimeSpan term;

            // Term 0 is treated as 24:00 so that it follows the evening hours of the same day.
            if (hours == 0)
            {
                term = TimeSpan.FromHours(24);
            }
            else
            {
                term = TimeSpan.FromHours(hours);
            }

            // The last hour before the term. Example: term 12 gives 11:00.
            TimeSpan lastHourStart = term - TimeSpan.FromHours(1);
            // The ten minutes before the term. Example: term 12 gives 11:50, so the term window is
            // [11:50, 12:00).
            TimeSpan termStart = term - TimeSpan.FromMinutes(10);

            // Integer division drops any trailing subgroups that do not form a full record of
            // four. Example: 9 subgroups give 2 records.
            for (int i = 0; i < weatherGroup.Groups.Count / 4; i++)
            {
                PhenomenonInfo phenomenonInfo = new PhenomenonInfo();

                // An unparsable code throws and ends the whole validation.
                phenomenonInfo.Code = int.Parse(weatherGroup.Groups[i * 4].Value);

                // Example: "1030" becomes 10 h + 30 min = 10:30.
                TimeSpan bt =
                    TimeSpan.FromHours(int.Parse(weatherGroup.Groups[i * 4 + 2].Value.Substring(0, 2))) +
                    TimeSpan.FromMinutes(int.Parse(weatherGroup.Groups[i * 4 + 2].Value.Substring(2, 2)));

                TimeSpan et =
                    TimeSpan.FromHours(int.Parse(weatherGroup.Groups[i * 4 + 3].Value.Substring(0, 2))) +
                    TimeSpan.FromMinutes(int.Parse(weatherGroup.Groups[i * 4 + 3].Value.Substring(2, 2)));

                // An end of 0000 means midnight at the end of the day, so it is moved to 24:00. A
                // begin of 0000 stays at 0:00.
                if (et.Ticks == 0)
                {
                    et = TimeSpan.FromHours(24);
                }

                // Set for anything that begins before the last hour, wherever it ends.
                if (bt < lastHourStart)
                {
                    phenomenonInfo.IsFirstTwoHours = true;
                }

                // Overlap test with the window from lastHourStart to termStart. Example for term
                // 12: 10:30–12:00 matches the third clause, begins before 11:00 and ends after
                // 11:50, so it is flagged.
                if (bt >= lastHourStart && bt < termStart ||
                    et > lastHourStart && et <= termStart ||
                    bt < lastHourStart && et > termStart)
                {
                    phenomenonInfo.IsLastHour = true;
                }

                // The same overlap test against [termStart, term]. The 10:30–12:00 example matches
                // the second clause, ending after 11:50 and at or before 12:00.
                if (bt >= termStart && bt < term ||
                    et > termStart && et <= term ||
                    bt < termStart && et > term)
                {
                    phenomenonInfo.IsTerm = true;
                }

                // True only for an end exactly at the term hour. Example: term 0 with end "0000",
                // moved to 24:00, matches.
                if (et == term)
                {
                    phenomenonInfo.IsContinuedNextTerm = true;
                }

                phenomenonInfos.Add(phenomenonInfo);
            }

            return phenomenonInfos;
        }
    }
}
