using System;
using System.IO;
using DraleLio;
using Xunit;
using Et = Excel;

namespace GalleRio.Tests
{
    /// <summary>
    /// Grades a WPS spreadsheet (SubjectType KsOffice) through QuestPing: 008's KSEtPing opens the answer in
    /// the WPS stand-in, which gives the workbook model held here for its path.
    /// </summary>
    public class WpsSpreadsheetGradingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lorrelio-" + Guid.NewGuid().ToString("N"));

        public WpsSpreadsheetGradingTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Et.Workbooks.Held.Remove(Path.Combine(dir, "answer.xlsx"));
            Directory.Delete(dir, true);
        }

        private static string Rule(string findParams, string value)
        {
            return "<MarkRule FullScore=\"1\"><FindParams SheetName=\"销售\" FndChartIndex=\"1\" Find_SeriesIndex=\"1\" " + findParams + " />"
                + "<OperatorParam ValueType=\"0\">0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>";
        }

        /// <summary>
        /// A chart point worth 1: the series' name, and (a nested Or) its second value or its second
        /// category. The first alternative that passes settles the Or.
        /// </summary>
        private static string Quest(string seriesName)
        {
            return "<QuestItem SubjectType=\"KsOffice\"><ScorePointGroup FileName=\"answer.xlsx\" OfficeType=\"5\">"
                + "<ScorePoint WepName=\"图表\" WepType=\"Chart\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">"
                + Rule("PropKey=\"SeriesName\"", seriesName)
                + "<MarkRuleGroup LogicOper=\"Or\" NotLeaf=\"1\" FullScore=\"1\">"
                + Rule("PropKey=\"SeriesValue\" Find_SeriesXValueIndex=\"2\"", "20")
                + Rule("PropKey=\"SeriesXValue\" Find_SeriesXValueIndex=\"2\"", "三月")
                + "</MarkRuleGroup></MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
        }

        [Fact]
        public void QuestPingGradesAWpsSpreadsheetChart()
        {
            string path = Path.Combine(dir, "answer.xlsx");
            File.WriteAllText(path, "held by the WPS stand-in");
            Et.Worksheet sheet = new Et.Worksheet { Name = "销售" };
            Et.ChartObject chart = new Et.ChartObject();
            chart.Chart.SeriesHeld.Items.Add(new Et.Series { Name = "销量", Values = new object[] { 10.0, 20.0 }, XValues = new object[] { "一月", "二月" } });
            sheet.ChartObjectsHeld.Items.Add(chart);
            Et.Workbook book = new Et.Workbook();
            book.Worksheets.Items.Add(sheet);
            Et.Workbooks.Held[path] = book;

            QuestPing right = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = Quest("销量") };
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);

            QuestPing wrong = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = Quest("销售额") };
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("考生答案：销量", wrong.ShowErr);

            // A rule without a standard answer throws in GetScore before its detail is added.
            string noStd = Rule("PropKey=\"SeriesName\"", "销量");
            noStd = noStd.Substring(0, noStd.IndexOf("<StdAnswer>")) + "</MarkRule>";
            string single = "<QuestItem SubjectType=\"KsOffice\"><ScorePointGroup FileName=\"answer.xlsx\" OfficeType=\"5\"><ScorePoint WepName=\"图表\" WepType=\"Chart\">"
                + "<MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">" + noStd + "</MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
            QuestPing throwing = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = single, AllGM = true };
            Assert.Equal(0f, throwing.Ping(), 3);
            Assert.Contains("评分程序发生异常", throwing.ShowErr);
        }
    }
}
