using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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
        [InlineData(12, "=01,97,11,5,0,0,0,0,0,/,", "Якщо v_No == 11, тоді Nh=0 або Nh=11")] // CloudsRule
        [InlineData(12, "=02,0,0,00,0,0,0,", "крім 06 МСЧ стан підстильної поверхні(Е) не визначають")] // Block02Rules
        [InlineData(12, "=02,/,0,00,90,5Ю,4,", "Максимальна швидкість вітру")] // Block02Rules: ff with Ю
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

        /// <summary>A report of its header and one block keeps that block's groups.</summary>
        [Fact]
        public void SingleBlockIsParsed()
        {
            var text = ":::,5012345,02,2021," + MonthBuilder.NL + "((01,99," + MonthBuilder.NL + "=20,160,140," + MonthBuilder.NL
                + "=99,ЭЭЭ" + MonthBuilder.NL;

            Assert.Equal(text, Perforation.Parse(text).ToOriginalString());
        }

        /// <summary>
        /// Term block 10/12 cut down to its first groups, one of them changed, is still checked
        /// by the rules that read only those groups, and skipped by those that need more.
        /// </summary>
        [Theory]
        [InlineData(2, "=01,97,3,5,0,0,0,0,0,/,", "No>=Nh")] // CloudsRule; Block02Rules needs =03
        [InlineData(6, "=03,10,0,0800,0830,", "Время явления выходит за границы срока")] // Block03Rules
        public void ShortTermBlockIsChecked(int groups, string group, string message)
        {
            var builder = new MonthBuilder().Set(10, 12, group);
            var blocks = builder.Blocks();
            var i = blocks.FindIndex(b => b.StartsWith("((10,12,"));
            blocks[i] = string.Join(MonthBuilder.NL, blocks[i].Split(new[] { MonthBuilder.NL }, StringSplitOptions.None).Take(groups + 1)) + MonthBuilder.NL;
            var text = builder.Join(blocks);

            var errors = Check(text);

            Assert.Contains(errors, e => e.DomainObjectId == LineOf(text, group) && e.Message.Contains(message));
        }

        /// <summary>
        /// Rules on readings that change other rules' results too: the one whose branch is tested
        /// reports (or no longer falsely reports) its error among the others.
        /// </summary>
        [Theory]
        [InlineData("=01,97,0,0,0,0,0,0,0,/,", "=05,150,-5Ю,150,150,150,150,", "Т <= 5.9 °С  і Тсм <= 0.0 °С", true)] // Block05Rules: Ю, T too high
        [InlineData("=01,05,0,0,0,0,0,0,0,/,", "=03,22,0,1100,1230,", "значення видимості  закодовано цифрою від 0 до 9", false)] // VVRule: fog over the term
        public void RuleBranchAmongOtherErrors(string visibility, string group, string message, bool reported)
        {
            var errors = Check(new MonthBuilder().Set(10, 12, visibility).Set(10, 12, group).Build());

            Assert.NotEmpty(errors);
            Assert.Equal(reported, errors.Any(e => e.Message.Contains(message)));
        }

        /// <summary>
        /// A dash in the daily groups is a notice and leaves the rest of the check running: in
        /// the maximum or minimum of =20 and =24, or in every reading of =17 and =21.
        /// </summary>
        [Theory]
        [InlineData("=20,-,140,", 1)]
        [InlineData("=24,-,50,", 0)]
        [InlineData("=17,19,-,20,-,21,-,22,-,23,-,0,-,1,-,2,-,", 8)]
        [InlineData("=21,19,-,20,-,21,-,22,-,23,-,0,-,1,-,2,-,", 8)]
        public void DashesInDailyGroupsAreNoticed(string group, int notices)
        {
            var errors = Check(new MonthBuilder().Set(10, MonthBuilder.Daily, group).Build());

            Assert.Equal(notices, errors.Count);
            Assert.All(errors, e => Assert.Contains("Зверніть увагу!", e.Message));
        }

        [Fact]
        public void TimeNeedsBothHoursAndMinutesInRange()
        {
            var text = new MonthBuilder().Build().Replace("=99,ЭЭЭ", "=60,1275,1,1300,50,1,1," + MonthBuilder.NL + "=99,ЭЭЭ");

            Assert.Equal("\"((28,99,\". Блок 60. Неправильная группа tнtнtнtн.", Assert.Single(Check(text)).Message);
        }

        [Fact]
        public void GroupWithoutCommaIsReported()
        {
            var text = new MonthBuilder().Build();
            var at = text.IndexOf("=06,", text.IndexOf("((05,03,"));
            text = text.Substring(0, at) + "=06" + text.Substring(text.IndexOf(MonthBuilder.NL, at));

            var error = Assert.Single(Check(text));

            Assert.Equal("\"((05,03,\". Неправильное окончание блока =6", error.Message);
            Assert.Equal(LineOf(text, "=06"), error.DomainObjectId);
        }

        [Fact]
        public void LongValueWithoutCommaIsCutAndReadBack()
        {
            var text = new MonthBuilder().Build().Replace("=99,ЭЭЭ", "=31," + new string('1', 70) + "," + MonthBuilder.NL + "=99,ЭЭЭ");

            var file = Task.Run(() => Perforation.Parse(text).ToFileFormat());

            Assert.True(file.Wait(10000), "ToFileFormat did not finish");
            Assert.Equal(text, Perforation.Parse(file.Result).ToOriginalString());
        }
    }
}
