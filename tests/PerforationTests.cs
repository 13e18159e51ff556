using System;
using System.Collections.Generic;
using System.Linq;
using PerfoDataModel;
using Xunit;

namespace PerfoCheck.Tests
{
    /// <summary>
    /// Perforation.Parse and CheckSyntax as MainForm calls them, on a month that MonthBuilder
    /// generates; each error test changes that month in one place.
    /// </summary>
    public class PerforationTests
    {
        private static List<PerfoError> Check(string text)
        {
            return Perforation.Parse(text).CheckSyntax();
        }

        /// <summary>The line id of the last line equal to line: its 1-based number in the report.</summary>
        private static int LineOf(string text, string line)
        {
            return Array.LastIndexOf(text.Split(new[] { MonthBuilder.NL }, StringSplitOptions.None), line) + 1;
        }

        private static string Messages(List<PerfoError> errors)
        {
            return string.Join(Environment.NewLine, errors.Select(e => e.DomainObjectId + ": " + e.Message));
        }

        [Fact]
        public void ValidMonthPassesAndKeepsItsLines()
        {
            var text = new MonthBuilder().Build();
            var perforation = Perforation.Parse(text);

            var errors = perforation.CheckSyntax();

            Assert.True(errors.Count == 0, Messages(errors));
            Assert.Equal("Киев", perforation.Header.StationName);
            Assert.Equal(text, perforation.ToOriginalString());
            var file = perforation.ToFileFormat();
            Assert.NotEqual(text, file); // =31 is wrapped
            Assert.Equal(text, Perforation.Parse(file).ToOriginalString());
        }

        /// <summary>
        /// MainForm stops at a header without a station name; a month the calendar lacks must
        /// still give its error and not an exception from the rules.
        /// </summary>
        [Fact]
        public void BadHeaderIsReportedOnLineOne()
        {
            var unknown = Perforation.Parse(new MonthBuilder { Header = ":::,5099999,02,2021," }.Build());
            Assert.True(string.IsNullOrEmpty(unknown.Header.StationName));
            Assert.Equal(1, Assert.Single(unknown.CheckSyntax()).DomainObjectId);

            var errors = Check(new MonthBuilder { Header = ":::,5012345,13,2021," }.Build());
            Assert.Contains(errors, e => e.DomainObjectId == 1 && e.Message == "Неправильный номер месяца.");
        }

        [Theory]
        [InlineData("=06,116,68,54,92,", "Неправильное кол-во групп в блоке =06. (мин=5, макс=5)")]
        [InlineData("=06,116,3,54,92,1,", "Неправильная группа U.")]
        public void BadGroupIsReportedAndStopsTheRules(string group, string message)
        {
            var text = new MonthBuilder().Set(5, 3, group).Build();
            var perforation = Perforation.Parse(text);

            var errors = perforation.CheckSyntax();

            var error = Assert.Single(errors);
            Assert.Equal("\"((05,03,\". Блок 6. " + message, error.Message);
            Assert.Equal(LineOf(text, group), error.DomainObjectId);
            Assert.Equal(error.Message, Assert.Single(perforation.CheckMissingInformation()).Message);
        }

        [Theory]
        [InlineData("missing", null, "Ненайден блок \"((05,03\".")]
        [InlineData("duplicate", "((05,03,", "Дубликат блока \"((05,03\".")]
        [InlineData("swapped", "((05,06,", "Неправильный порядок блоков. Ожидается \"((05,03\". Найден \"((05,06,\".")]
        public void AllTermsRuleReportsMissingDuplicateAndMisplacedBlocks(string change, string line, string message)
        {
            var builder = new MonthBuilder();
            var blocks = builder.Blocks();
            var i = blocks.FindIndex(b => b.StartsWith("((05,03,"));
            if (change == "missing")
                blocks.RemoveAt(i);
            else if (change == "duplicate")
                blocks.Insert(i, blocks[i]);
            else
                blocks.Reverse(i, 2);
            var text = builder.Join(blocks);

            var error = Assert.Single(Check(text));

            Assert.Equal(message, error.Message);
            Assert.Equal(line == null ? 1 : LineOf(text, line), error.DomainObjectId);
        }

        /// <summary>
        /// Each cross-value rule on one crafted violation in day 10 (term 12 or the daily blocks):
        /// every error the month gets belongs to that rule, and one points at the changed line
        /// (which tells Block08Rules from Block09Rules, whose messages are the same).
        /// </summary>
        [Theory]
        [InlineData(12, "=01,05,0,0,0,0,0,0,0,/,", "значення видимості  закодовано цифрою від 0 до 9")] // VVRule
        [InlineData(12, "=01,97,3,5,0,0,0,0,0,/,", "No>=Nh")] // CloudsRule
        [InlineData(12, "=02,0,0,00,0,0,0,", "крім 06 МСЧ стан підстильної поверхні(Е) не визначають")] // Block02Rules
        [InlineData(12, "=02,/,0,60,0,0,0,", "Если ww=60-69 то в блоке =03 в срок должно быть явление 63")] // Block02WWRules
        [InlineData(12, "=03,10,0,0800,0830,", "Время явления выходит за границы срока")] // Block03Rules
        [InlineData(12, "=04,0,150,150,160,160,150,", "Тп-Тпм не< -0.3")] // Block04Rules
        [InlineData(12, "=05,150,120,155,150,150,150,", "|Т-Тмс| не> 0.4")] // Block05Rules
        [InlineData(12, "=06,116,68,54,92,2,", "a=1 при Т>7")] // Block06Rules
        [InlineData(12, "=07,10000,10210,0,0,", "Pозраховане значення тиску на рівні моря")] // Block07Rules
        [InlineData(12, "=08,150,150,150,160,", "Різниці температур на суміжних глибинах")] // Block08Rules
        [InlineData(12, "=09,150,150,150,150,160,150,", "Різниці температур на суміжних глибинах")] // Block09Rules
        [InlineData(12, "=10,190,150,150,150,150,", "80 і 120 см")] // Block10Rules
        [InlineData(MonthBuilder.Daily, "=19,11,150,12,155,13,150,14,150,15,150,16,150,17,150,18,150,", "в строк 12 має співпадати")] // Block20Rules
        [InlineData(MonthBuilder.Daily, "=23,11,68,12,83,13,68,14,68,15,68,16,68,17,68,18,68,", "в строк 12 не може відрізнятися")] // Block24Rules
        public void RuleReportsItsViolation(int term, string group, string message)
        {
            var text = new MonthBuilder().Set(10, term, group).Build();

            var errors = Check(text);

            Assert.NotEmpty(errors);
            Assert.All(errors, e => Assert.Contains(message, e.Message));
            Assert.Contains(errors, e => e.DomainObjectId == LineOf(text, group));
        }
    }
}
