using System;
using System.Collections.Generic;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DraleLio;
using Xunit;
using P = DocumentFormat.OpenXml.Presentation;
using D = DocumentFormat.OpenXml.Drawing;

namespace FenlaFen.Tests
{
    /// <summary>
    /// Grades PowerPoint answer files the way the exam client does: a rule text and an exam folder with a
    /// .pptx written here with the OpenXML SDK.
    /// </summary>
    public class PptGradingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fenlafen-" + Guid.NewGuid().ToString("N"));

        public PptGradingTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // ---- rule text -------------------------------------------------------------------------

        /// <summary>One leaf rule: FindParams attributes, a string comparison (ValueType 0, OperType 0 equal), standard answer.</summary>
        private static string Rule(string findParams, string value)
        {
            return "<MarkRule FullScore=\"1\"><FindParams " + findParams + " />"
                + "<OperatorParam ValueType=\"0\">0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>";
        }

        private static string Quest(string fileName, int parseType, string wepType, string rule)
        {
            return "<QuestItem SubjectType=\"Ppt\"><ScorePointGroup FileName=\"" + fileName + "\" ParseType=\"" + parseType
                + "\" OfficeType=\"3\"><ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">"
                + rule + "</MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
        }

        private MSPptPing Grade(string rule, out float score)
        {
            MSPptPing ping = new MSPptPing { TestPath = dir, GetTotalScore = 5, AnsCont = rule, AllGM = true };
            score = ping.Ping();
            return ping;
        }

        // ---- the answer presentation -------------------------------------------------------------

        private const string NS = " xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\""
            + " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\""
            + " xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"";

        private const string Tree = "<p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/>";

        /// <summary>
        /// answer.pptx, theme "Office Theme" (font scheme "环保"), a user-drawn master shape "内部资料", a layout content
        /// placeholder with no type and a red text outline, one slide with a
        /// circular gradient background, a green "春天来了" in a content placeholder with no type, in <paramref name="columns"/> columns, a 3x2 picture, a
        /// table whose first cell spans two columns, a SmartArt assistant node "助理", and a timing with a fade
        /// effect iterated with no type, a by-paragraph text build and a by-series chart build.
        /// </summary>
        private string WriteAnswer(int columns = 2)
        {
            string path = Path.Combine(dir, "answer.pptx");
            using (PresentationDocument doc = PresentationDocument.Create(path, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                PresentationPart pres = doc.AddPresentationPart();
                SlideMasterPart master = pres.AddNewPart<SlideMasterPart>("rIdM");
                SlideLayoutPart layout = master.AddNewPart<SlideLayoutPart>("rId1");
                layout.AddPart(master, "rId1");
                ThemePart theme = master.AddNewPart<ThemePart>("rId2");
                pres.AddPart(theme, "rIdT");
                SlidePart slide = pres.AddNewPart<SlidePart>("rIdS");
                slide.AddPart(layout, "rId1");

                theme.Theme = new D.Theme("<a:theme" + NS + " name=\"Office Theme\"><a:themeElements><a:clrScheme name=\"Office\"/>"
                    + "<a:fontScheme name=\"环保\"><a:majorFont><a:latin typeface=\"Arial\"/></a:majorFont><a:minorFont><a:latin typeface=\"Arial\"/></a:minorFont></a:fontScheme>"
                    + "<a:fmtScheme name=\"Office\"/></a:themeElements></a:theme>");
                layout.SlideLayout = new P.SlideLayout("<p:sldLayout" + NS + "><p:cSld><p:spTree>" + Tree
                    + "<p:sp><p:nvSpPr><p:cNvPr id=\"2\" name=\"内容\"/><p:cNvSpPr/><p:nvPr><p:ph idx=\"1\"/></p:nvPr></p:nvSpPr><p:spPr/><p:txBody><a:bodyPr/>"
                    + "<a:p><a:r><a:rPr><a:ln><a:solidFill><a:srgbClr val=\"FF0000\"/></a:solidFill></a:ln></a:rPr><a:t>内容</a:t></a:r></a:p></p:txBody></p:sp>"
                    + "</p:spTree></p:cSld></p:sldLayout>");
                master.SlideMaster = new P.SlideMaster("<p:sldMaster" + NS + "><p:cSld><p:spTree>" + Tree
                    + "<p:sp><p:nvSpPr><p:cNvPr id=\"7\" name=\"水印\"/><p:cNvSpPr/><p:nvPr userDrawn=\"1\"/></p:nvSpPr><p:spPr/>"
                    + "<p:txBody><a:bodyPr/><a:p><a:r><a:t>内部资料</a:t></a:r></a:p></p:txBody></p:sp></p:spTree></p:cSld>"
                    + "<p:clrMap bg1=\"lt1\" tx1=\"dk1\" bg2=\"lt2\" tx2=\"dk2\" accent1=\"accent1\" accent2=\"accent2\" accent3=\"accent3\" accent4=\"accent4\""
                    + " accent5=\"accent5\" accent6=\"accent6\" hlink=\"hlink\" folHlink=\"folHlink\"/>"
                    + "<p:sldLayoutIdLst><p:sldLayoutId id=\"2147483649\" r:id=\"rId1\"/></p:sldLayoutIdLst></p:sldMaster>");

                ImagePart image = slide.AddImagePart(ImagePartType.Png, "rIdImg");
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(3, 2))
                using (Stream s = image.GetStream(FileMode.Create))
                {
                    bmp.Save(s, System.Drawing.Imaging.ImageFormat.Png);
                }
                DiagramDataPart diagram = slide.AddNewPart<DiagramDataPart>("rIdDgm");
                diagram.DataModelRoot = new DocumentFormat.OpenXml.Drawing.Diagrams.DataModelRoot(
                    "<dgm:dataModel xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"" + NS + "><dgm:ptLst>"
                    + "<dgm:pt modelId=\"{1}\" type=\"doc\"><dgm:prSet/><dgm:spPr/></dgm:pt>"
                    + "<dgm:pt modelId=\"{2}\" type=\"asst\"><dgm:prSet/><dgm:spPr/><dgm:t><a:bodyPr/><a:p><a:r><a:t>助理</a:t></a:r></a:p></dgm:t></dgm:pt>"
                    + "</dgm:ptLst></dgm:dataModel>");

                slide.Slide = new P.Slide("<p:sld" + NS + "><p:cSld>"
                    + "<p:bg><p:bgPr><a:gradFill><a:gsLst><a:gs pos=\"0\"><a:srgbClr val=\"FFFFFF\"/></a:gs><a:gs pos=\"100000\"><a:srgbClr val=\"000000\"/></a:gs></a:gsLst>"
                    + "<a:path path=\"circle\"/></a:gradFill><a:effectLst/></p:bgPr></p:bg><p:spTree>" + Tree
                    + "<p:sp><p:nvSpPr><p:cNvPr id=\"2\" name=\"正文\"/><p:cNvSpPr/><p:nvPr><p:ph idx=\"1\"/></p:nvPr></p:nvSpPr><p:spPr/>"
                    + "<p:txBody><a:bodyPr numCol=\"" + columns + "\"/><a:p><a:r><a:rPr><a:solidFill><a:srgbClr val=\"00FF00\"/></a:solidFill></a:rPr><a:t>春天来了</a:t></a:r></a:p></p:txBody></p:sp>"
                    + "<p:pic><p:nvPicPr><p:cNvPr id=\"3\" name=\"图片\"/><p:cNvPicPr/><p:nvPr/></p:nvPicPr>"
                    + "<p:blipFill><a:blip r:embed=\"rIdImg\"/><a:stretch><a:fillRect/></a:stretch></p:blipFill><p:spPr/></p:pic>"
                    + "<p:graphicFrame><p:nvGraphicFramePr><p:cNvPr id=\"4\" name=\"表格\"/><p:cNvGraphicFramePr/><p:nvPr/></p:nvGraphicFramePr>"
                    + "<p:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"0\" cy=\"0\"/></p:xfrm><a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/table\">"
                    + "<a:tbl><a:tblGrid><a:gridCol w=\"100\"/><a:gridCol w=\"100\"/></a:tblGrid><a:tr h=\"100\">"
                    + "<a:tc gridSpan=\"2\"><a:txBody><a:bodyPr/><a:p/></a:txBody></a:tc><a:tc hMerge=\"1\"><a:txBody><a:bodyPr/><a:p/></a:txBody></a:tc>"
                    + "</a:tr></a:tbl></a:graphicData></a:graphic></p:graphicFrame></p:spTree></p:cSld>"
                    + "<p:timing><p:tnLst><p:par><p:cTn id=\"1\"><p:iterate><p:tmPct val=\"10000\"/></p:iterate><p:childTnLst><p:animEffect transition=\"in\" filter=\"fade\">"
                    + "<p:cBhvr><p:cTn id=\"2\"/><p:tgtEl><p:spTgt spid=\"2\"/></p:tgtEl></p:cBhvr></p:animEffect></p:childTnLst></p:cTn></p:par></p:tnLst>"
                    + "<p:bldLst><p:bldP spid=\"2\" grpId=\"0\" build=\"p\"/><p:bldGraphic spid=\"5\" grpId=\"0\"><p:bldSub><a:bldChart bld=\"series\"/></p:bldSub></p:bldGraphic></p:bldLst>"
                    + "</p:timing></p:sld>");

                pres.Presentation = new P.Presentation("<p:presentation" + NS + "><p:sldMasterIdLst><p:sldMasterId id=\"2147483648\" r:id=\"rIdM\"/></p:sldMasterIdLst>"
                    + "<p:sldIdLst><p:sldId id=\"256\" r:id=\"rIdS\"/></p:sldIdLst><p:sldSz cx=\"9144000\" cy=\"6858000\"/><p:notesSz cx=\"6858000\" cy=\"9144000\"/></p:presentation>");
            }
            return path;
        }

        // ---- through DraleLio.QuestPing, as 024's WordPingAdapter calls it ----------------------

        [Fact]
        public void QuestPingGradesAPowerPointAnswerAndLeavesItUnchanged()
        {
            string rule = Quest("answer.pptx", 0, "SlideFind", Rule("PropKey=\"ParagraphColumnCount\" SlideNum=\"1\" TextCharactor=\"春天\"", "2"));

            string path = WriteAnswer(2);
            byte[] before = File.ReadAllBytes(path);
            QuestPing right = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);
            Assert.Equal(before, File.ReadAllBytes(path));

            WriteAnswer(1);
            QuestPing wrong = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = rule };
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("考生答案：1", wrong.ShowErr);
            Assert.Contains("第 1 个评分点", wrong.GradingMessage);
        }

        // ---- each OpenXML check kind -------------------------------------------------------------

        public static IEnumerable<object[]> CheckKinds()
        {
            yield return new object[] { "Body", "PropKey=\"SlideThemeFontSchemeName\" Define1=\"Office Theme\"", "环保" };
            yield return new object[] { "Transition", "PropKey=\"GradientPath\" SlideNum=\"1\"", "Circle" };
            yield return new object[] { "SlideFind", "PropKey=\"FillSolidColor\" SlideNum=\"1\" TextFrame=\"-1\" Define1=\"\" TextCharactor=\"春天\"", "00FF00" };
            yield return new object[] { "Table", "PropKey=\"MergeCells\" SlideNum=\"1\" TableNum=\"1\" Row=\"1\" Col=\"1\"", "合并第1行的1-2列" };
            yield return new object[] { "SmartArt", "PropKey=\"SmartArtNodeIsAssistantByText\" SlideNum=\"1\" Find=\"助理\"", "asst" };
            yield return new object[] { "AnimationSetting", "PropKey=\"AnimEffectFilter\" SlideNum=\"1\"", "fade" };
            yield return new object[] { "SlideMasterEffect", "PropKey=\"EffectTextCharactor\" ShapeNum=\"1\"", "内部资料" };
            yield return new object[] { "SlideMasterEffect", "PropKey=\"OutLineSolidColor\" Define1=\"\" Define2=\"\" Define3=\"\"", "FF0000|" };
            yield return new object[] { "AnimationSetting", "PropKey=\"AnimEffect_FadeTextType\" SlideNum=\"1\" Define1=\"春天\"", "el" };
            yield return new object[] { "TextEffect", "PropKey=\"ShapeAnimEffect_Options\" SlideNum=\"1\" TextCharactor=\"春天\"", "Paragraph" };
            yield return new object[] { "ShapePicExist", "PropKey=\"PicSize\" SlideNum=\"1\" PicFrame=\"1\"", "2*3" };
            yield return new object[] { "Chart", "PropKey=\"ChartAnimationEffectOptions_Sequence\" SlideNum=\"1\" ChartNum=\"1\"", "Series" };
        }

        [Theory]
        [MemberData(nameof(CheckKinds))]
        public void EachOpenXmlCheckKindReadsThePresentationReadOnly(string wepType, string findParams, string expected)
        {
            string path = WriteAnswer();
            byte[] before = File.ReadAllBytes(path);

            MSPptPing ping = Grade(Quest("answer.pptx", 0, wepType, Rule(findParams, expected)), out float score);

            Assert.True(score == 5f, ping.ShowErr);
            Assert.Equal(before, File.ReadAllBytes(path));
        }

        // ---- errors ------------------------------------------------------------------------------

        [Fact]
        public void AComOnlyCheckWithoutParseType1IsRefused()
        {
            WriteAnswer();
            MSPptPing ping = Grade(Quest("answer.pptx", 0, "SlideCustom", Rule("Define1=\"x\"", "x")), out float score);

            Assert.Equal(-1f, score);
            Assert.Contains("[SlideCustom]不存在OpenXML解析方式", ping.ShowErr);
        }

        [Fact]
        public void AMissingAnswerFileScoresNothing()
        {
            MSPptPing ping = Grade(Quest("absent.pptx", 0, "Table", Rule("PropKey=\"MergeCells\" SlideNum=\"1\"", "x")), out float score);

            Assert.Equal(0f, score);
            Assert.Contains("评分目标文件‘absent.pptx’不存在", ping.ShowErr);

            // a group that fails (a file name without a dot) leaves -1 though a later group passes
            WriteAnswer();
            string good = Quest("answer.pptx", 0, "AnimationSetting", Rule("PropKey=\"AnimEffectFilter\" SlideNum=\"1\"", "fade"));
            MSPptPing both = Grade(Quest("answer", 0, "AnimationSetting", Rule("PropKey=\"AnimEffectFilter\" SlideNum=\"1\"", "fade"))
                .Replace("</QuestItem>", good.Substring(good.IndexOf("<ScorePointGroup"))), out float bothScore);
            Assert.Equal(-1f, bothScore);
        }
    }
}
