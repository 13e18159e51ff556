/*
 * Checks the temperature fields in the fifth group of term blocks, both within each block and
 * against the previous such block. Validate keeps blocks of type Term that have more than five
 * groups and whose fifth group is numbered 5. For each one it parses six fields, runs pairwise
 * range checks, and applies the rules tied to the Ю sign on Tu. Each failure goes through AddError
 * with the group's line and the block header text, and the errors list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PerfoDataModel.Groups;

namespace PerfoDataModel.Rules
{
    class Block05Rules : PerforationRule
    {
        public Block05Rules(Perforation perforation) : base(perforation){
        }

        public override List<PerfoError> Validate()
        {
            // The Count > 5 test guarantees that index 4 exists. The order of perforation.Blocks
            // is kept, and the cross-block checks depend on that order.
            List<Block> listBlocksOnTheFifthCode = perforation.Blocks.Where(x => x.Type == BlockType.Term && x.Groups.Count > 5 && x.Groups[4].Number == 5).ToList();

            // These hold values from the previously listed block. They are null before the first
            // block, so that block skips every cross-block check.
            double? Tprev = null;
            double? Tmcprev = null;
            double? Txcprev = null;

            foreach(Block blockline in listBlocksOnTheFifthCode){
                Group Group4 = blockline.Groups[4];

                double? T = null;
                double? Tu = null;
                double? Tm = null;
                double? Tx = null;
                double? Tmc = null;
                double? Txc = null;

                // The test reads the text of the second entry of the group's Groups, because the
                // sign is stripped before Tu is parsed.
                bool tuHasYu = Group4.Groups[1].Value.Contains("Ю");

                int _T, _Tu, _Tm, _Tx, _Tmc, _Txc;
                // Fields hold integer tenths, so "-123" gives -12.3. Field order is T, Tu, Tmc,
                // Tm, Tx, Txc. Tu is read without its Ю sign. A field that fails to parse stays
                // null and skips every check that uses it.
                if (Int32.TryParse(Group4.Values[0], out _T))  T = _T/10d;
                if (Int32.TryParse(Group4.Values[1].Replace("Ю", ""), out _Tu)) Tu = _Tu / 10d;
                if (Int32.TryParse(Group4.Values[3], out _Tm)) Tm = _Tm / 10d;
                if (Int32.TryParse(Group4.Values[4], out _Tx)) Tx = _Tx / 10d;
                if (Int32.TryParse(Group4.Values[2], out _Tmc)) Tmc = _Tmc / 10d;
                if (Int32.TryParse(Group4.Values[5], out _Txc)) Txc = _Txc / 10d;

                //-------------------------------------------
                if (T != null && Tm != null)
                    if (T - Tm < -0.3 || T - Tm > 20) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Т-Тм   не< -0.3 і Т-Тм не>  20.0");

                // A pair check fires only if both values parsed. With T=12.3, Tx=12.5 passes;
                // Tx=11.9 gives Tx-T=-0.4, which is below -0.3 and is reported.
                if (T != null && Tx != null)
                    if (Tx - T < -0.3 || Tx - T > 20) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тх-Т  не< -0.3 і Тх-Т не>  20.0");

                if (Tm != null && Tx != null)
                    if (Tx - Tm < 0 || Tx - Tm > 20) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тх-Тм  не<  0.0 і Тх-Тм не> 20.0 ");

                // These are absolute-difference limits, so the sign does not matter: T=10.0 with
                // Tmc=10.6 or with Tmc=9.4 fails the 0.4 limit.
                if (T != null && Tmc != null)
                    if (Math.Abs(T.Value - Tmc.Value) > 0.4) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : |Т-Тмс| не> 0.4");

                if (T != null && Txc != null)
                    if (Math.Abs(T.Value - Txc.Value) > 0.5) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : |Т-Тxп| не> 0.5");

                if (Tm != null && Tmc != null)
                    if (Tmc - Tm < 0 || Tmc - Tm > 20) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тмс-Тм  не<  0.0 і Тмс-Тм не> 20.0 ");

                if (Txc != null && Tx != null)
                    if (Tx - Txc < 0 || Tx - Txc > 20) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тх-Txп  не<  0.0 і Тх-Тxп не> 20.0 ");

                if (Tmc != null && Txc != null)
                    if (Math.Abs(Tmc.Value - Txc.Value) > 0.8) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : |Тмс-Тхп| не> 0.8");


                // The cross-block checks compare this block's Tm and Tx with the previous block's
                // T, Tmc and Txc.
                if (Tprev != null && Tm != null)
                    if (Tprev - Tm < -0.3 || Tprev - Tm > 20) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Т(попередній строк)–Тм не< -0.3  і Т(попередній строк)–Тм не > 20.0");

                if (Tprev != null && Tx != null)
                    if (Tx - Tprev < -0.3 || Tx - Tprev > 20) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тх-Т(попередній строк)  не< -0.3 і Тх-Т(попередній строк) не>  20.0");

                if (Tm != null && Tmcprev != null)
                    if (Tmcprev - Tm < 0 || Tmcprev - Tm > 20) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тмс(попередній строк)-Тм  не<  0.0 і Тмс(попередній строк)-Тм не> 20.0 ");

                if (Tx != null && Txcprev != null)
                    if (Tx - Txcprev < 0 || Tx - Txcprev > 20) AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тх-Txп(попередній строк)  не<  0.0 і Тх-Тxп(попередній строк) не> 20.0 ");

                // Without Ю, a Tu above T is an error: T=-1.0 with Tu=-0.5 fails.
                if (T != null && Tu != null && !tuHasYu && !(T >= Tu))
                    AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Т не< Тсм, при відсутності признака Ю біля Тсм");

                // The three Ю thresholds overlap, so one value can raise several errors. T=-4.0
                // with Tu=-4.3 gives Tu-T of about -0.3, which fails both the -0.1 and the -0.2
                // tolerance, while T stays above -7.7.
                if (T != null && Tu != null && tuHasYu && T <= -0.9 && !(Tu - T >= -0.1))
                    AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тсм-Т не> 0.1°С при Т не>-0.9°С і наявності признака Ю біля Тсм");

                if (T != null && Tu != null && tuHasYu && T <= -3.7 && !(Tu - T >= -0.2))
                    AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тсм-Т не> 0.2°С при Т не>-3.7°С і наявності признака Ю біля Тсм");

                if (T != null && Tu != null && tuHasYu && T <= -7.7 && !(Tu - T >= -0.3))
                    AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Тсм-Т не> 0.3°С при Т не>-7.7°С і наявності признака Ю біля Тсм");

                // Ю is accepted only when T is at most 5.9 and Tu is at most 0.
                if (T != null && Tu != null && tuHasYu && (!(T <= 5.9) || !(Tu <= 0)))
                    AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : «Ю» біля Тсм --> Т <= 5.9 °С  і Тсм <= 0.0 °С ");

                // This is the converse rule: with no Ю, a T of -10.0 or lower or a Tu of -12.8 or
                // lower is reported.
                if (T != null && Tu != null && !tuHasYu && (T <= -10.0 || Tu <= -12.8))
                    AddError(Group4.LineId, blockline.Header.ToOriginalString(), "Помилка! Не виконується умова : Т<=-10.0 °С або Тсм<=-12.8 °С --> признак «Ю» біля Тсм");

                // These are saved even when null, so a field that failed to parse turns off the
                // matching cross-block checks for the next block.
                Tprev = T;
                Tmcprev = Tmc;
                Txcprev = Txc;
            }

            return errors;
        }
    }
}
