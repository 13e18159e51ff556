using System.Collections.Generic;
using System.Linq;

namespace PerfoDataModel.Rules
{
    /// <summary>
    /// Present weather ww (the third value of =02) against the phenomena that =03 (index 2)
    /// marks at the term. A ww from 30 to 89 names the same weather as the past weather W equal
    /// to its tens digit (WMO tables 4677 and 4561), so =03 must hold at the term at least one of
    /// the phenomena that Block02Rules requires for that W. ww below 30 and from 90 is not checked.
    /// </summary>
    class Block02WWRules : PerforationRule
    {
        /// <summary>
        /// The phenomena Block02Rules requires for W = 3 to 8, by W.
        /// </summary>
        static readonly Dictionary<int, int[]> RequiredByW = new Dictionary<int, int[]>
        {
            { 3, new[] { 32, 33, 41, 42, 43, 44 } },
            { 4, new[] { 22, 23, 24, 25, 26, 27, 31, 40 } },
            { 5, new[] { 62 } },
            { 6, new[] { 63 } },
            { 7, new[] { 51, 54, 70, 72 } },
            { 8, new[] { 52, 53, 64, 65, 71, 73 } },
        };

        public Block02WWRules(Perforation perforation) : base(perforation)
        {
        }

        public override List<PerfoError> Validate()
        {
            var blocks = perforation.Blocks.Where(x => x.Type == BlockType.Term && x.Groups.Count > 2
                && x.Groups[1].Number == 2 && x.Groups[2].Number == 3).ToList();

            foreach (var block in blocks)
            {
                var weatherGroup = block.Groups[1];
                int ww;
                if (weatherGroup.Values.Count < 3 || !int.TryParse(weatherGroup.Values[2], out ww) || ww < 30 || ww > 89)
                    continue;

                int[] required = RequiredByW[ww / 10];
                var atTerm = Block02Rules.GetPhenomenons(block.Groups[2], (int)block.Header.Term).Where(x => x.IsTerm);
                if (atTerm.Any(x => required.Contains(x.Code)))
                    continue;

                AddError(weatherGroup.LineId, block.Header.ToOriginalString(), string.Format(required.Length == 1
                        ? "Если ww={0}0-{0}9 то в блоке =03 в срок должно быть явление {1}"
                        : "Если ww={0}0-{0}9 то в блоке =03 в срок должно быть хотя бы одно из явлений {1}",
                    ww / 10, string.Join(",", required)));
            }

            return errors;
        }
    }
}
