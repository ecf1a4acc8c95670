using System;
using System.IO;
using DraleLio;
using Microsoft.Office.Core;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace DalmeNo.Tests
{
    /// <summary>
    /// Grades ParseType="1" (COM) rules: the answer file's content is a document model held for its path in
    /// the Word stand-in, which MSWordPing opens through Word.Application.
    /// </summary>
    public class ComPathTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dalmeno-com-" + Guid.NewGuid().ToString("N"));
        private readonly string path;
        private readonly Word.Document doc = new Word.Document();

        public ComPathTests()
        {
            Directory.CreateDirectory(dir);
            path = Path.Combine(dir, "answer.docx");
            File.WriteAllText(path, "held by the Word stand-in");
            Word.Documents.Held[path] = doc;
            Build();
        }

        public void Dispose()
        {
            Word.Documents.Held.Remove(path);
            Directory.Delete(dir, true);
        }

        // ---- the document model -----------------------------------------------------------------

        private Word.Range Para(string text)
        {
            int start = doc.Paragraphs.Count == 0 ? 0 : doc.Paragraphs.Last.Range.End;
            Word.Range range = new Word.Range { Text = text + "\r", Start = start, End = start + text.Length + 1 };
            doc.Paragraphs.Items.Add(new Word.Paragraph { Range = range });
            return range;
        }

        private static Word.Range Text(string text)
        {
            Word.Range range = new Word.Range { Text = text, Start = 0, End = text.Length };
            range.Paragraphs.Items.Add(new Word.Paragraph { Range = range });
            return range;
        }

        /// <summary>
        /// A 12 pt centred title "Hello World 标题" on page 1, a body paragraph on page 2 holding a merge
        /// field, a header, a table, a text box, a chart and a SmartArt diagram.
        /// </summary>
        private void Build()
        {
            Word.Range title = Para("Hello World 标题");
            title.Font.Size = 12;
            title.Font.NameFarEast = "黑体";
            title.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
            title.InformationValues[Word.WdInformation.wdActiveEndPageNumber] = 1;
            doc.Paragraphs[1].LineSpacingRule = Word.WdLineSpacing.wdLineSpace1pt5;

            Word.Range body = Para("正文内容 World");
            body.Font.Size = 10.5f;
            body.InformationValues[Word.WdInformation.wdActiveEndPageNumber] = 2;
            doc.Fields.Items.Add(new Word.Field { Type = Word.WdFieldType.wdFieldMergeField, Code = new Word.Range { Text = " MERGEFIELD 姓名 " } });

            Word.Section section = new Word.Section();
            section.Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range = new Word.Range { Text = "页眉文字\r" };
            section.Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Font.Size = 9;
            doc.Sections.Items.Add(section);
            // a continuous section; a page number aligned right in the header, one centred in the footer
            section.PageSetup.SectionStart = Word.WdSectionStart.wdSectionContinuous;
            foreach (int story in new[] { 1, 3 })
            {
                Word.Shape number = new Word.Shape { Left = story == 1 ? (float)Word.WdShapePosition.wdShapeRight : (float)Word.WdShapePosition.wdShapeCenter };
                number.Anchor.InformationValues[Word.WdInformation.wdHeaderFooterType] = story;
                section.Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Shapes.Items.Add(number);
            }

            doc.ProtectionType = Word.WdProtectionType.wdAllowOnlyReading;
            doc.ProtectionPassword = "123";
            doc.MailMerge.MainDocumentType = Word.WdMailMergeMainDocType.wdFormLetters;
            doc.MailMerge.DataSource.ConnectString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=C:\\数据\\通讯录.xlsx;Mode=Read";
            doc.MailMerge.DataSource.QueryString = "SELECT * FROM `Sheet1$`";
            doc.OMaths.Items.Add(new Word.OMath { Range = Text("a+b") });
            doc.OMaths.Items.Add(new Word.OMath { Range = Text("c=d") });
            ((DocumentProperties)doc.CustomDocumentProperties).Items.Add(new DocumentProperty { Name = "部门", Value = "财务", Type = MsoDocProperties.msoPropertyTypeString });
            foreach (string[] p in new[] { new[] { "Author", "张三" }, new[] { "Title", "销售" }, new[] { "Subject", "汇总" } })
            {
                ((DocumentProperties)doc.BuiltInDocumentProperties).Items.Add(new DocumentProperty { Name = p[0], Value = p[1] });
            }

            // a cover page: a content control holding a table whose second cell holds the abstract
            Word.Table cover = new Word.Table();
            cover.Range.Cells.Items.Add(new Word.Cell { Range = Text("论文题目\r\a") });
            Word.Cell summary = new Word.Cell { Range = Text("本文研究\r\a") };
            summary.Range.ContentControls.Items.Add(new Word.ContentControl { Title = "摘要" });
            cover.Range.Cells.Items.Add(summary);
            Word.ContentControl coverControl = new Word.ContentControl { Title = "封面" };
            coverControl.Range.Tables.Items.Add(cover);
            doc.Content.ContentControls.Items.Add(coverControl);

            Word.Table table = new Word.Table();
            table.Range.InformationValues[Word.WdInformation.wdActiveEndSectionNumber] = 1;
            table.Borders.OutsideLineStyle = Word.WdLineStyle.wdLineStyleDouble;
            table.ApplyStyleHeadingRows = true;
            doc.Tables.Items.Add(table);

            Word.Shape box = new Word.Shape { Name = "文本框 1", Type = MsoShapeType.msoTextBox };
            box.TextFrame.TextRange = Text("文本框里的字 文本框");
            box.TextFrame.TextRange.Font.Size = 14;
            box.Fill.ForeColor.RGB = 255;
            doc.Shapes.Items.Add(box);

            Word.Chart chart = new Word.Chart { ChartType = Word.XlChartType.xlPie };
            Word.Series series = new Word.Series();
            series.PointList.Add(new Word.Point());
            series.PointList.Add(new Word.Point());
            series.PointList[1].Format.ThreeD.BevelTopType = MsoBevelType.msoBevelCircle;
            chart.SeriesList.Add(series);
            doc.InlineShapes.Items.Add(new Word.InlineShape { Type = Word.WdInlineShapeType.wdInlineShapeChart, HasChart = MsoTriState.msoTrue, Chart = chart });

            SmartArt smartArt = new SmartArt();
            smartArt.Layout.Name = "基本列表";
            for (int i = 1; i <= 3; i++)
            {
                SmartArtNode node = new SmartArtNode();
                node.TextFrame2.TextRange.Text = "节点" + i;
                smartArt.Nodes.Items.Add(node);
            }
            doc.Shapes.Items.Add(new Word.Shape { Name = "SmartArt 2", Type = MsoShapeType.msoSmartArt, HasSmartArt = MsoTriState.msoTrue, SmartArt = smartArt });
        }

        // ---- rule text -------------------------------------------------------------------------

        private static string Rule(string findParams, int valueType, int operType, string value)
        {
            return "<MarkRule FullScore=\"1\"><FindParams " + findParams + " />"
                + "<OperatorParam ValueType=\"" + valueType + "\">" + operType + "</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>";
        }

        private static string Quest(string wepType, string rule, int officeType = 1)
        {
            return "<QuestItem SubjectType=\"Word\"><ScorePointGroup FileName=\"answer.docx\" ParseType=\"1\" OfficeType=\"" + officeType + "\">"
                + "<ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">" + rule
                + "</MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
        }

        private MSWordPing Grade(string wepType, string findParams, int valueType, int operType, string value, out float score)
        {
            MSWordPing ping = new MSWordPing { TestPath = dir, GetTotalScore = 5, AnsCont = Quest(wepType, Rule(findParams, valueType, operType, value)), AllGM = true };
            score = ping.Ping();
            return ping;
        }

        // ---- through DraleLio.QuestPing ------------------------------------------------------------

        [Theory]
        [InlineData(1)]
        [InlineData(4)]
        public void QuestPingGradesAComRuleOnTheWordModel(int officeType)
        {
            string rule = Quest("ParaFind", Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello\"", 1, 0, "12"), officeType);

            QuestPing right = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);

            doc.Paragraphs[1].Range.Font.Size = 14;
            QuestPing wrong = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("考生答案：14", wrong.ShowErr);
        }

        // ---- each COM check kind -----------------------------------------------------------------

        [Theory]
        [InlineData("ParaFind", "PropKey=\"Alignment\" Para=\"-1\" Find=\"标题\"", 0, 0, "wdAlignParagraphCenter")]
        [InlineData("ParaFind", "PropKey=\"FindCustomAttr\" Para=\"1\" Find=\"World\" Define1=\"字体|字号\"", 0, 0, "字体：黑体|字号：12")]
        [InlineData("FormatParaGraph", "PropKey=\"LineSpacingRule\" FindWordString=\"Hello\"", 0, 0, "wdLineSpace1pt5")]
        [InlineData("PageSetup", "PropKey=\"HeaderProperties\" Define1=\"内容|字号\"", 0, 0, "内容：页眉文字|字号：9")]
        [InlineData("Document", "PropKey=\"InSertMERGEFIELD\" Find=\"姓名\"", 0, 0, "true")]
        // the data source file and query; section break around the first table; header shapes only, as OpenXML names them;
        // equations picked by number; properties in OpenXML's formats; the abstract cell of the cover page; unprotecting
        [InlineData("Document", "PropKey=\"MailMergeFile\"", 0, 0, "通讯录.xlsxSELECT * FROM `Sheet1$`")]
        [InlineData("Document", "PropKey=\"FindSectionType\" Find=\"continuous\"", 0, 0, "true")]
        [InlineData("Document", "PropKey=\"PageNumberAtMarginPosition\"", 0, 0, "margin_right")]
        [InlineData("Document", "PropKey=\"GetOfficeMath\" Find=\"002\"", 0, 0, "c=d")]
        [InlineData("Document", "PropKey=\"CustomDocumentProperties\"", 0, 0, "Name:部门|Value:财务|Type:4")]
        [InlineData("Document", "PropKey=\"PackageProperties\"", 0, 0, "作者：张三|标题：销售|主题：汇总")]
        [InlineData("Document", "PropKey=\"SdtBlockAbstract\"", 0, 0, "摘要：本文研究")]
        [InlineData("Document", "PropKey=\"ExecuteUnprotect\" Find=\"123\"", 0, 0, "true")]
        [InlineData("TableTestRowCol", "PropKey=\"OutsideLineStyle\" TableNo=\"1\"", 0, 0, "wdLineStyleDouble")]
        [InlineData("TableTestRowCol", "PropKey=\"TableStyleOptions\" TableNo=\"1\" Find=\"标题行\"", 0, 0, "True")]
        [InlineData("Shape", "PropKey=\"FillForeColor\" ShapeNum=\"1\"", 1, 0, "255")]
        [InlineData("TextFrameFind", "PropKey=\"Points\" Find_TextFrameNum=\"1\" Find=\"文本框\" Count=\"2\"", 1, 0, "14")]
        [InlineData("Chart", "PropKey=\"ChartType\" ChartNum=\"1\"", 0, 0, "xlPie")]
        [InlineData("SmartArt", "PropKey=\"SmartArtLayout\" SmartArtNum=\"1\"", 0, 0, "基本列表")]
        [InlineData("Custom", "WepType=\"ParaFind\" PropKey=\"Font\" Para=\"1\" Find=\"Hello\"", 0, 0, "黑体")]
        [InlineData("Common", "PropKey=\"WTextFind\" Para=\"2\" Find=\"World\" Define1=\"Font.Size\"", 1, 0, "10.5")]
        public void EachComCheckKindReadsTheModel(string wepType, string findParams, int valueType, int operType, string expected)
        {
            MSWordPing ping = Grade(wepType, findParams, valueType, operType, expected, out float score);
            Assert.True(score == 5f, ping.ShowErr);
        }

        // ---- rules and error paths of the COM readers ------------------------------------------------

        [Fact]
        public void ParaFindTellsMissingTextApartFromAbsentAnswers()
        {
            Grade("ParaFind", "PropKey=\"IsExists\" Para=\"-1\" Find=\"不在文中\"", 0, 0, "false", out float exists);
            Assert.Equal(5f, exists);

            MSWordPing ping = Grade("ParaFind", "PropKey=\"Points\" Para=\"-1\" Find=\"不在文中\"", 1, 0, "12", out float score);
            Assert.Equal(0f, score);
            Assert.Contains("未找到要查找的文字'不在文中'", ping.ShowErr);
        }

        [Fact]
        public void TwoTextsAreOnOnePageOnlyWhenTheirPagesMatch()
        {
            MSWordPing a = Grade("ParaFind", "PropKey=\"IsTwoTextInOnePage\" Para=\"-1\" Define1=\"Hello\" Define2=\"标题\"", 0, 0, "true", out float same);
            MSWordPing b = Grade("ParaFind", "PropKey=\"IsTwoTextInOnePage\" Para=\"-1\" Define1=\"Hello\" Define2=\"正文\"", 0, 0, "false", out float apart);
            Assert.True(5f == same, a.ShowErr);
            Assert.True(5f == apart, b.ShowErr);
        }

        [Fact]
        public void ChartPointFormatIsReadAtTheAskedPoint()
        {
            // SeriesIndex 1, point 2: the bevel is set on the second point only.
            Grade("Chart", "PropKey=\"ChartFormat\" ChartNum=\"1\" SeriesIndex=\"1\" Find_SeriesPoints=\"2\" Define1=\"数据点：三维格式 顶部棱台类型\"", 0, 0, "顶部棱台类型:msoBevelCircle", out float score);
            Assert.Equal(5f, score);
        }

        [Fact]
        public void MissingComObjectsAreReported()
        {
            MSWordPing chart = Grade("Chart", "PropKey=\"ChartType\" ChartNum=\"2\"", 0, 0, "xlPie", out float chartScore);
            MSWordPing smartArt = Grade("SmartArt", "PropKey=\"SmartArtNodeText\" SmartArtNum=\"1\" SmartArtNodeNum=\"4\"", 0, 0, "节点4", out float nodeScore);
            MSWordPing shape = Grade("Shape", "PropKey=\"IsDocContainShapeOfMsoLine\" ShapeNum=\"0\"", 0, 0, "true", out float lineScore);

            Assert.Equal(0f, chartScore + nodeScore + lineScore);
            Assert.Contains("文档中没有第'2'个图表", chart.ShowErr);
            Assert.Contains("要找的节点不存在", smartArt.ShowErr);
            Assert.Contains("考生答案：false", shape.ShowErr);
        }
    }
}
