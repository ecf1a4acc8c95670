using System;
using System.IO;
using DraleLio;
using MinoNex;
using Xunit;

namespace MinoNex.Tests
{
    /// <summary>
    /// Grades WPS Writer rules: the answer file's content is a document model held for its path in the WPS
    /// Writer stand-in (Word.Documents.Held), which KSWpsPing opens through Word.Application.
    /// </summary>
    public class KSWpsPingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "minonex-" + Guid.NewGuid().ToString("N"));
        private readonly string path;
        private readonly Word.Document doc = new Word.Document();

        public KSWpsPingTests()
        {
            Directory.CreateDirectory(dir);
            path = Path.Combine(dir, "answer.docx");
            File.WriteAllText(path, "held by the WPS Writer stand-in");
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
            int start = doc.Paragraphs.Count == 0 ? 0 : doc.Paragraphs[doc.Paragraphs.Count].Range.End;
            Word.Range range = new Word.Range { Text = text + "\r", Start = start, End = start + text.Length + 1 };
            doc.Paragraphs.Items.Add(new Word.Paragraph { Range = range });
            return range;
        }

        private static Word.Cell Cell(string text, float width)
        {
            Word.Cell cell = new Word.Cell { Width = width };
            cell.Range.Text = text + "\r\a";
            cell.Range.Font.Name = "宋体";
            return cell;
        }

        /// <summary>
        /// A 12 pt 黑体 centred title "Hello WPS 标题", a body paragraph in two columns with a dropped capital,
        /// an A4 section with a 9 pt header, a 2x2 table (second row with one merged cell, auto height),
        /// a floating picture and an inline one; a solid text fill on the title and list numbering on the body;
        /// two index entries, a text box holding caption 2 and a canvas on the title's page.
        /// </summary>
        private void Build()
        {
            Word.Range title = Para("Hello WPS 标题");
            title.Font.Size = 12;
            title.Font.NameFarEast = "黑体";
            title.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;

            Word.Range body = Para("正文内容分两栏");
            body.Font.Size = 10.5f;
            doc.Paragraphs[2].DropCap.LinesToDrop = 3;
            title.Font.Fill.Type = Microsoft.Office.Core.MsoFillType.msoFillSolid;
            title.Font.Fill.ForeColor.RGB = 255;
            title.Font.Fill.Transparency = 0.5f;
            body.ListFormat.ListTemplate = new Word.ListTemplate();
            body.ListFormat.ListTemplate.ListLevels.Items.Add(new Word.ListLevel { NumberFormat = "%1." });

            Word.Section section = new Word.Section();
            title.PageSetup = body.PageSetup = section.PageSetup;
            section.PageSetup.PageWidth = 595.3f;
            section.PageSetup.TextColumns.Count = 2;
            Word.Range header = section.Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range;
            header.Text = "页眉文字\r";
            header.Font.Size = 9;
            doc.Sections.Items.Add(section);

            Word.Table table = new Word.Table();
            table.Borders.OutsideLineStyle = Word.WdLineStyle.wdLineStyleDouble;
            Word.Row first = new Word.Row { Height = 20, HeightRule = Word.WdRowHeightRule.wdRowHeightExactly };
            first.Cells.Items.Add(Cell("姓名", 56.7f));
            first.Cells.Items.Add(Cell("成绩", 56.7f));
            first.Cells[1].Range.Font.Bold = -1;
            Word.Row second = new Word.Row { HeightRule = Word.WdRowHeightRule.wdRowHeightAuto };
            second.Cells.Items.Add(Cell("合并", 113.4f));
            table.Rows.Items.Add(first);
            table.Rows.Items.Add(second);
            table.Columns.Items.Add(new Word.Column { Width = 56.7f });
            table.Columns.Items.Add(new Word.Column { Width = 56.7f });
            doc.Tables.Items.Add(table);

            doc.Shapes.Items.Add(new Word.Shape { Name = "图片 1", Type = Microsoft.Office.Core.MsoShapeType.msoPicture });
            doc.Fields.Items.Add(new Word.Field { Type = Word.WdFieldType.wdFieldIndexEntry, Code = { Text = " XE \"索引\" " } });
            doc.Fields.Items.Add(new Word.Field { Type = Word.WdFieldType.wdFieldIndexEntry, Code = { Text = " XE \"索引\" " } });
            doc.Fields.Items.Add(new Word.Field { Type = Word.WdFieldType.wdFieldIndexEntry, Code = { Text = " XE \"索引项\" " } });
            Word.Shape box = new Word.Shape { Name = "文本框 1", Type = Microsoft.Office.Core.MsoShapeType.msoTextBox };
            box.TextFrame.TextRange.Fields.Items.Add(new Word.Field { Type = Word.WdFieldType.wdFieldSequence, Code = { Text = " SEQ 图 " }, Result = { Text = "2" } });
            doc.Shapes.Items.Add(box);
            Word.Shape canvas = new Word.Shape { Name = "画布 1", Type = Microsoft.Office.Core.MsoShapeType.msoCanvas };
            canvas.Anchor.InformationValues[Word.WdInformation.wdActiveEndPageNumber] = 1;
            title.InformationValues[Word.WdInformation.wdActiveEndPageNumber] = 1;
            doc.Shapes.Items.Add(canvas);
            doc.InlineShapes.Items.Add(new Word.InlineShape { Type = Word.WdInlineShapeType.wdInlineShapePicture });
        }

        // ---- rule text -------------------------------------------------------------------------

        private static string Rule(string findParams, int valueType, string value, int operType = 0)
        {
            return "<MarkRule FullScore=\"1\"><FindParams " + findParams + " />"
                + "<OperatorParam ValueType=\"" + valueType + "\">" + operType + "</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>";
        }

        private static string Quest(string wepType, string group)
        {
            return "<QuestItem SubjectType=\"KsOffice\"><ScorePointGroup FileName=\"answer.docx\" ParseType=\"1\">"
                + "<ScorePoint WepName=\"p\" WepType=\"" + wepType + "\">" + group
                + "<ScorePointDesc>d</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
        }

        private static string Group(string logicOper, string rules, string notLeaf = "")
        {
            return "<MarkRuleGroup LogicOper=\"" + logicOper + "\" FullScore=\"1\"" + notLeaf + ">" + rules + "</MarkRuleGroup>";
        }

        private KSWpsPing Grade(string wepType, string group, out float score)
        {
            KSWpsPing ping = new KSWpsPing { TestPath = dir, GetTotalScore = 5, AnsCont = Quest(wepType, group), AllGM = true };
            score = ping.Ping();
            return ping;
        }

        // ---- through DraleLio.QuestPing ------------------------------------------------------------

        [Fact]
        public void QuestPingGradesAWpsWriterRuleOnTheDocumentModel()
        {
            string rule = Quest("ParaFind", Group("And", Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello\"", 1, "12")));

            QuestPing right = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);

            doc.Paragraphs[1].Range.Font.Size = 14;
            QuestPing wrong = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("考生答案：14", wrong.ShowErr);
        }

        // ---- each check kind -----------------------------------------------------------------------

        [Theory]
        [InlineData("ParaFind", "PropKey=\"Font\" Para=\"0\" Find=\"标题\"", 0, "黑体")]
        [InlineData("ParaFind", "PropKey=\"FillTextEffect\" Para=\"1\" Find=\"Hello\"", 0, "文本填充 - 纯色:255|透明度:0.5")]
        [InlineData("ParaFind", "PropKey=\"ParaNumberFormat\" Para=\"2\"", 0, "%1.")]
        [InlineData("ParaFind", "PropKey=\"IsTextAndCanvasAtTheSamePage\" Para=\"1\" Find=\"标题\"", 0, "true")]
        [InlineData("ParaFind", "PropKey=\"FieldIndexEntryCount\" Para=\"1\" Find=\"索引\"", 1, "2")]
        [InlineData("ParaFind", "PropKey=\"IsFieldSequenceExist\" Para=\"1\" Find=\"SEQ 图\" Count=\"2\"", 0, "true")]
        [InlineData("FormatParaGraph", "PropKey=\"DropCap_LinesToDrop\" Para=\"2\"", 1, "3")]
        [InlineData("TableTest", "PropKey=\"CellWidth\" TableNo=\"1\" Row=\"1\" Col=\"2\"", 1, "20")]
        [InlineData("TableSelectRowCol", "PropKey=\"Bold\" TableNo=\"1\" Row=\"1\" Col=\"1\" Find=\"姓名\"", 1, "1")]
        [InlineData("PageSetup", "PropKey=\"PageWidth\" SectionsNum=\"1\"", 1, "209.98")]
        [InlineData("FormatColumns", "PropKey=\"Columns\" Para=\"2\" Find=\"两栏\"", 1, "2")]
        [InlineData("FormatPicture", "PropKey=\"PictureCount\"", 1, "2")]
        public void EachCheckKindReadsTheModel(string wepType, string findParams, int valueType, string expected)
        {
            KSWpsPing ping = Grade(wepType, Group("And", Rule(findParams, valueType, expected)), out float score);
            Assert.True(score == 5f, ping.ShowErr);
        }

        // ---- rules and error paths -------------------------------------------------------------------

        [Fact]
        public void AnOrGroupPassesOnItsFirstPassingRule()
        {
            // A nested Or whose first rule passes and second fails, beside a passing rule, under an And.
            string or = Group("Or", Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello\"", 1, "12")
                + Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello\"", 1, "99"), " NotLeaf=\"1\"");
            KSWpsPing ping = Grade("ParaFind", Group("And", or + Rule("PropKey=\"IsExists\" Para=\"0\" Find=\"正文\"", 0, "true"), " NotLeaf=\"1\""), out float score);
            Assert.True(score == 5f, ping.ShowErr);
        }

        [Fact]
        public void APointThatThrowsFailsAloneWithFullDetails()
        {
            // A rule without a standard answer throws in GetScore before its detail is added.
            string rule = "<MarkRule FullScore=\"1\"><FindParams PropKey=\"Points\" Para=\"1\" Find=\"Hello\" /><OperatorParam ValueType=\"1\">0</OperatorParam></MarkRule>";
            KSWpsPing ping = Grade("ParaFind", Group("And", rule), out float score);
            Assert.Equal(0f, score);
            Assert.Contains("评分程序发生异常", ping.ShowErr);
        }

        [Fact]
        public void AbsentTableNoRowAndColMeanTheFirst()
        {
            Grade("TableTest", Group("And", Rule("PropKey=\"Font\"", 0, "宋体")), out float font);
            Grade("TableSelectRowCol", Group("And", Rule("PropKey=\"FindCellText\"", 0, "姓名", 7)), out float text);
            Assert.Equal(10f, font + text);

            // A second table whose first cell differs: TableNo="1" still names the first table.
            Word.Table other = new Word.Table();
            Word.Row row = new Word.Row();
            row.Cells.Items.Add(Cell("学号", 56.7f));
            other.Rows.Items.Add(row);
            other.Columns.Items.Add(new Word.Column { Width = 56.7f });
            doc.Tables.Items.Add(other);
            KSWpsPing test = Grade("TableTest", Group("And", Rule("PropKey=\"FindCellText\" TableNo=\"1\" Row=\"1\" Col=\"1\"", 0, "姓名", 7)), out float first);
            KSWpsPing select = Grade("TableSelectRowCol", Group("And", Rule("PropKey=\"FindCellText\" TableNo=\"1\" Row=\"1\" Col=\"1\"", 0, "姓名", 7)), out float firstSelected);
            Assert.True(first == 5f, test.ShowErr);
            Assert.True(firstSelected == 5f, select.ShowErr);
        }

        [Fact]
        public void ParaFindWithACountReadsThatOccurrence()
        {
            Para("第二个标题").Font.Size = 14;
            Para("第三个标题").Font.Size = 16;
            KSWpsPing ping = Grade("ParaFind", Group("And", Rule("PropKey=\"Points\" Para=\"0\" Find=\"标题\" Count=\"2\"", 1, "14")), out float score);
            Assert.True(score == 5f, ping.ShowErr);
        }

        [Fact]
        public void HeaderTextIsFoundBeforeItsSizeIsRead()
        {
            Grade("PageSetup", Group("And", Rule("PropKey=\"HeaderTextPoints\" Find=\"页眉\"", 1, "9")), out float found);
            KSWpsPing missing = Grade("PageSetup", Group("And", Rule("PropKey=\"HeaderTextPoints\" Find=\"页脚\"", 1, "9")), out float notFound);
            Assert.Equal(5f, found);
            Assert.Equal(0f, notFound);
            Assert.Contains("考生答案：", missing.ShowErr);
        }

        [Fact]
        public void TableReadersReportAutoHeightsAndMergedCells()
        {
            KSWpsPing height = Grade("TableTest", Group("And", Rule("PropKey=\"RowHeight\" Row=\"2\"", 1, "7.05")), out float heightScore);
            Grade("TableTest", Group("And", Rule("PropKey=\"CellNotExistMayBeCellIsMerge\" Row=\"2\" Col=\"2\"", 0, "true")), out float merged);
            Assert.Equal(0f, heightScore);
            Assert.Contains("此行行高被设置为自动", height.ShowErr);
            Assert.Equal(5f, merged);
        }

        [Fact]
        public void MissingTextAndMissingFilesAreReported()
        {
            Grade("ParaFind", Group("And", Rule("PropKey=\"IsExists\" Para=\"0\" Find=\"不在文中\"", 0, "false")), out float absent);
            KSWpsPing text = Grade("ParaFind", Group("And", Rule("PropKey=\"Points\" Para=\"0\" Find=\"不在文中\"", 1, "12")), out float textScore);
            File.Delete(path);
            KSWpsPing file = Grade("ParaFind", Group("And", Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello\"", 1, "12")), out float fileScore);

            Assert.Equal(5f, absent);
            Assert.Equal(0f, textScore + fileScore);
            Assert.Contains("未找到要查找的文字'不在文中'", text.ShowErr);
            Assert.Contains("评分目标文件‘answer.docx’不存在", file.ShowErr);
        }
    }
}
