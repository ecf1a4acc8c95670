using System;
using System.Collections.Generic;
using System.IO;
using DraleLio;
using Xunit;
using Core = Microsoft.Office.Core;
using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Tests
{
    /// <summary>
    /// Grades PowerPoint rules with ParseType="1" (COM) over a presentation model held in the PowerPoint
    /// stand-in for the answer file's path.
    /// </summary>
    public class PptComGradingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fenlafen-com-" + Guid.NewGuid().ToString("N"));
        private readonly string path;

        public PptComGradingTests()
        {
            Directory.CreateDirectory(dir);
            path = Path.Combine(dir, "answer.pptx");
            File.WriteAllText(path, "stand-in");
        }

        public void Dispose()
        {
            Ppt.Presentations.Held.Remove(path);
            Directory.Delete(dir, true);
        }

        private static string Quest(string wepType, string findParams, string value, int officeType = 3)
        {
            return "<QuestItem SubjectType=\"Ppt\"><ScorePointGroup FileName=\"answer.pptx\" ParseType=\"1\" OfficeType=\"" + officeType + "\">"
                + "<ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">"
                + "<MarkRule FullScore=\"1\"><FindParams " + findParams + " /><OperatorParam ValueType=\"0\">0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>"
                + "</MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
        }

        private static Ppt.Shape TextShape(string name, string text)
        {
            Ppt.Shape s = new Ppt.Shape { Name = name, Type = Core.MsoShapeType.msoAutoShape, HasTextFrame = Core.MsoTriState.msoTrue };
            s.TextFrame.HasText = Core.MsoTriState.msoTrue;
            s.TextFrame.TextRange.Text = text;
            s.TextFrame2.HasText = Core.MsoTriState.msoTrue;
            s.TextFrame2.TextRange.Text = text;
            s.TextEffect.Text = text;
            return s;
        }

        /// <summary>
        /// One slide (text layout, fade effect on the text) with a text box, a glowing text, a picture, a 2x2 table,
        /// a chart, a SmartArt node; a custom show and a master picture.
        /// </summary>
        private static Ppt.Presentation Model(string text = "春天来了")
        {
            Ppt.Presentation pres = new Ppt.Presentation();
            Ppt.Slide slide = new Ppt.Slide { Layout = Ppt.PpSlideLayout.ppLayoutText };
            pres.Slides.Items.Add(slide);

            Ppt.Shape body = TextShape("正文", text);
            body.ShapeStyle = Core.MsoShapeStyleIndex.msoShapeStylePreset3;
            body.TextEffect.PresetTextEffect = Core.MsoPresetTextEffect.msoTextEffect5;
            // right of centre on a 720 x 540 slide: 400 of a free width of 620
            pres.PageSetup.SlideWidth = 720;
            pres.PageSetup.SlideHeight = 540;
            body.Left = 400;
            body.Width = 100;
            slide.Shapes.Items.Add(body);

            Ppt.Shape glow = TextShape("发光", "发光字");
            glow.TextFrame2.TextRange.Font.Glow.Radius = 5;
            slide.Shapes.Items.Add(glow);

            Ppt.Shape pic = new Ppt.Shape { Name = "图片", Type = Core.MsoShapeType.msoPicture, Left = 450, Width = 100 };
            pic.PictureFormat.Brightness = 0.5f;
            slide.Shapes.Items.Add(pic);

            Ppt.Shape table = new Ppt.Shape { Name = "表格", Type = Core.MsoShapeType.msoTable, HasTable = Core.MsoTriState.msoTrue };
            foreach (string[] cells in new[] { new[] { "甲", "乙" }, new[] { "丙", "丁" } })
            {
                Ppt.Row row = new Ppt.Row();
                foreach (string c in cells)
                {
                    Ppt.Cell cell = new Ppt.Cell { Shape = TextShape("", c) };
                    row.Cells.Items.Add(cell);
                }
                table.Table.Rows.Items.Add(row);
                table.Table.Columns.Items.Add(new Ppt.Column());
            }
            slide.Shapes.Items.Add(table);

            Ppt.Shape chart = new Ppt.Shape { Name = "图表", Type = Core.MsoShapeType.msoChart, HasChart = Core.MsoTriState.msoTrue };
            chart.Chart.Series.Items.Add(new Ppt.Series { Name = "销量", MarkerSize = 7 });
            slide.Shapes.Items.Add(chart);

            Ppt.Shape smartArt = new Ppt.Shape { Name = "SmartArt", Type = Core.MsoShapeType.msoSmartArt, HasSmartArt = Core.MsoTriState.msoTrue };
            Core.SmartArtNode node = new Core.SmartArtNode();
            node.TextFrame2.HasText = Core.MsoTriState.msoTrue;
            node.TextFrame2.TextRange.Text = "助理";
            smartArt.SmartArt.Nodes.Items.Add(node);
            slide.Shapes.Items.Add(smartArt);

            // with "图片" at 450, four pictures of width 100 stand 50 apart, out of order
            foreach (float left in new[] { 0f, 300f, 150f })
                slide.Shapes.Items.Add(new Ppt.Shape { Name = "图片" + left, Type = Core.MsoShapeType.msoPicture, Left = left, Width = 100 });

            slide.TimeLine.MainSequence.Items.Add(new Ppt.Effect { Shape = body, DisplayName = "淡出", EffectType = Ppt.MsoAnimEffect.msoAnimEffectFade });

            pres.SlideShowSettings.NamedSlideShows.Items.Add(new Ppt.NamedSlideShow { Name = "我的放映" });
            pres.SlideMaster.Shapes.Items.Add(new Ppt.Shape { Name = "徽标", Type = Core.MsoShapeType.msoPicture });
            return pres;
        }

        // ---- through DraleLio.QuestPing: Microsoft PowerPoint (3) and WPS presentation (6) ------------

        [Theory]
        [InlineData(3)]
        [InlineData(6)]
        public void QuestPingGradesAComRuleOnThePresentationModel(int officeType)
        {
            string rule = Quest("SlideFind", "PropKey=\"IsExistsText\" SlideNum=\"1\" TextFrame=\"1\" TextCharactor=\"春天\"", "true", officeType);

            Ppt.Presentations.Held[path] = Model();
            QuestPing right = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);

            Ppt.Presentations.Held[path] = Model("夏天来了");
            QuestPing wrong = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("考生答案：false", wrong.ShowErr);
        }

        // ---- each COM check kind -------------------------------------------------------------------

        public static IEnumerable<object[]> CheckKinds()
        {
            yield return new object[] { "SlideFind", "PropKey=\"IsExistsText\" SlideNum=\"1\" TextFrame=\"-1\" TextCharactor=\"丁\"", "true" };
            yield return new object[] { "Body", "PropKey=\"TimeLineNotRepeatNums\"", "1" };
            yield return new object[] { "Shape", "PropKey=\"ShapeStyle\" SlideNum=\"1\" ShapeNum=\"1\"", "msoShapeStylePreset3" };
            yield return new object[] { "ShapePicExist", "PropKey=\"PicFmtBrightness\" SlideNum=\"1\" PicFrame=\"1\"", "0.5" };
            yield return new object[] { "ShapePicExist", "PropKey=\"MaxEqualDistancePicCount\" SlideNum=\"1\"", "4" };
            yield return new object[] { "Table", "PropKey=\"Cell\" SlideNum=\"1\" TableNum=\"1\" Row=\"2\" Col=\"2\"", "丁" };
            yield return new object[] { "Chart", "PropKey=\"MarkerSize\" SlideNum=\"1\" ChartNum=\"1\" SeriesIndex=\"1\"", "7" };
            yield return new object[] { "SmartArt", "PropKey=\"SmartArtNodeText\" SlideNum=\"1\" SmartArtNum=\"1\" SmartArtNodeNum=\"1\"", "助理" };
            yield return new object[] { "TextEffect", "PropKey=\"PresetTextEffect\" SlideNum=\"1\" TextCharactor=\"春天\"", "4" };
            // Glow flag of the "apply text effects" summary: False without glow, True with it.
            yield return new object[] { "TextEffect", "PropKey=\"FindWordArtStyle\" SlideNum=\"1\" TextCharactor=\"春天\" Define1=\"应用文本效果\"", "阴影：True|边框：False|棱台：True|映像：False|发光：False" };
            yield return new object[] { "TextEffect", "PropKey=\"FindWordArtStyle\" SlideNum=\"1\" TextCharactor=\"发光字\" Define1=\"应用文本效果\"", "阴影：True|边框：False|棱台：True|映像：False|发光：True" };
            yield return new object[] { "TextEffect", "PropKey=\"FindWordArtStyle\" SlideNum=\"1\" TextCharactor=\"春天\" Define1=\"文本效果：转换\"", "跟随路径:msoPathTypeNone|弯曲:msoWarpFormat1" };
            yield return new object[] { "SlideFind", "PropKey=\"ShapeCustomAttr\" SlideNum=\"1\" Define1=\"幻灯片\" Define2=\"大小和位置图形位置\" TextCharactor=\"春天\"", "图形位置：水平自定义、垂直靠上" };
            yield return new object[] { "Transition", "PropKey=\"Layout\" SlideNum=\"1\"", "2" };
            yield return new object[] { "AnimationSetting", "PropKey=\"MainSequence_DisplayName\" SlideNum=\"1\" MainSequenceIndex=\"1\"", "淡出" };
            yield return new object[] { "CustShow", "PropKey=\"IsExists\" CustShowName=\"我的放映\"", "true" };
            yield return new object[] { "SlideCustom", "WepType=\"Transition\" PropKey=\"Layout\" Define8=\"MultipleSlides\" FindNum=\"1\"", "2" };
            yield return new object[] { "SlideMasterEffect", "PropKey=\"MasterPictureExist\" ShapeNum=\"-1\"", "true" };
            yield return new object[] { "ParseAllProps", "PropKey=\"PptSlidePropValuesOfPpt\" SlideNum=\"1\" Define8=\"Shapes[]|Name\" Define7=\"1|\"", "正文" };
        }

        [Fact]
        public void DeleteUnUsedMasterCountsEachCustomLayoutOfAMaster()
        {
            // two custom layouts of one master share the layout type ppLayoutCustom; each is used by a slide
            Ppt.Presentation pres = new Ppt.Presentation();
            Ppt.Design design = new Ppt.Design { Name = "自定义" };
            pres.Designs.Items.Add(design);
            for (int i = 1; i <= 2; i++)
            {
                Ppt.CustomLayout layout = new Ppt.CustomLayout { Name = "版式" + i, Index = i };
                design.SlideMaster.CustomLayouts.Items.Add(layout);
                pres.Slides.Items.Add(new Ppt.Slide { Layout = Ppt.PpSlideLayout.ppLayoutCustom, Design = design, CustomLayout = layout });
            }
            Ppt.Presentations.Held[path] = pres;
            MSPptPing ping = new MSPptPing { TestPath = dir, GetTotalScore = 5, AnsCont = Quest("SlideMasterEffect", "PropKey=\"DeleteUnUsedMaster\"", "True"), AllGM = true };

            Assert.True(ping.Ping() == 5f, ping.ShowErr);
        }

        [Fact]
        public void APointThatThrowsFailsAloneWithFullDetails()
        {
            Ppt.Presentations.Held[path] = Model();
            // A rule without a standard answer throws in GetScore before its detail is added.
            string rule = Quest("Transition", "PropKey=\"Layout\" SlideNum=\"1\"", "2");
            rule = rule.Substring(0, rule.IndexOf("<StdAnswer>")) + rule.Substring(rule.IndexOf("</MarkRule>"));
            MSPptPing ping = new MSPptPing { TestPath = dir, GetTotalScore = 5, AnsCont = rule, AllGM = true };

            Assert.Equal(0f, ping.Ping());
            Assert.Contains("评分程序发生异常", ping.ShowErr);
        }

        [Theory]
        [MemberData(nameof(CheckKinds))]
        public void EachComCheckKindReadsThePresentationModel(string wepType, string findParams, string expected)
        {
            Ppt.Presentations.Held[path] = Model();
            MSPptPing ping = new MSPptPing { TestPath = dir, GetTotalScore = 5, AnsCont = Quest(wepType, findParams, expected), AllGM = true };

            float score = ping.Ping();

            Assert.True(score == 5f, ping.ShowErr);
        }
    }
}
