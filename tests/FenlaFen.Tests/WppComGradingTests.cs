using System;
using System.Collections.Generic;
using System.IO;
using DraleLio;
using Xunit;
using Wpp = PowerPoint;

namespace FenlaFen.Tests
{
    /// <summary>
    /// Grades WPS presentation rules (009 SysaTix, COM only) over a presentation model held in the WPS
    /// presentation stand-in for the answer file's path.
    /// </summary>
    public class WppComGradingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sysatix-" + Guid.NewGuid().ToString("N"));
        private readonly string path;

        public WppComGradingTests()
        {
            Directory.CreateDirectory(dir);
            path = Path.Combine(dir, "answer.pptx");
            File.WriteAllText(path, "stand-in");
        }

        public void Dispose()
        {
            Wpp.Presentations.Held.Remove(path);
            Directory.Delete(dir, true);
        }

        private static string Leaf(string findParams, string value)
        {
            return "<MarkRule FullScore=\"1\"><FindParams " + findParams + " /><OperatorParam ValueType=\"0\">0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>";
        }

        private static string Quest(string wepType, string rules)
        {
            return "<QuestItem SubjectType=\"KsOffice\"><ScorePointGroup FileName=\"answer.pptx\" ParseType=\"1\" OfficeType=\"6\">"
                + "<ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">"
                + rules + "</MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
        }

        private static Wpp.Shape TextShape(string text)
        {
            Wpp.Shape s = new Wpp.Shape { Type = Wpp.MsoShapeType.msoAutoShape, HasTextFrame = Wpp.MsoTriState.msoTrue, ZOrderPosition = 1 };
            s.TextFrame.HasText = Wpp.MsoTriState.msoTrue;
            s.TextFrame.TextRange.Text = text;
            s.TextFrame.TextRange.Font.Name = "宋体";
            s.TextEffect.Text = text;
            return s;
        }

        /// <summary>One slide (text layout, fade effect, a hyperlink) with a text box and a 2x2 table whose last cell holds <paramref name="lastCell"/>.</summary>
        private static Wpp.Presentation Model(string lastCell = "丁")
        {
            Wpp.Presentation pres = new Wpp.Presentation();
            Wpp.Slide slide = new Wpp.Slide { Layout = Wpp.PpSlideLayout.ppLayoutText };
            pres.Slides.Items.Add(slide);

            Wpp.Shape body = TextShape("春天来了");
            slide.Shapes.Items.Add(body);

            // A table frame has no text frame of its own: its cells hold the text.
            Wpp.Shape table = new Wpp.Shape { Type = Wpp.MsoShapeType.msoTable, HasTable = Wpp.MsoTriState.msoTrue };
            foreach (string[] cells in new[] { new[] { "甲", "乙" }, new[] { "丙", lastCell } })
            {
                Wpp.Row row = new Wpp.Row();
                foreach (string c in cells)
                {
                    row.Cells.Items.Add(new Wpp.Cell { Shape = TextShape(c) });
                }
                table.Table.Rows.Items.Add(row);
                table.Table.Columns.Items.Add(new Wpp.Column());
            }
            slide.Shapes.Items.Add(table);

            slide.TimeLine.MainSequence.Items.Add(new Wpp.Effect { Shape = body, DisplayName = "渐变", EffectType = Wpp.MsoAnimEffect.msoAnimEffectFade });
            slide.Hyperlinks.Items.Add(new Wpp.Hyperlink { TextToDisplay = "春天来了", SubAddress = "257,2,第二页" });
            return pres;
        }

        private const string LastCell = "PropKey=\"IsExistsText\" SlideNum=\"1\" TextFrame=\"-1\" Find=\"丁\"";

        [Fact]
        public void QuestPingGradesAWpsPresentationRuleAndReadsTheLastTableCell()
        {
            string rule = Quest("SlideFind", Leaf(LastCell, "true"));

            Wpp.Presentations.Held[path] = Model();
            QuestPing right = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);

            Wpp.Presentations.Held[path] = Model("戊");
            QuestPing wrong = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("考生答案：false", wrong.ShowErr);
        }

        public static IEnumerable<object[]> CheckKinds()
        {
            yield return new object[] { "Transition", "PropKey=\"Layout\" SlideNum=\"1\"", "2" };
            yield return new object[] { "SlideFind", "PropKey=\"Font\" SlideNum=\"1\" TextFrame=\"1\"", "宋体" };
            yield return new object[] { "SlideFind", "PropKey=\"SlidePartFontName\" SlideNum=\"1\" TextFrame=\"-1\" Find=\"丁\"", "宋体" };
            yield return new object[] { "TextEffect", "PropKey=\"TextEffectContent\" SlideNum=\"1\" ShapeNum=\"1\"", "春天来了" };
            yield return new object[] { "Body", "PropKey=\"HyperlinkContent\" SlideNum=\"1\" Find=\"春天\"", "257,2,第二页" };
            yield return new object[] { "AnimationSet", "PropKey=\"AnimEffect\" SlideNum=\"1\" TextFrame=\"1\" ShapeType=\"渐变\"", "msoAnimEffectFade" };
            yield return new object[] { "Table", "PropKey=\"Cell\" SlideNum=\"1\" TableNum=\"1\" Row=\"2\" Col=\"2\"", "丁" };
        }

        [Theory]
        [MemberData(nameof(CheckKinds))]
        public void EachWpsCheckKindReadsThePresentationModel(string wepType, string findParams, string expected)
        {
            Wpp.Presentations.Held[path] = Model();
            QuestPing ping = new QuestPing { GetTotalScore = 5, TestPath = dir, AnsCont = Quest(wepType, Leaf(findParams, expected)) };

            Assert.True(ping.Ping() == 5f, ping.ShowErr);
        }

        [Fact]
        public void APartFontOfTextTheFrameDoesNotHoldIsNotFound()
        {
            string rule = Quest("SlideFind", Leaf("PropKey=\"SlidePartFontName\" SlideNum=\"1\" TextFrame=\"1\" Find=\"秋天\"", "宋体"));

            Wpp.Presentations.Held[path] = Model();
            QuestPing ping = new QuestPing { GetTotalScore = 5, TestPath = dir, AnsCont = rule, AllGM = true };

            Assert.Equal(0f, ping.Ping(), 3);
            Assert.Contains("未找到指定的秋天", ping.ShowErr);
        }

        [Fact]
        public void APointThatThrowsFailsAloneWithFullDetails()
        {
            // A rule without a standard answer throws in GetScore before its detail is added.
            string leaf = Leaf("PropKey=\"SlideExist\" SlideNum=\"1\"", "true");
            leaf = leaf.Substring(0, leaf.IndexOf("<StdAnswer>")) + "</MarkRule>";

            Wpp.Presentations.Held[path] = Model();
            QuestPing ping = new QuestPing { GetTotalScore = 5, TestPath = dir, AnsCont = Quest("SlideFind", leaf), AllGM = true };

            Assert.Equal(0f, ping.Ping(), 3);
            Assert.Contains("评分程序发生异常", ping.ShowErr);
        }

        [Fact]
        public void ANestedOrPassesOnItsFirstPassingBranch()
        {
            string or = "<MarkRuleGroup LogicOper=\"Or\" NotLeaf=\"1\" FullScore=\"1\">"
                + Leaf(LastCell, "true") + Leaf("PropKey=\"Font\" SlideNum=\"1\" TextFrame=\"1\"", "黑体") + "</MarkRuleGroup>";
            string rule = Quest("SlideFind", Leaf("PropKey=\"SlideExist\" SlideNum=\"1\"", "true") + or);

            Wpp.Presentations.Held[path] = Model();
            QuestPing ping = new QuestPing { GetTotalScore = 5, TestPath = dir, AnsCont = rule };

            Assert.True(ping.Ping() == 5f, ping.ShowErr);
        }
    }
}
