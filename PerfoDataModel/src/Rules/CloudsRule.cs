/*
 * Cross-checks the cloud fields of each term block whose first group has Number 1, adding one
 * error per broken condition through AddError. Validate reads No and Nh from value positions 1 and
 * 2, the five cloud codes from positions 3 to 7 and the height string from position 8. It compares
 * them with the station height from the perforation header. The conditions are tested
 * independently, so one block can yield several errors. Each error is tagged with the group's line
 * and the block header's original text. The nested combination list is consulted only when No and
 * Nh are both 10.
 */
using System.Collections.Generic;
using System.Linq;
using PerfoDataModel.Groups;

namespace PerfoDataModel.Rules
{
    class CloudsRule : PerforationRule
    {
        /// <summary>
        /// Allowed (CL1, CL2, CL3) triples for the No = Nh = 10 check. They are filled in the
        /// constructor, and nothing below modifies them.
        /// </summary>
        private List<CloudCombination> cloudCombinations;

        public CloudsRule(Perforation perforation)
            : base(perforation)
        {
            // Registers sixteen triples; their order does not matter because the lookup uses Any.
            // This local list shadows the field until the final assignment.
            var cloudCombinations = new List<CloudCombination>();
            cloudCombinations.Add(new CloudCombination(1, 2, 0));
            cloudCombinations.Add(new CloudCombination(2, 0, 3));
            cloudCombinations.Add(new CloudCombination(4, 0, 0));
            cloudCombinations.Add(new CloudCombination(0, 1, 0));
            cloudCombinations.Add(new CloudCombination(0, 2, 0));
            cloudCombinations.Add(new CloudCombination(0, 4, 0));
            cloudCombinations.Add(new CloudCombination(0, 0, 6));
            cloudCombinations.Add(new CloudCombination(0, 0, 2));
            cloudCombinations.Add(new CloudCombination(1, 0, 0));
            cloudCombinations.Add(new CloudCombination(2, 0, 0));
            cloudCombinations.Add(new CloudCombination(2, 2, 0));
            cloudCombinations.Add(new CloudCombination(4, 2, 0));
            cloudCombinations.Add(new CloudCombination(4, 0, 3));
            cloudCombinations.Add(new CloudCombination(0, 2, 3));
            cloudCombinations.Add(new CloudCombination(0, 1, 3));
            cloudCombinations.Add(new CloudCombination(2, 2, 3));
            this.cloudCombinations = cloudCombinations;
        }

        /// <summary>
        /// Assumes the first group holds at least nine values. Positions 3 to 8 are read before any
        /// count check, so a shorter list would throw.
        /// </summary>
        public override List<PerfoError> Validate()
        {
            // Blocks of other types, blocks with no groups and blocks whose first group has
            // another number are not examined.
            var blocks = perforation.Blocks.Where(x => x.Type == BlockType.Term && x.Groups.Count > 0 && x.Groups[0].Number == 1).ToList<Block>();
            foreach (Block block in blocks)
            {
                Group group = block.Groups[0];
                // Positions 3 to 7 must be numeric; a block whose cloud code does not parse, which
                // the per-line check of =01 reports, is skipped.
                int Ch, Cm, CL1, CL2, CL3;
                if (!int.TryParse(group.Values[3], out Ch) || !int.TryParse(group.Values[4], out Cm) || !int.TryParse(group.Values[5], out CL1)
                    || !int.TryParse(group.Values[6], out CL2) || !int.TryParse(group.Values[7], out CL3))
                    continue;
                // The height string is kept raw: the checks below compare it with "/" as text and
                // parse it only for the numeric height tests.
                string h = group.Values[8];
                short height = perforation.Header.HeightStation;
                // This counts nested groups, not values. Ten groups at a station height below 1000
                // is reported whatever the tenth group holds.
                if (group.Groups.Count == 10 && height < 1000)
                {
                    AddError(group.LineId, block.Header.ToOriginalString(), "Якщо блок =01 складається з 10 груп і в 10-ій групі закодований признак наявності хмар нижче рівня моря, то висота станції має бути більше 1000м.");
                }
                int Nh, No;
                // If either No or Nh fails to parse, every remaining check for this block is
                // skipped, including the height checks.
                if (int.TryParse(group.Values[1], out No) && int.TryParse(group.Values[2], out Nh))
                {
                    // Nh may exceed No only for No = 10 with Nh = 12. For example, No = 9 with Nh
                    // = 12 is reported, while No = 10 with Nh = 12 is not.
                    if (No < Nh && (No != 10 || Nh != 12))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не выполняется условие: No>=Nh кроме No=10 а Nh=12");
                    }
                    if (No > 13)
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не выполняется условие: No<=13");
                    }
                    // No = 13 requires Nh = 13 and every one of the five cloud codes to be 9.
                    if (No == 13 && (Nh != 13 || Ch != 9 || Cm != 9 || CL1 != 9 || CL2 != 9 || CL3 != 9))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не выполняется условие: Если No=13, то Nh тоже равно 13, а Ch=Cm=CL1=CL2=CL3=9");
                    }
                    // For Nh = 10, the low-cloud codes must sum above zero and none may be 8 or 9.
                    // For example, No = 10, Ch = Cm = 8 and CL = (1, 2, 0) passes, while CL = (0,
                    // 0, 0) fails.
                    if (Nh == 10 && (No != 10 || Ch != 8 || Cm != 8 || CL1 + CL2 + CL3 <= 0 || CL1 == 8 || CL1 == 9 || CL2 == 8 || CL2 == 9 || CL3 == 8 || CL3 == 9))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не виконуються умови: Якщо Nh=10, то No=10 та Ch=Cm=8, і v_CL1 + v_CL2 + v_CL3 >0, а також жоден з шифрів (v_CL1,v_CL2,v_CL3) не можуть дорівнюватися 8 або 9!");
                    }
                    // With No = 10 and Nh of 0 or 11, Ch + Cm must be positive, Cm must avoid 8
                    // and 9, and the low-cloud codes must sum to zero.
                    if ((No == 10 && (Nh == 0 || Nh == 11)) && (Ch + Cm <= 0 || Cm == 8 || Cm == 9 || CL1 + CL2 + CL3 != 0))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не виконуються умови: No=10 і (Nн=0 або Nн=11)-->Ch+Cm>0 і Cm не=(8 або 9) і CL1+CL2+CL3=0");
                    }
                    // When No equals Nh in 1..9 or 12, only low cloud may be coded: Ch and Cm are
                    // zero, the CL sum is positive and no CL is 8 or 9.
                    if ((No == Nh && ((Nh >= 1 && Nh <= 9) || Nh == 12)) && (Cm != 0 || Ch != 0 || CL1 + CL2 + CL3 <= 0 || CL1 == 8 || CL1 == 9 || CL2 == 8 || CL2 == 9 || CL3 == 8 || CL3 == 9))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не виконуються умови: No=Nн і ((Nн не <1 і не >9) або Nн=12)  -->  Ch=Cm=0 і    CL1+CL2+CL3>0 и  CL1 не=(8 або 9)  і  CL2 не=(8 або 9)  и    CL3 не=(8 або 9).");
                    }
                    // For No = 10 with Nh in 1..9 or 12, both an upper/middle code and a low code
                    // are needed, and Cm and every CL must avoid 8 and 9. Ch is not tested against
                    // 8 or 9 here.
                    if ((No == 10 && ((Nh >= 1 && Nh <= 9) || Nh == 12)) && (Ch + Cm <= 0 || Cm == 8 || Cm == 9 || CL1 + CL2 + CL3 <= 0 || CL1 == 8 || CL1 == 9 || CL2 == 8 || CL2 == 9 || CL3 == 8 || CL3 == 9))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не виконуються умови: No=10 і ((Nн не<1 і не>9) або Nн=12)  -->  Ch+Cm>0  і  Cm не=(8 або 9) і CL1+CL2+CL3>0  і  CL1 не=(8 або9) и CL2 не=(8 або 9) и CL3 не=(8 або 9)");
                    }
                    // For No in 1..9 or 12 with Nh of 0 or 11, Ch and Cm must avoid 8 and 9, at
                    // least one of them must be positive, and the low-cloud codes must sum to
                    // zero.
                    if ((((No >= 1 && No <= 9) || No == 12) && (Nh == 0 || Nh == 11)) && (Ch + Cm <= 0 || Ch == 8 || Ch == 9 || Cm == 8 || Cm == 9 || CL1 + CL2 + CL3 != 0))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не виконуються умови: (1<No<10  або No=12) і (Nн=0 або Nн=11)  -->   Ch не=(8 або 9)  і  Cm не=(8 або 9)  і  Ch+Cm>0  і  CL1=CL2=CL3=0");
                    }
                    // Applies only when No > Nh with both in 1..9 or 12; equal values are covered
                    // by the No = Nh check above.
                    if ((((No >= 1 && No <= 9) || No == 12) && ((Nh >= 1 && Nh <= 9) || Nh == 12)) && (No > Nh && (Ch + Cm <= 0 || CL1 + CL2 + CL3 <= 0 || Ch == 8 || Ch == 9 || Cm == 8 || Cm == 9 || CL1 == 8 || CL1 == 9 || CL2 == 8 || CL2 == 9 || CL3 == 8 || CL3 == 9)))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не виконуються умови: ((No не<1 і No не>9) або No=12)  і  ((Nн не<1 і Nн не>9) або ( Nн=12) і     No>Nн  -->  Ch+Cm>0  і CL1+CL2+CL3>0  і Ch не=(8 або 9)  і Cm не=(8 або 9)  і  CL1 не=(8 або 9)  і  CL2 не=(8 або 9)  і CL3 не=(8 або 9)");
                    }
                    if ((No == 12 && (Nh == 10 || Nh == 11 || Nh == 13)))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не выполняется условие: Если No=12, то Nh не должен быть равен 10, 11 или 13");
                    }
                    // No = 11 allows only Nh of 0 or 11, with all five cloud codes zero.
                    if (No == 11 && ((Nh != 0 && Nh != 11) || Ch != 0 || Cm != 0 || CL1 != 0 || CL2 != 0 || CL3 != 0))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не виконується умова: Якщо v_No == 11, тоді Nh=0 або Nh=11 та Ch=Cm=CL1=CL2=CL3=0");
                    }
                    // Besides the zero codes, No = 0 requires the height string to be exactly "/".
                    if (No == 0 && (Nh != 0 || Ch != 0 || Cm != 0 || CL1 != 0 || CL2 != 0 || CL3 != 0 || h != "/"))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не выполняется условие: Если No=0, то Nh=Ch=Cm=CL1=CL2=CL3=0 и H=/");
                    }
                    if ((Nh == 0 || Nh == 13) && h != "/")
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не виконується умова: Якщо Nh = 0 або Nh = 13, то H=/");
                    }
                    // All five cloud codes at zero force H to "/" whatever No and Nh are, as long
                    // as both parsed.
                    if (Ch == 0 && Cm == 0 && CL1 == 0 && CL2 == 0 && CL3 == 0 && h != "/")
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не виконується умова: Якщо Ch=Cm=CL1=CL2=CL3=0, то H=/");
                    }
                    // Empty, "-" and "/" heights skip the numeric height checks.
                    if (group.Values[8].Length > 0 && group.Values[8] != "-" && group.Values[8] != "/")
                    {
                        // A "Ю" after at least one character marks a suffixed height, and only the
                        // digits before it are parsed. So "40Ю" yields 40 and is reported at a
                        // station height of 1000 or less. A leading "Ю" falls to the plain branch,
                        // where parsing fails and nothing is reported.
                        if (group.Values[8].IndexOf("Ю") > 0)
                        {
                            int nH;
                            if (int.TryParse(group.Values[8].Substring(0, group.Values[8].IndexOf("Ю")), out nH) && height <= 1000 && nH <= 50)
                            {
                                AddError(group.LineId, block.Header.ToOriginalString(), "Не виконується умова: На рівнинних станціях(Нст менша 1км)  висота НМХ не може бути менша 50м");
                            }
                        }
                        else
                        {
                            int nH;
                            // A plain height such as "35" at a station height of 800 fails both
                            // tests below: it is at most 50, and it is not a multiple of 10.
                            if (int.TryParse(group.Values[8], out nH))
                            {
                                if (height <= 1000 && nH <= 50)
                                {
                                    AddError(group.LineId, block.Header.ToOriginalString(), "Не виконується умова: На рівнинних станціях(Нст менша 1км)  висота НМХ не може бути менша 50м");
                                }
                                // The multiple-of-ten rule applies only to plain heights and
                                // ignores station height; suffixed heights never reach it.
                                if (nH <= 50 && nH % 10 != 0)
                                {
                                    AddError(group.LineId, block.Header.ToOriginalString(), "Не виконується умова: Якщо висота нижньої межі хмар визначена інструментально, і її значення менше 50м, то значення висоти кратне 10.");
                                }
                            }
                        }
                    }
                    // No = Nh = 10 also meets the Nh = 10 check above, so one block can be
                    // reported twice. Here the triple must match a listed combination exactly: (2,
                    // 0, 3) passes and (3, 0, 2) does not.
                    if ((Nh == 10 && No == 10) && (Ch != 8 || Cm != 8 || !cloudCombinations.Any(x => x.CL1 == CL1 && x.CL2 == CL2 && x.CL3 == CL3)))
                    {
                        AddError(group.LineId, block.Header.ToOriginalString(), "Не выполняется условие: Если Nh=No=10, то Ch=Cm=8 и CL1, CL2 и CL3 должны соответствоваять одной из специальных комбинаций");
                    }
                }
            }
            // Returns the errors collection filled by the AddError calls above.
            return errors;
        }

        /// <summary>
        /// Holder for one allowed triple; the lookup compares the three properties, not object
        /// identity.
        /// </summary>
        private class CloudCombination
        {
            public CloudCombination(int cl1, int cl2, int cl3)
            {
                CL1 = cl1;
                CL2 = cl2;
                CL3 = cl3;
            }
            public int CL1 { get; set; }
            public int CL2 { get; set; }
            public int CL3 { get; set; }
        }
    }
}
