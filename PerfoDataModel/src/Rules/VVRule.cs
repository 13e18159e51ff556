/*
 * Checks each observation-term block of a perforation for agreement between its coded visibility
 * and the weather phenomena recorded in the 20 minutes before the term. Validate selects term
 * blocks whose first group has number 1 and third group has number 3. It reads the visibility code
 * from the first group and asks GetPhenomenonsForLast20Minutes for the phenomenon codes in the
 * third group that overlap that window. Depending on the visibility range, it either requires one
 * of a set of codes or forbids some codes, reporting each violation through AddError.
 */
using System.Collections.Generic;
using System.Linq;
using PerfoDataModel.Groups;

namespace PerfoDataModel.Rules
{
    /// <summary>
    /// Метеорологические явления, за метеоусловиями ви дривидности.
    /// </summary>
    internal class VVRule : PerforationRule
    {
        /// <summary>
        /// Hands the perforation to the base class; Validate reads its Blocks through the inherited
        /// perforation field.
        /// </summary>
        public VVRule(Perforation perforation)
            : base(perforation)
        {
        }

        /// <summary>
        /// The three visibility ranges below do not overlap, so each selected block adds at most
        /// one error.
        /// </summary>
        public override List<PerfoError> Validate()
        {
            // Groups.Count > 2 is tested before Groups[0] and Groups[2] are indexed; the &&
            // short-circuits, so a block with fewer groups is skipped without an out-of-range
            // access.
            var blocksWithMeteorologicalData =
                perforation.Blocks.Where(x => x.Type == BlockType.Term && x.Groups.Count > 2 && x.Groups[0].Number == 1 && x.Groups[2].Number == 3)
                .ToList();
            foreach (var block in blocksWithMeteorologicalData)
            {
                var visibilityGroup = block.Groups[0];
                var visibilityValue = visibilityGroup.Values[0];
                // Header.Term is cast to int and treated as the whole hour of the term, for
                // example 12 meaning 12:00.
                var phenomenons = GetPhenomenonsForLast20Minutes(block.Groups[2], (int)block.Header.Term);
                int visibility;
                // Only the first two characters form the numeric code, so a suffixed value such as
                // 97Ю parses as 97. A value shorter than two characters, or one whose first two
                // characters are not an integer, is skipped without any error.
                if (visibilityGroup.Values[0].Length > 1 && int.TryParse(visibilityGroup.Values[0].Substring(0, 2), out visibility))
                {
                    // Low visibility (0–9 or 90–93) needs at least one of the listed phenomenon
                    // codes in the window; otherwise an error is added.
                    if ((visibility >= 0) && (visibility <= 9) || (visibility >= 90) && (visibility <= 93))
                    {
                        if (!phenomenons.Contains(22) &&
                            !phenomenons.Contains(23) &&
                            !phenomenons.Contains(25) &&
                            !phenomenons.Contains(26) &&
                            !phenomenons.Contains(31) &&
                            !phenomenons.Contains(33) &&
                            !phenomenons.Contains(40) &&
                            !phenomenons.Contains(42) &&
                            !phenomenons.Contains(44) &&
                            !phenomenons.Contains(62) &&
                            !phenomenons.Contains(63) &&
                            !phenomenons.Contains(64) &&
                            !phenomenons.Contains(65) &&
                            !phenomenons.Contains(70) &&
                            !phenomenons.Contains(71) &&
                            !phenomenons.Contains(72) &&
                            !phenomenons.Contains(73))
                        {
                            AddError(visibilityGroup.LineId, block.Header.ToOriginalString(), "Якщо в строк спостережень  значення видимості  закодовано цифрою від 0 до 9 (інструментальні спостереження) або цифрами від 90 до 93 (візуальні спостереження), то в строк спостереження повинно бути відмічено хоча б одне з атмосферних явищ: туман, туман просвічуваний, туман льодяний, туман льодяний просвічуваний, пилова буря, хуртовина низова, хуртовина загальна, імла, снігова імла, мряка, дощ, дощ зливовий, град, сніг, сніг зливовий, сніг мокрий, сніг зливовий мокрий.");
                        }
                    }
                    // Moderate visibility (10–59 or 94–96) needs one of a wider set that also
                    // includes 21, 28 and 50–54. Code 89 falls into none of the three ranges, so
                    // it is never checked.
                    if ((visibility >= 10) && (visibility <= 59) || (visibility >= 94) && (visibility <= 96))
                    {
                        if (!phenomenons.Contains(21) &&
                            !phenomenons.Contains(28) &&
                            !phenomenons.Contains(31) &&
                            !phenomenons.Contains(33) &&
                            !phenomenons.Contains(40) &&
                            !phenomenons.Contains(42) &&
                            !phenomenons.Contains(44) &&
                            !phenomenons.Contains(50) &&
                            !phenomenons.Contains(51) &&
                            !phenomenons.Contains(52) &&
                            !phenomenons.Contains(53) &&
                            !phenomenons.Contains(54) &&
                            !phenomenons.Contains(62) &&
                            !phenomenons.Contains(63) &&
                            !phenomenons.Contains(64) &&
                            !phenomenons.Contains(65) &&
                            !phenomenons.Contains(70) &&
                            !phenomenons.Contains(71) &&
                            !phenomenons.Contains(72) &&
                            !phenomenons.Contains(73))
                        {
                            AddError(visibilityGroup.LineId, block.Header.ToOriginalString(), "Якщо значення видимості закодировано цифрами від 10  до 59 (при інструментальних спостереженнях)  або цифрами від 94 до 96 (візуальні спостереження  без признака Ю, то в строк спостережень повинно бути відмічено хоча б одне з атмосферних явищ: серпанок, пилова буря, хуртовина низова, хуртовина загальна, імла, голки льодяні, льодяний дощ, крупа льодяна, крупа снігова, зерна снігові, снігова імла, мряка, дощ, дощ зливовий, град, сніг, сніг зливовий, сніг мокрий, сніг зливовий мокрий, туман в околицях станції.");
                        }
                    }
                    // Good visibility (60–88 or 97–99, including the Ю-suffixed values) must not
                    // have any of the six listed codes present in the window.
                    if ((visibility >= 97 && visibility <= 99) || (visibility >= 60 && visibility <= 88) || visibilityValue == "97Ю" || visibilityValue == "98Ю" || visibilityValue == "99Ю")
                    {
                        if (phenomenons.Contains(22) ||
                            phenomenons.Contains(23) ||
                            phenomenons.Contains(25) ||
                            phenomenons.Contains(26) ||
                            phenomenons.Contains(33) ||
                            phenomenons.Contains(44))
                        {
                            AddError(visibilityGroup.LineId, block.Header.ToOriginalString(), "Якщо значення видимості закодовано цифрами  від 60 до 88(при інструментальних спостереженнях), або  від 97 до 99, або від 97Ю до 99Ю (при візуальних спостереженнях ), то в срок спостережень не повинно бути жодного з атмосферних явищ: туману, пилової бурі, хуртовини загальної.");
                        }
                    }
                }
            }
            // Returns the errors field inherited from PerforationRule rather than a list built
            // here.
            return errors;
        }

        /// <summary>
        /// Reads weatherGroup's subgroups as records of four: the phenomenon code, a field that is
        /// not read, the start time as HHMM and the end time as HHMM. Returns the codes of records
        /// that overlap the 20 minutes ending at the term.
        /// </summary>
        private List<int> GetPhenomenonsForLast20Minutes(Group weatherGroup, int hours)
        {
            var result = new List<int>();
            // A weather group with a single subgroup carries no phenomenon records, so an empty
            // list is returned.
            if (weatherGroup.Groups.Count == 1) return result;
            var groups = weatherGroup.Groups;
            // Term 0 stands for midnight at the end of the day and becomes 23:59:59, giving the
            // window 23:39:59–23:59:59. Other terms are whole hours.
            var measurementTime = hours == 0 ? System.TimeSpan.FromHours(24) - System.TimeSpan.FromSeconds(1) : System.TimeSpan.FromHours(hours);
            var startOfPeriod = measurementTime - System.TimeSpan.FromMinutes(20);
            // Integer division ignores a trailing incomplete record; for example, 9 subgroups give
            // two records.
            for (var i = 0; i < groups.Count / 4; i++)
            {
                // int.Parse throws on a non-numeric code, and Substring throws on a time shorter
                // than four characters; either exception ends the whole Validate call.
                var phenomenonCode = int.Parse(groups[i * 4].Value);
                // A time such as 1130 is split into 11 hours and 30 minutes.
                var phenomenonStart = System.TimeSpan.FromHours(int.Parse(groups[i * 4 + 2].Value.Substring(0, 2)))
                    + System.TimeSpan.FromMinutes(int.Parse(groups[i * 4 + 2].Value.Substring(2, 2)));
                var phenomenonEnd = System.TimeSpan.FromHours(int.Parse(groups[i * 4 + 3].Value.Substring(0, 2)))
                    + System.TimeSpan.FromMinutes(int.Parse(groups[i * 4 + 3].Value.Substring(2, 2)));
                // An end of 0000 is read as end of day (23:59:59), so a phenomenon ending at
                // midnight still overlaps a late window.
                if (phenomenonEnd.Ticks == 0) { phenomenonEnd = System.TimeSpan.FromHours(24) - System.TimeSpan.FromSeconds(1); }
                // A phenomenon counts when its start falls in [term − 20 min, term), its end falls
                // in (term − 20 min, term], or it starts before the window and ends after it.
                // Example: term 12 gives the window 11:40–12:00, so 1130–1150 and 1100–1300 count.
                if ((phenomenonStart >= startOfPeriod && phenomenonStart < measurementTime)
                    || (phenomenonEnd > startOfPeriod && phenomenonEnd <= measurementTime)
                    || (phenomenonStart < startOfPeriod && phenomenonEnd > measurementTime))
                {
                    // A code is added once per matching record, so the list can hold duplicates;
                    // Validate only tests membership with Contains.
                    result.Add(phenomenonCode);
                }
            }
            return result;
        }
    }
}
