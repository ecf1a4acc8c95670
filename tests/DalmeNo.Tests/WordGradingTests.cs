using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalmeNo;
using DalmeNo.ParseParam;
using DalmeNo.Utils;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DraleLio;
using Xunit;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;

namespace DalmeNo.Tests
{
    /// <summary>
    /// Grades Word answer files the way the exam client does: a rule text and an exam folder with a .docx
    /// written here with the OpenXML SDK.
    /// </summary>
    public class WordGradingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dalmeno-" + Guid.NewGuid().ToString("N"));

        public WordGradingTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // ---- rule text -------------------------------------------------------------------------

        /// <summary>One leaf rule: FindParams attributes, operator (ValueType, OperType), standard answer.</summary>
        private static string Rule(string findParams, int valueType, int operType, string value, decimal fullScore = 1)
        {
            return "<MarkRule FullScore=\"" + fullScore + "\"><FindParams " + findParams + " />"
                + "<OperatorParam ValueType=\"" + valueType + "\">" + operType + "</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>";
        }

        private static string Point(string wepType, string logic, decimal fullScore, params string[] rules)
        {
            return "<ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"" + logic
                + "\" FullScore=\"" + fullScore + "\">" + string.Concat(rules) + "</MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint>";
        }

        private static string Quest(string fileName, int parseType, params string[] points)
        {
            return "<QuestItem SubjectType=\"Word\"><ScorePointGroup FileName=\"" + fileName + "\" ParseType=\"" + parseType
                + "\" OfficeType=\"1\">" + string.Concat(points) + "</ScorePointGroup></QuestItem>";
        }

        private MSWordPing Grade(string rule, float total, out float score)
        {
            MSWordPing ping = new MSWordPing { TestPath = dir, GetTotalScore = total, AnsCont = rule, AllGM = true };
            score = ping.Ping();
            return ping;
        }

        // ---- the answer document ---------------------------------------------------------------

        private const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        /// <summary>
        /// answer.docx: a 12 pt run "Hello World" (spacing 20), a styled table holding "合计", a picture,
        /// a text box with an arch-up text warp, a footer with a top border, package properties and a
        /// SmartArt data part with a 3x2 texture image.
        /// </summary>
        private string WriteAnswer(int halfPoints = 24)
        {
            string path = Path.Combine(dir, "answer.docx");
            using (WordprocessingDocument doc = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                doc.PackageProperties.Creator = "张三";
                doc.PackageProperties.Title = "报告";
                doc.PackageProperties.Subject = "总结";
                MainDocumentPart main = doc.AddMainDocumentPart();
                Body body = new Body(
                    new Paragraph(new Run(new RunProperties(new Spacing { Val = 20 }, new FontSize { Val = halfPoints.ToString() }), new Text("Hello World"))),
                    new Paragraph(new Run(new Text("正文内容"))),
                    new Table(
                        new TableProperties(new TableStyle { Val = "TableGrid" }, new TableWidth { Width = "5670", Type = TableWidthUnitValues.Dxa }),
                        new TableRow(
                            new TableCell(new Paragraph(new Run(new Text("项目")))),
                            new TableCell(new Paragraph(new Run(new Text("合计")))))),
                    new Paragraph(new Run(new Drawing(new DocumentFormat.OpenXml.Drawing.Wordprocessing.Inline(
                        new DocumentFormat.OpenXml.Drawing.Graphic(new DocumentFormat.OpenXml.Drawing.GraphicData(new Pic.Picture(
                            new Pic.NonVisualPictureProperties(
                                new Pic.NonVisualDrawingProperties { Id = 1U, Name = "photo.png" },
                                new Pic.NonVisualPictureDrawingProperties()))) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))))),
                    new Paragraph("<w:p xmlns:w=\"" + W + "\" xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\""
                        + " xmlns:wps=\"http://schemas.microsoft.com/office/word/2010/wordprocessingShape\""
                        + " xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\""
                        + " xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"><w:r><mc:AlternateContent>"
                        + "<mc:Choice Requires=\"wps\"><w:drawing><wp:inline><a:graphic><a:graphicData uri=\"http://schemas.microsoft.com/office/word/2010/wordprocessingShape\">"
                        + "<wps:wsp><wps:txbx><w:txbxContent><w:p><w:r><w:t>艺术字</w:t></w:r></w:p></w:txbxContent></wps:txbx>"
                        + "<wps:bodyPr><a:prstTxWarp prst=\"textArchUp\"><a:avLst/></a:prstTxWarp></wps:bodyPr></wps:wsp>"
                        + "</a:graphicData></a:graphic></wp:inline></w:drawing></mc:Choice></mc:AlternateContent></w:r></w:p>"));
                main.Document = new Document(body);

                FooterPart footer = main.AddNewPart<FooterPart>();
                footer.Footer = new Footer(new Paragraph(
                    new ParagraphProperties(new ParagraphBorders(new TopBorder { Val = BorderValues.Single, Size = 4U })),
                    new Run(new Text("第1页"))));

                DiagramDataPart diagram = main.AddNewPart<DiagramDataPart>();
                using (Stream s = diagram.GetStream(FileMode.Create))
                {
                    byte[] xml = System.Text.Encoding.UTF8.GetBytes("<dgm:dataModel xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"><dgm:ptLst/></dgm:dataModel>");
                    s.Write(xml, 0, xml.Length);
                }
                ImagePart image = diagram.AddImagePart(ImagePartType.Png);
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(3, 2))
                using (Stream s = image.GetStream(FileMode.Create))
                {
                    bmp.Save(s, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
            return path;
        }

        // ---- through DraleLio.QuestPing, as 024's WordPingAdapter calls it ----------------------

        [Fact]
        public void QuestPingGradesAWordAnswer()
        {
            string rule = Quest("answer.docx", 0, Point("ParaFind", "And", 1, Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello World\"", 1, 0, "12")));

            WriteAnswer(24);
            QuestPing right = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);

            WriteAnswer(28);
            QuestPing wrong = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("考生答案：14", wrong.ShowErr);
            Assert.Contains("第 1 个评分点", wrong.GradingMessage);
        }

        // ---- each OpenXML check kind -------------------------------------------------------------

        public static IEnumerable<object[]> CheckKinds()
        {
            yield return new object[] { "ParaFind", "PropKey=\"FontSpacing\" Para=\"1\" Find=\"Hello World\"", 1, 0, "20" };
            yield return new object[] { "PageSetup", "PropKey=\"FooterStyleAndContent\"", 0, 0, "字母表型|第1页" };
            yield return new object[] { "Document", "PropKey=\"PackageProperties\"", 0, 0, "作者：张三|标题：报告|主题：总结" };
            yield return new object[] { "TableTest", "PropKey=\"TableStyle\" TableNo=\"1\"", 0, 0, "TableGrid" };
            yield return new object[] { "TableTestRowCol", "PropKey=\"FindTableInnerText\" TableNo=\"1\" Find=\"合计\" Count=\"1\"", 0, 0, "true" };
            yield return new object[] { "FormatPicture", "PropKey=\"PictureCount\"", 4, 0, "1" };
            yield return new object[] { "TextFrameFind", "PropKey=\"PresetTextWrap\" Find=\"艺术字\"", 0, 0, "textArchUp" };
            yield return new object[] { "SmartArt", "PropKey=\"SmartArtTexture\" SmartArtNum=\"1\"", 0, 0, "3*2;" };
            yield return new object[] { "Common", "Define1=\"Document.Body.InnerText\"", 0, 7, "正文内容" };
        }

        [Theory]
        [MemberData(nameof(CheckKinds))]
        public void EachOpenXmlCheckKindReadsTheDocument(string wepType, string findParams, int valueType, int operType, string expected)
        {
            WriteAnswer();
            MSWordPing ping = Grade(Quest("answer.docx", 0, Point(wepType, "And", 1, Rule(findParams, valueType, operType, expected))), 5, out float score);
            Assert.True(score == 5f, ping.ShowErr);
        }

        [Fact]
        public void ParaTitleNotFontFindsATitleAfterTheFirstParagraph()
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Create(Path.Combine(dir, "title.docx"), WordprocessingDocumentType.Document))
            {
                Body body = new Body();
                foreach (string[] p in new[] { new[] { "正文一", "宋体" }, new[] { "标题", "黑体" }, new[] { "正文二", "宋体" } })
                {
                    body.Append(new Paragraph(new ParagraphProperties(new ParagraphMarkRunProperties(new RunFonts { EastAsia = p[1] })), new Run(new Text(p[0]))));
                }
                doc.AddMainDocumentPart().Document = new Document(body);
            }
            MSWordPing ping = Grade(Quest("title.docx", 0, Point("Document", "And", 1, Rule("PropKey=\"ParaTitleNotFont\" Find=\"标题\"", 0, 0, "true"))), 5, out float score);
            Assert.True(score == 5f, ping.ShowErr);
        }

        // ---- groups, partial scores and errors ---------------------------------------------------

        [Fact]
        public void AndOrGroupsGivePartialScores()
        {
            WriteAnswer(24);
            string size12 = Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello World\"", 1, 0, "12");
            string size14 = Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello World\"", 1, 0, "14");
            string spacing20 = Rule("PropKey=\"FontSpacing\" Para=\"1\" Find=\"Hello World\"", 1, 0, "20");
            string spacing40 = Rule("PropKey=\"FontSpacing\" Para=\"1\" Find=\"Hello World\"", 1, 0, "40");
            string rule = Quest("answer.docx", 0,
                Point("ParaFind", "And", 2, size12, spacing20),       // weight 2, both hold
                Point("ParaFind", "Or", 0, size14, size12),           // weight 1 (largest), the second holds
                Point("ParaFind", "And", 1, size12, spacing40));      // weight 1, one fails

            MSWordPing ping = Grade(rule, 8, out float score);

            Assert.Equal(6f, score, 3);
            Assert.Contains("第 1 组第 3 个评分点", ping.ShowErr);
            Assert.DoesNotContain("第 1 组第 2 个评分点", ping.ShowErr);
        }

        [Fact]
        public void AMissingAnswerFileScoresNothing()
        {
            MSWordPing ping = Grade(Quest("absent.docx", 0, Point("ParaFind", "And", 1, Rule("PropKey=\"Points\" Para=\"1\" Find=\"x\"", 1, 0, "12"))), 10, out float score);

            Assert.Equal(0f, score);
            Assert.Contains("评分目标文件‘absent.docx’不存在", ping.ShowErr);
        }

        [Fact]
        public void AnUnreadableAnswerFileIsReportedAsItIs()
        {
            File.WriteAllText(Path.Combine(dir, "answer.docx"), "not a zip package");
            MSWordPing ping = Grade(Quest("answer.docx", 0, Point("ParaFind", "And", 1, Rule("PropKey=\"Points\" Para=\"1\" Find=\"x\"", 1, 0, "12"))), 10, out float score);

            Assert.Equal(-1f, score);
            Assert.Contains("评分程序发生异常，详细信息如下：", ping.ShowErr);
            Assert.DoesNotContain("修改扩展名", ping.ShowErr);

            // A failed file group leaves -1 even when a later group passes.
            File.Move(Path.Combine(dir, "answer.docx"), Path.Combine(dir, "broken.docx"));
            WriteAnswer();
            string point = Point("ParaFind", "And", 1, Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello World\"", 1, 0, "12"));
            Grade("<QuestItem SubjectType=\"Word\"><ScorePointGroup FileName=\"broken.docx\" ParseType=\"0\" OfficeType=\"1\">" + point
                + "</ScorePointGroup><ScorePointGroup FileName=\"answer.docx\" ParseType=\"0\" OfficeType=\"1\">" + point + "</ScorePointGroup></QuestItem>", 10, out score);
            Assert.Equal(-1f, score);
        }

        [Fact]
        public void AComOnlyCheckWithoutParseType1IsRefused()
        {
            WriteAnswer();
            MSWordPing ping = Grade(Quest("answer.docx", 0, Point("Chart", "And", 1, Rule("ChartNum=\"1\" PropKey=\"ChartType\"", 0, 0, "x"))), 10, out float score);

            Assert.Equal(-1f, score);
            Assert.Contains("[Chart]不存在OpenXML解析方式", ping.ShowErr);
        }

        [Fact]
        public void APointThatThrowsFailsAloneWithFullDetails()
        {
            WriteAnswer();
            // A rule without a standard answer throws in GetScore before its detail is added.
            string noStd = "<MarkRule FullScore=\"1\"><FindParams PropKey=\"Points\" Para=\"1\" Find=\"Hello World\" /><OperatorParam ValueType=\"0\">0</OperatorParam></MarkRule>";
            MSWordPing ping = Grade(Quest("answer.docx", 0, Point("ParaFind", "And", 1, noStd),
                Point("ParaFind", "And", 1, Rule("PropKey=\"Points\" Para=\"1\" Find=\"Hello World\"", 1, 0, "12"))), 10, out float score);

            Assert.Equal(5f, score);
            Assert.Contains("评分程序发生异常", ping.ShowErr);
        }

        [Fact]
        public void AnUnknownPropertyKeyIsReportedAndScoresNothing()
        {
            WriteAnswer();
            MSWordPing ping = Grade(Quest("answer.docx", 0, Point("ParaFind", "And", 1, Rule("PropKey=\"NoSuchKey\" Para=\"1\" Find=\"x\"", 0, 0, "x"))), 10, out float score);

            Assert.Equal(0f, score);
            Assert.Contains("不支持的属性类型！", ping.ShowErr);
        }

        // ---- the operators of EnmOperType in StringUtils ------------------------------------------

        [Theory]
        [InlineData(EnumValueType.字符串, EnmOperType.等于, "abc", "abc", true)]
        [InlineData(EnumValueType.字符串, EnmOperType.等于, "abc", "abd", false)]
        [InlineData(EnumValueType.字符串, EnmOperType.不等于, "abc", "abd", true)]
        [InlineData(EnumValueType.字符串, EnmOperType.包含, "hello world", "world", true)]
        [InlineData(EnumValueType.字符串, EnmOperType.不包含, "hello world", "world", false)]
        [InlineData(EnumValueType.字符串, EnmOperType.大于, "b", "a", false)]
        [InlineData(EnumValueType.整数, EnmOperType.大于, "5", "3", true)]
        [InlineData(EnumValueType.整数, EnmOperType.小于等于, "3", "3", true)]
        [InlineData(EnumValueType.整数, EnmOperType.介于, "5", "1-5", false)]
        [InlineData(EnumValueType.整数, EnmOperType.介于, "1", "1-5", true)]
        [InlineData(EnumValueType.整数, EnmOperType.等于, "3.5", "3", false)]
        [InlineData(EnumValueType.数值, EnmOperType.等于, "3.149", "3.14", true)]
        [InlineData(EnumValueType.数值, EnmOperType.不等于, "3.16", "3.14", true)]
        [InlineData(EnumValueType.数值, EnmOperType.大于等于, "2.5", "2.5", true)]
        [InlineData(EnumValueType.数值, EnmOperType.小于, "2.5", "2.5", false)]
        [InlineData(EnumValueType.Bool, EnmOperType.等于, "True", "true", true)]
        [InlineData(EnumValueType.Bool, EnmOperType.不等于, "1", "true", false)]
        public void OperatorsCompareAnswerAndStandard(EnumValueType valueType, EnmOperType oper, string ks, string std, bool expected)
        {
            OperatorParam op = new OperatorParam { ValueType = (int)valueType, OperType = (int)oper, IsTrueOrFalseToInt = (int)EnmTrueOrFalseToInt.None };
            string result = "";

            Assert.Equal(expected, StringUtils.IsEqualStdAnswer(op, ks, new StdAnswer { StdAnswerText = std }, ref result));
            Assert.NotEqual("", result);
        }

        [Fact]
        public void ListAnswersMatchAnyOneAndSetsMatchWhole()
        {
            OperatorParam op = new OperatorParam { ValueType = (int)EnumValueType.字符串, OperType = (int)EnmOperType.等于, IsTrueOrFalseToInt = (int)EnmTrueOrFalseToInt.None };
            string result = "";
            StdAnswer std = new StdAnswer { AnsType = 1, StdAnswerLst = new List<string> { "宋体", "黑体" } };
            Assert.True(StringUtils.IsEqualStdAnswer(op, "黑体", std, ref result));
            Assert.False(StringUtils.IsEqualStdAnswer(op, "楷体", std, ref result));

            op.OperType = (int)EnmOperType.不包含;
            Assert.False(StringUtils.IsEqualStdAnswer(op, "黑体字", std, ref result));

            // Contains at the default IsTrueOrFalseToInt: the candidate must contain a reference.
            op = new OperatorParam { ValueType = (int)EnumValueType.字符串, OperType = (int)EnmOperType.包含 };
            Assert.True(StringUtils.IsEqualStdAnswer(op, "黑体字", std, ref result));
            Assert.False(StringUtils.IsEqualStdAnswer(op, "黑", std, ref result));

            // True/false read as numbers: TRUE accepts a non-zero number, not a zero.
            op = new OperatorParam { ValueType = (int)EnumValueType.字符串, OperType = (int)EnmOperType.等于, IsTrueOrFalseToInt = (int)EnmTrueOrFalseToInt.True1False0 };
            std = new StdAnswer { AnsType = 1, StdAnswerLst = new List<string> { "A(TRUE)", "B" } };
            Assert.True(StringUtils.IsEqualStdAnswer(op, "A(-1)", std, ref result));
            Assert.False(StringUtils.IsEqualStdAnswer(op, "A(0)", std, ref result));

            op.OperType = (int)EnmOperType.等于;
            Assert.True(StringUtils.IsEqualStdAnswerLst(op, new List<string> { "黑体", "宋体" }, new StdAnswer { StdAnswerLst = new List<string> { "宋体", "黑体" } }, ref result));
            Assert.False(StringUtils.IsEqualStdAnswerLst(op, new List<string> { "宋体", "宋体" }, new StdAnswer { StdAnswerLst = new List<string> { "宋体", "黑体" } }, ref result));
        }
    }
}
