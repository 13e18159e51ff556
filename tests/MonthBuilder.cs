using System;
using System.Collections.Generic;
using System.Linq;

namespace PerfoCheck.Tests
{
    /// <summary>
    /// Generates a whole valid report for February 2021 of station 5012345 (Киев: Latitude 50.1,
    /// barometer 168 m, height 166 m): day 0 term 18, then per day its eight term blocks in the
    /// order 21, 00, 03, …, 18 and its two daily blocks "((DD,99," (=17..=20, =21..=24); the last
    /// is followed by =31 (long enough for ToFileFormat to wrap) and =99. One line per header and
    /// group, so a line's number is its line id. Every term reads the same calm, clear weather
    /// that all rules accept: T 15.0, wet bulb 12.0, e 11.6, U 68, Td 9.2, P 1000.0, Po 1020.0.
    /// </summary>
    internal class MonthBuilder
    {
        /// <summary>The "term" under which Set addresses the daily groups =17..=24.</summary>
        public const int Daily = -1;
        public const int Days = 28;
        public static readonly string NL = Environment.NewLine;
        public static readonly int[] Terms = { 21, 0, 3, 6, 9, 12, 15, 18 };

        public string Header = ":::,5012345,02,2021,";
        private readonly Dictionary<string, string> overrides = new Dictionary<string, string>();

        /// <summary>Replaces the group with group's number in the block of day and term.</summary>
        public MonthBuilder Set(int day, int term, string group)
        {
            overrides[day + "," + term + group.Substring(0, 4)] = group;
            return this;
        }

        /// <summary>The report text.</summary>
        public string Build()
        {
            return Join(Blocks());
        }

        public string Join(IEnumerable<string> blocks)
        {
            return Header + NL + string.Concat(blocks);
        }

        /// <summary>Each block's lines, every line ended by NL.</summary>
        public List<string> Blocks()
        {
            var blocks = new List<string> { Block(0, 18) };
            for (var day = 1; day <= Days; day++)
            {
                blocks.AddRange(Terms.Select(term => Block(day, term)));
                blocks.Add(Block(day, Daily, Readings(17, 19, "150"), Readings(18, 3, "150"), Readings(19, 11, "150"), "=20,160,140,"));
                blocks.Add(Block(day, Daily, Readings(21, 19, "68"), Readings(22, 3, "68"), Readings(23, 11, "68"), "=24,90,50,"));
            }
            blocks[blocks.Count - 1] += Lines(Days, Daily, "=31," + string.Concat(Enumerable.Repeat("10,", Days)), "=99,ЭЭЭ");
            return blocks;
        }

        private string Block(int day, int term, params string[] groups)
        {
            if (groups.Length == 0)
                groups = new[]
                {
                    "=01,97,0,0,0,0,0,0,0,/,", term == 6 ? "=02,1,0,00,0,0,0," : "=02,/,0,00,0,0,0,", "=03,00,",
                    "=04,0,150,150,150,150,150,", "=05,150,120,150,150,150,150,", "=06,116,68,54,92,1,",
                    "=07,10000,10200,0,0,", "=08,150,150,150,150,", "=09,150,150,150,150,150,150,",
                    "=10,150,150,150,150,150,"
                };
            return string.Format("(({0:d2},{1:d2},", day, term == Daily ? 99 : term) + NL + Lines(day, term, groups);
        }

        private string Lines(int day, int term, params string[] groups)
        {
            return string.Concat(groups.Select(g =>
            {
                string text;
                return (overrides.TryGetValue(day + "," + term + g.Substring(0, 4), out text) ? text : g) + NL;
            }));
        }

        /// <summary>Eight hour/reading pairs from the first hour on, wrapping from 23 to 0.</summary>
        private static string Readings(int number, int firstHour, string reading)
        {
            return string.Format("={0},", number)
                + string.Concat(Enumerable.Range(firstHour, 8).Select(h => (h % 24) + "," + reading + ","));
        }
    }
}
