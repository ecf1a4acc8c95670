/*
 * Reads formatting details from the slide master behind a presentation's first slide and returns
 * them as text in a KsAnswerOfString. GetKsAnswer opens the file read-only and picks one of four
 * checks from the property key. Two checks walk the text of every layout under that master and
 * report outline or text fill colours. The other two find one user-drawn master shape and report
 * its text or rotation. GetSolidFill builds each colour answer, using ReadMasterDefaultSolidFill
 * when a paragraph sets no fill of its own and TestPPTContentChange_xml to turn theme colours into
 * Chinese labels. Colours for several paragraphs are joined with "|", and most failures go into
 * ErrInfo rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using FenlaFen.ParseParam;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// Holds no state of its own: every setting it reads (OpvbKey.PropKey, ShapeNum, Define1 to
    /// Define3) is declared outside this class, and each GetKsAnswer call opens and closes the file
    /// itself.
    /// </summary>
    class PptParseParamOfSlideMasterEffectXml : AbstractPptParseParamOfSlideMasterEffect
    {
        //---------------------------------------------------------------------
        public override KsAnswerOfString GetKsAnswer(Object obj, String scoringResourcePath)
        {

            // This object is returned on every path except the empty-path throw, so callers read
            // the outcome from KsAnswerTxt and ErrInfo.
            KsAnswerOfString ksAnswerOfString = new KsAnswerOfString();

            // obj must be the file path; a non-string object gives null here, which sends the call
            // to the throw in the else branch.
            string Output_PPTX = obj as string;

            // The whole check runs only for a non-empty path; an empty string and a null are
            // treated alike.
            if (!String.IsNullOrEmpty(Output_PPTX))
            {
                // Starts as NotSupport, so a key the parse rejects ends the call with an error
                // answer instead of an exception.
                PptSlideMasterEffectEnum pptSlideMasterEffectEnum = PptSlideMasterEffectEnum.NotSupport;
                try
                {
                    // The parse ignores case, so a key of "effectrotation" selects EffectRotation;
                    // a key that names no member throws and is caught just below.
                    pptSlideMasterEffectEnum = (PptSlideMasterEffectEnum)Enum.Parse(typeof(PptSlideMasterEffectEnum), OpvbKey.PropKey, true);
                }
                catch (Exception e)
                {
                    pptSlideMasterEffectEnum = PptSlideMasterEffectEnum.NotSupport;
                }

                // Covers both an unknown key and a key that names NotSupport itself; the file is
                // never opened in either case.
                if (pptSlideMasterEffectEnum == PptSlideMasterEffectEnum.NotSupport)
                {
                    ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                    return ksAnswerOfString;
                }

                try
                {
                    // Opened read-only (false) and disposed by the using block, so nothing is
                    // written back and the file is released even on the early returns inside.
                    using (PresentationDocument Open_pptxDoc = PresentationDocument.Open(Output_PPTX, false))
                    {
                        //--------------------------------------------------------
                        PresentationPart presentationPart = Open_pptxDoc.PresentationPart;
                        if (presentationPart == null)
                        {
                            // ErrInfo is set but holds empty text, and KsAnswerTxt is left
                            // untouched.
                            ksAnswerOfString.ErrInfo = "";
                            return ksAnswerOfString;
                        }

                        //---------------------------------------------------------
                        P.Presentation presentation = presentationPart.Presentation;
                        // Only the first slide is used. An empty slide list or a missing
                        // SlideIdList throws here and ends in the outer catch with "无效属性信息".
                        OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;
                        string sldRelatioshipId = (string)(slideIds[0] as P.SlideId).RelationshipId;
                        SlidePart slidePart = (SlidePart)presentationPart.GetPartById(sldRelatioshipId);
                        // The chain from slide to layout to master yields the master that the
                        // first slide uses, even when the file has several masters.
                        SlideMasterPart slideMasterPart = slidePart.SlideLayoutPart.SlideMasterPart;
                        P.SlideMaster slideMaster = slideMasterPart.SlideMaster;
                        //---------------------------------------------------------   


                        IEnumerable<P.Shape> shapes = slideMaster.Descendants<P.Shape>();
                        // Descendants is evaluated lazily, so the rotation and text checks walk
                        // the master's shapes again when they enumerate this sequence.
                        int shape_count = shapes.Count();

                        // 1-based position among the user-drawn master shapes; it advances only
                        // for shapes that pass the userDrawn test.
                        int index_num = 0;

                        // Set to 1 only for the rotation and text checks, which need the shape
                        // walk after the switch; the two colour cases do all their work inside the
                        // switch.
                        int flag = 0;
                        switch (pptSlideMasterEffectEnum)
                        {
                            // Outline colour check. Define1 is a "|"-separated list of placeholder
                            // types to keep (blank keeps all), Define2 is matched as a substring
                            // of the paragraph level, and Define3 is matched as a substring of the
                            // upper-cased paragraph text. Each matching paragraph adds one colour
                            // and a "|" to KsAnswerTxt.
                            case PptSlideMasterEffectEnum.OutLineSolidColor:
                                string level = this.Define1.ToUpper();
                                string type = this.Define2.ToUpper();
                                // Walks the layouts that belong to the master, not the master's
                                // own shapes or the slide, so the colours reported are those set
                                // on layout text.
                                foreach (SlideLayoutPart slideLayoutPart in slideMasterPart.SlideLayoutParts)
                                {
                                    foreach (P.Shape shape in slideLayoutPart.SlideLayout.Descendants<P.Shape>())
                                    {
                                        string shapeType = "";
                                        try
                                        {
                                            // A shape with no placeholder throws a null reference
                                            // here. The empty catch below then skips that shape
                                            // silently. A placeholder without a type is "obj", the
                                            // default type, such as a content placeholder.
                                            shapeType = (shape.Descendants<P.PlaceholderShape>().FirstOrDefault().Type ?? new EnumValue<P.PlaceholderValues>(P.PlaceholderValues.Object)).ToString().ToUpper();
                                            // For example, level "TITLE|CTRTITLE" keeps a shape
                                            // whose placeholder type reads "CTRTITLE" and skips
                                            // one reading "BODY"; GetIsEquals compares whole
                                            // items, not substrings.
                                            if (!string.IsNullOrWhiteSpace(level) && !GetIsEquals(shapeType, level))
                                                continue;

                                            // Every text body of the shape is visited, so with
                                            // blank filters each body still gives its first
                                            // paragraph, because the break below leaves only the
                                            // paragraph loop.
                                            foreach (P.TextBody textbody in shape.Descendants<P.TextBody>())
                                            {
                                                if (textbody.Descendants<A.Paragraph>() == null)
                                                    continue;

                                                foreach (A.Paragraph paragraph in textbody.Descendants<A.Paragraph>())
                                                {
                                                    // Upper-cased so the Define3 match ignores case; for
                                                    // example, Define3 "abc" finds "ABC" in the
                                                    // paragraph.
                                                    string text = paragraph.InnerText.ToUpper();
                                                    // A paragraph with no pPr or no lvl attribute gets
                                                    // "-1", which ReadMasterDefaultSolidFill later reads
                                                    // as level 1.
                                                    string pLevel = paragraph.ParagraphProperties == null || paragraph.ParagraphProperties.Level == null ? "-1" : paragraph.ParagraphProperties.Level.ToString();
                                                    // Both tests are substring tests. An empty type or
                                                    // Define3 matches every paragraph, and type "1"
                                                    // matches both level "1" and the "-1" of an unset
                                                    // level.
                                                    if (pLevel.Contains(type) && text.Contains(this.Define3.ToUpper()))
                                                    {
                                                        string returnText = "false";
                                                        // The outline is taken from the whole text body, not
                                                        // from the matched paragraph, so every matched
                                                        // paragraph of one body reads the same first a:ln.
                                                        A.Outline outline = textbody.Descendants<A.Outline>().FirstOrDefault();
                                                        A.SolidFill solidFill = null;
                                                        A.NoFill noFill = null;
                                                        if (outline != null)
                                                        {
                                                            solidFill = outline.Descendants<A.SolidFill>().FirstOrDefault();
                                                            // A NoFill under the outline means the outline is
                                                            // switched off. With no SolidFill beside it, the
                                                            // result is "false" and the master default is not
                                                            // consulted.
                                                            noFill = outline.Descendants<A.NoFill>().FirstOrDefault();

                                                        }
                                                        // The master's text style decides only when there is
                                                        // no outline or the outline sets neither kind of
                                                        // fill; fillType 1 asks for a SolidFill whose parent
                                                        // is a:ln.
                                                        if (solidFill == null && noFill == null)
                                                        {
                                                            solidFill = ReadMasterDefaultSolidFill(slideMaster, pLevel, shapeType, 1);
                                                        }

                                                        // An RGB fill gives its hex value, a scheme colour
                                                        // gives Chinese labels, and no fill gives "false".
                                                        returnText = GetSolidFill(solidFill, presentationPart);
                                                        // Results accumulate with a trailing separator; for
                                                        // example, two matches give "FF0000|false|".
                                                        ksAnswerOfString.KsAnswerTxt = ksAnswerOfString.KsAnswerTxt + returnText + "|";
                                                    }
                                                    // With both Define2 and Define3 blank, only the
                                                    // first paragraph of each text body is reported.
                                                    if (string.IsNullOrWhiteSpace(type) && string.IsNullOrWhiteSpace(this.Define3))
                                                        break;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                break;
                            // Text fill colour check. It uses the same three filters and the same
                            // walk as the outline case; only the way the fill is found differs.
                            case PptSlideMasterEffectEnum.OutLineFillSolidColor:
                                level = this.Define1.ToUpper();
                                type = this.Define2.ToUpper();
                                foreach (SlideLayoutPart slideLayoutPart in slideMasterPart.SlideLayoutParts)
                                {
                                    foreach (P.Shape shape in slideLayoutPart.SlideLayout.Descendants<P.Shape>())
                                    {
                                        string shapeType = "";
                                        try
                                        {
                                            shapeType = (shape.Descendants<P.PlaceholderShape>().FirstOrDefault().Type ?? new EnumValue<P.PlaceholderValues>(P.PlaceholderValues.Object)).ToString().ToUpper();
                                            if (!string.IsNullOrWhiteSpace(level) && !GetIsEquals(shapeType, level))
                                                continue;

                                            foreach (P.TextBody textbody in shape.Descendants<P.TextBody>())
                                            {
                                                if (textbody.Descendants<A.Paragraph>() == null)
                                                    continue;

                                                foreach (A.Paragraph paragraph in textbody.Descendants<A.Paragraph>())
                                                {
                                                    string text = paragraph.InnerText.ToUpper();
                                                    string pLevel = paragraph.ParagraphProperties == null || paragraph.ParagraphProperties.Level == null ? "-1" : paragraph.ParagraphProperties.Level.ToString();
                                                    if (pLevel.Contains(type) && text.Contains(this.Define3.ToUpper()))
                                                    {
                                                        string returnText = "false";
                                                        A.SolidFill solidFill = null;
                                                        // Keeps the last SolidFill in the body whose direct
                                                        // parent is not a:ln, so outline colours are
                                                        // excluded and, with several runs, the last fill in
                                                        // document order wins.
                                                        foreach (A.SolidFill drawFill in textbody.Descendants<A.SolidFill>())
                                                        {
                                                            if (drawFill != null && drawFill.Parent.LocalName != "ln")
                                                                solidFill = drawFill;
                                                        }
                                                        // An explicit NoFill in the text leaves solidFill
                                                        // null and the answer "false"; the master default is
                                                        // read only when the body sets neither kind of fill.
                                                        if (solidFill == null)
                                                        {
                                                            A.NoFill noFill = null;
                                                            foreach (A.NoFill drawNoFill in textbody.Descendants<A.NoFill>())
                                                            {
                                                                if (drawNoFill != null && drawNoFill.Parent.LocalName != "ln")
                                                                    noFill = drawNoFill;
                                                            }
                                                            if (noFill == null)
                                                            {
                                                                // fillType 0 asks the master for a SolidFill whose
                                                                // parent is not a:ln, that is, a text fill rather
                                                                // than an outline fill.
                                                                solidFill = ReadMasterDefaultSolidFill(slideMaster, pLevel, shapeType, 0);
                                                            }
                                                        }
                                                        returnText = GetSolidFill(solidFill, presentationPart);
                                                        ksAnswerOfString.KsAnswerTxt = ksAnswerOfString.KsAnswerTxt + returnText + "|";
                                                    }
                                                    if (string.IsNullOrWhiteSpace(type) && string.IsNullOrWhiteSpace(this.Define3))
                                                        break;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                break;
                            // Both cases share the user-drawn shape walk that follows the switch.
                            case PptSlideMasterEffectEnum.EffectRotation:
                            case PptSlideMasterEffectEnum.EffectTextCharactor:
                                flag = 1;
                                break;
                            // Any other member produces no answer text and no ErrInfo.
                            default:
                                break;
                        }
                        if (flag != 0)
                        {
                            // Walks the master's own shapes, unlike the colour checks, which walk
                            // its layouts.
                            foreach (P.Shape shape in shapes)
                            {
                                // __vblock ends up true only when the shape's nvPr has a userDrawn
                                // attribute with a true value; a missing or false attribute skips
                                // the shape without advancing index_num.
                                bool __vblock = false;
                                bool __vhas_value = false;
                                if (shape.Descendants<P.ApplicationNonVisualDrawingProperties>().FirstOrDefault() != null
                                        && shape.Descendants<P.ApplicationNonVisualDrawingProperties>().FirstOrDefault().UserDrawn != null)
                                {
                                    __vhas_value = shape.Descendants<P.ApplicationNonVisualDrawingProperties>().FirstOrDefault().UserDrawn.HasValue;
                                    __vblock = __vhas_value ? shape.Descendants<P.ApplicationNonVisualDrawingProperties>().FirstOrDefault().UserDrawn.Value : false;
                                }
                                if (!__vblock)
                                    continue;
                                index_num++;
                                // ShapeNum picks the n-th user-drawn shape counting from 1, and -1
                                // takes the first one. For ShapeNum 2, the first user-drawn shape
                                // is skipped and the second one answers.
                                if (index_num != this.ShapeNum && this.ShapeNum != -1)
                                {
                                    continue;
                                }

                                switch (pptSlideMasterEffectEnum)
                                {
                                    case PptSlideMasterEffectEnum.EffectTextCharactor:
                                        // InnerText joins all text of the shape with no separator
                                        // between paragraphs.
                                        ksAnswerOfString.KsAnswerTxt = shape.InnerText;
                                        break;
                                    case PptSlideMasterEffectEnum.EffectRotation:
                                        // Rotation is stored in 60000ths of a degree, so 5400000
                                        // gives "90". Integer division drops fractions (2730000
                                        // gives "45"), a missing rot gives "0", and a shape
                                        // without xfrm leaves the answer unset.
                                        if (shape.Descendants<A.Transform2D>().FirstOrDefault() != null)
                                            ksAnswerOfString.KsAnswerTxt = (shape.Descendants<A.Transform2D>().FirstOrDefault().Rotation == null ? 0 : shape.Descendants<A.Transform2D>().FirstOrDefault().Rotation.Value / 60000).ToString();
                                        break;
                                }
                                // Returns on the first shape that passes both tests, so at most
                                // one shape answers; if none passes, the method sets no answer
                                // text.
                                return ksAnswerOfString;
                            }
                        }
                    }

                }
                catch
                {
                    // Any exception while opening or walking the file ends here, such as a file
                    // that is not a valid package or a deck with no slides. Whatever was written
                    // to the answer before the exception stays in it.
                    ksAnswerOfString.ErrInfo = "无效属性信息";
                }
            }
            else
            {
                // A null, empty or non-string obj is the one input that makes GetKsAnswer throw to
                // its caller.
                throw new Exception("[PptParseParamOfSlideMasterEffectXml]目标文件为空！");
            }
            return ksAnswerOfString;
            //---------------------------------------------------------
            //---------------------------------------------------------
        }



        //---------------------------------------------------------------------
        public string TestPPTContentChange_xml(string tTestSource, PresentationPart presPart, string tTestContent)
        {
            //1.获取当前系统版本
            string sysVersion = System.Environment.OSVersion.ToString();

            // Maps a code to a Chinese display name. tTestSource selects the table and
            // tTestContent the entry. A code no table knows gives the empty string, and presPart
            // is read only by the SchemeColorName2 table.
            string tTestResultNameActualValue = "";
            switch (tTestSource)
            {

                // Preset text effect table: the codes "-2" and "0" to "29" map to effect names,
                // and for "0", "4" and "27" the name chosen depends on whether sysVersion equals
                // "Win7".
                case "PresetTextEffect":
                    switch (tTestContent)
                    {
                        case "-2":
                            tTestResultNameActualValue = "未使用 或 设置过了其它，其样式就测不准了";
                            break;
                        case "0":
                            //|新页面|
                            tTestResultNameActualValue = sysVersion == "Win7" ? "填充 - 淡紫，文本 2，轮廓 - 背景 2" : "填充 - 茶色，文本 2，轮廓 - 背景 2";
                            break;
                        case "1":
                            //|新页面 1|
                            tTestResultNameActualValue = "填充 - 无，轮廓 - 强调文字颜色 2";
                            break;
                        case "2":
                            //|新页面 2|
                            tTestResultNameActualValue = "填充 - 白色，投影";
                            break;
                        case "3":
                            //|新页面 3|
                            tTestResultNameActualValue = "填充 - 白色，轮廓 - 强调文字颜色 1";
                            break;
                        case "4":
                            //|新页面 4|
                            tTestResultNameActualValue = sysVersion == "Win7" ? "填充 - 橙色，强调文字颜色 3，轮廓 - 文本 2" : "填充 - 橄榄色，强调文字颜色 3，轮廓 - 文本 2";
                            break;
                        case "5":
                            //|新页面 5|
                            tTestResultNameActualValue = "填充 - 蓝色，透明强调文字颜色 1，轮廓 - 强调文字颜色 1";
                            break;
                        case "6":
                            //|新页面 6|
                            tTestResultNameActualValue = "填充 - 橙色，强调文字颜色 6，轮廓 - 强调文字颜色 6，发光 - 强调文字颜色 6";
                            break;
                        case "7":
                            //|新页面 7|
                            tTestResultNameActualValue = "填充 - 蓝色，文本，内部阴影";
                            break;
                        case "8":
                            //|新页面 8|
                            tTestResultNameActualValue = "填充 - 蓝色，强调文字颜色 1，内部阴影 - 强调文字颜色 1";
                            break;
                        case "9":
                            //|新页面 9|
                            tTestResultNameActualValue = "填充 - 橄榄色，强调文字颜色 3，轮廓 - 强调文字颜色 3，内部阴影";
                            break;
                        case "10":
                            //|新页面 10|
                            tTestResultNameActualValue = "填充 - 白色，渐变轮廓 - 强调文字颜色 1";
                            break;
                        case "11":
                            //|新页面 11|
                            tTestResultNameActualValue = "填充 - 橙色，强调文字颜色 6，渐变轮廓 - 强调文字颜色 6";
                            break;
                        case "12":
                            //|新页面 12|
                            tTestResultNameActualValue = "渐变填充 - 灰色，轮廓 - 灰色";
                            break;
                        case "13":
                            //|新页面 13|
                            tTestResultNameActualValue = "渐变填充 - 蓝色，强调文字颜色 1";
                            break;
                        case "14":
                            //|新页面 14|
                            tTestResultNameActualValue = "填充 - 红色，强调文字颜色 2，双轮廓 - 强调文字颜色 2";
                            break;
                        case "15":
                            //|新页面 15|
                            tTestResultNameActualValue = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色，发光 - 强调文字颜色 2";
                            break;
                        case "16":
                            //|新页面 16|
                            tTestResultNameActualValue = "渐变填充 - 橙色，强调文字颜色 6，内部阴影";
                            break;
                        case "17":
                            //|新页面 17|
                            tTestResultNameActualValue = "渐变填充 - 黑色，轮廓 - 白色，外部阴影";
                            break;
                        case "18":
                            //|新页面 18|
                            tTestResultNameActualValue = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色";
                            break;
                        case "19":
                            //|新页面 19|
                            tTestResultNameActualValue = "渐变填充 - 紫色，强调文字颜色 4，映像";
                            break;
                        case "20":
                            //|新页面 20|
                            tTestResultNameActualValue = "填充 - 白色，暖色粗糙棱台";
                            break;
                        case "21":
                            //|新页面 21|
                            tTestResultNameActualValue = "填充 - 白色，背景 1，金属棱台";
                            break;
                        case "22":
                            //|新页面 22|
                            tTestResultNameActualValue = "填充 - 红色，强调文字颜色 2，暖色粗糙棱台";
                            break;
                        case "23":
                            //|新页面 23|
                            tTestResultNameActualValue = "填充 - 橄榄色，强调文字颜色 3，粉状棱台";
                            break;
                        case "24":
                            //|新页面 24|
                            tTestResultNameActualValue = "填充 - 蓝色，强调文字颜色 1，塑料棱台，映像";
                            break;
                        case "25":
                            //|新页面 25|
                            tTestResultNameActualValue = "填充 - 水绿色，透明强调文字颜色 5，浅色棱台";
                            break;
                        case "26":
                            //|新页面 26|
                            tTestResultNameActualValue = "填充 - 橙色，强调文字颜色 6，暖色粗糙棱台";
                            break;
                        case "27":
                            //|新页面 27|
                            tTestResultNameActualValue = sysVersion == "Win7" ? "填充 - 褐色，强调文字颜色 2，粗糙棱台" : "填充 - 红色，强调文字颜色 2，粗糙棱台";
                            break;
                        case "28":
                            //|新页面 28|
                            tTestResultNameActualValue = "填充 - 紫色，强调文字颜色 4，外部阴影 - 强调文字颜色 4，软边缘棱台";
                            break;
                        case "29":
                            //|新页面 29|
                            tTestResultNameActualValue = "填充 - 蓝色，强调文字颜色 1，金属棱台，映像";
                            break;
                    }
                    break;
                // Theme colour names: both the long forms and the short XML forms such as bg1 or
                // tx1 are accepted, and matching is exact and case-sensitive.
                case "ThemeColorName1":
                    switch (tTestContent)
                    {
                        case "none":
                            //|无|
                            tTestResultNameActualValue = "无";
                            break;
                        case "accent1":
                            //|强调文字颜色 1|
                            tTestResultNameActualValue = "强调文字颜色 1";
                            break;
                        case "accent2":
                            //|强调文字颜色 2|
                            tTestResultNameActualValue = "强调文字颜色 2";
                            break;
                        case "accent3":
                            //|强调文字颜色 3|
                            tTestResultNameActualValue = "强调文字颜色 3";
                            break;
                        case "accent4":
                            //|强调文字颜色 4|
                            tTestResultNameActualValue = "强调文字颜色 4";
                            break;
                        case "accent5":
                            //|强调文字颜色 5|
                            tTestResultNameActualValue = "强调文字颜色 5";
                            break;
                        case "accent6":
                            //|强调文字颜色 6|
                            tTestResultNameActualValue = "强调文字颜色 6";
                            break;
                        case "background1":
                        case "bg1":
                            //|背景 1|
                            tTestResultNameActualValue = "背景 1";
                            break;
                        case "background2":
                        case "bg2":
                            //|背景 2|
                            tTestResultNameActualValue = "背景 2";
                            break;
                        case "hyperlink":
                            //|超链接颜色|
                            tTestResultNameActualValue = "超链接颜色";
                            break;
                        case "followedHyperlink":
                            //|已访问的超链接颜色|
                            tTestResultNameActualValue = "已访问的超链接颜色";
                            break;
                        case "dark1":
                        case "dk1":
                            //|深色主色 1|
                            tTestResultNameActualValue = "深色主色 1";
                            break;
                        case "dark2":
                        case "dk2":
                            //|深色主色 2|
                            tTestResultNameActualValue = "深色主色 2";
                            break;
                        case "light1":
                        case "lt1":
                            //|浅色主色 1|
                            tTestResultNameActualValue = "浅色主色 1";
                            break;
                        case "light2":
                        case "lt2":
                            //|浅色主色 2|
                            tTestResultNameActualValue = "浅色主色 2";
                            break;
                        case "text1":
                        case "tx1":
                            //|文字 1|
                            tTestResultNameActualValue = "文字 1";
                            break;
                        case "text2":
                        case "tx2":
                            //|文字 2|	
                            tTestResultNameActualValue = "文字 2";
                            break;
                    }
                    break;
                // Reads the theme name of the presentation's first slide master, which is not
                // necessarily the master GetKsAnswer followed from the first slide. A master
                // without a theme part or theme name makes this line throw.
                case "SchemeColorName2":
                    string tThemeName = presPart.SlideMasterParts.FirstOrDefault().ThemePart.Theme.Name.ToString();
                    // The codes "0" to "9" are looked up in one of three tables chosen by theme
                    // name; only the first two give colour names.
                    if (tThemeName == "Office 主题")
                    {
                        switch (tTestContent)
                        {
                            case "0":
                                //|白色|
                                tTestResultNameActualValue = "白色";
                                break;
                            case "1":
                                //|黑色|
                                tTestResultNameActualValue = "黑色";
                                break;
                            case "2":
                                //|灰色-25%|	
                                tTestResultNameActualValue = "灰色-25%";
                                break;
                            case "3":
                                //|蓝-灰|
                                tTestResultNameActualValue = "蓝-灰";
                                break;
                            case "4":
                                //|蓝色|
                                tTestResultNameActualValue = "蓝色";
                                break;
                            case "5":
                                //|橙色|
                                tTestResultNameActualValue = "橙色";
                                break;
                            case "6":
                                //|灰色-50%|	
                                tTestResultNameActualValue = "灰色-50%";
                                break;
                            case "7":
                                //|金色|
                                tTestResultNameActualValue = "金色";
                                break;
                            case "8":
                                //|蓝色|
                                tTestResultNameActualValue = "蓝色";
                                break;
                            case "9":
                                //|绿色|
                                tTestResultNameActualValue = "绿色";
                                break;
                        }
                    }
                    else if (tThemeName == "历史主题")
                    {
                        // In this table several codes share a name; for example, "1", "3" and "7"
                        // all give "黑色".
                        switch (tTestContent)
                        {
                            case "0":
                                //|白色|
                                tTestResultNameActualValue = "白色";
                                break;
                            case "1":
                                //|黑色|
                                tTestResultNameActualValue = "黑色";
                                break;
                            case "2":
                                tTestResultNameActualValue = "灰色-50%";
                                break;
                            case "3":
                                tTestResultNameActualValue = "黑色";
                                break;
                            case "4":
                                tTestResultNameActualValue = "水绿色";
                                break;
                            case "5":
                                tTestResultNameActualValue = "靛蓝";
                                break;
                            case "6":
                                tTestResultNameActualValue = "白色";
                                break;
                            case "7":
                                tTestResultNameActualValue = "黑色";
                                break;
                            case "8":
                                tTestResultNameActualValue = "水绿色";
                                break;
                            case "9":
                                tTestResultNameActualValue = "靛蓝";
                                break;
                        }
                    }
                    else
                    {
                        // Any theme name other than the two above falls here, so the code is
                        // reported by its column position only.
                        switch (tTestContent)
                        {
                            case "0":
                                //df |第一列|
                                tTestResultNameActualValue = "第一列";
                                break;

                            case "1":
                                //df |第二列|	
                                tTestResultNameActualValue = "第二列";
                                break;

                            case "2":
                                //df |第三列|	
                                tTestResultNameActualValue = "第三列";
                                break;

                            case "3":
                                //df |第四列|	
                                tTestResultNameActualValue = "第四列";
                                break;

                            case "4":
                                //df |第五列|	
                                tTestResultNameActualValue = "第五列";
                                break;

                            case "5":
                                //df |第六列|	
                                tTestResultNameActualValue = "第六列";
                                break;

                            case "6":
                                //df |第七列|	
                                tTestResultNameActualValue = "第七列";
                                break;

                            case "7":
                                //df |第八列|	
                                tTestResultNameActualValue = "第八列";
                                break;

                            case "8":
                                //df |第九列|	
                                tTestResultNameActualValue = "第九列";
                                break;

                            case "9":
                                //df |第十列|	
                                tTestResultNameActualValue = "第十列";
                                break;
                        }
                    }
                    break;
            }

            // Empty when tTestSource or tTestContent matches no case.
            return tTestResultNameActualValue;

        }
        //---------------------------------------------------------------------

        /// <summary>
        /// 判断字符串是否等于以“|”分隔的任一项（不区分大小写）
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        private bool GetIsEquals(string str1, string str2)
        {
            // Upper-cases both sides, splits str2 on "|" while dropping empty items, and returns
            // true on the first exact item match. ("ctrTitle", "TITLE|CTRTITLE") gives true,
            // ("TITLE", "SUBTITLE") gives false, and a str2 of "" or "|" always gives false.
            bool isequals = false;
            str1 = str1.ToUpper();
            str2 = str2.ToUpper();

            var strnews = str2.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var strnew in strnews)
            {
                if (str1.Equals(strnew))
                {
                    isequals = true;
                    break;
                }
            }
            return isequals;
        }

        /// <summary>
        /// Turns a fill into answer text. A null fill, or a fill that is neither an RGB nor a
        /// scheme colour, gives "false". An RGB fill gives its hex value as stored, such as
        /// "FF0000". A scheme colour gives the SchemeColorName2 label, a space and the
        /// ThemeColorName1 label, plus an optional tint or shade.
        /// </summary>
        private string GetSolidFill(A.SolidFill solidFill, PresentationPart prePart)
        {
            string returnText = "false";
            string lumType = "";
            string returnType = "";
            string te1 = "";
            string te2 = "";

            if (solidFill != null)
            {
                if (solidFill.RgbColorModelHex != null)
                {
                    returnText = (solidFill.RgbColorModelHex.Val).ToString();
                }
                else if (solidFill.SchemeColor != null)
                {
                    // The scheme value feeds two lookups: its name, lower-cased, for the
                    // ThemeColorName1 table, and its integer value for the SchemeColorName2 table.
                    lumType = solidFill.SchemeColor.Val.Value.ToString().ToLower();
                    returnType = Convert.ToInt32(solidFill.SchemeColor.Val.Value).ToString();

                    // lumOff is checked first, so a colour with lumMod 60000 and lumOff 40000 is
                    // reported only as "淡色 40%".
                    if (solidFill.SchemeColor.Descendants<A.LuminanceOffset>().FirstOrDefault() != null)
                    {
                        // Values are in thousandths of a percent, so 40000 gives "淡色 40%".
                        int valNumber = (Int32)solidFill.SchemeColor.Descendants<A.LuminanceOffset>().FirstOrDefault().Val.Value;
                        te1 = "淡色 " + (valNumber / 1000) + "%";
                    }
                    else if (solidFill.SchemeColor.Descendants<A.LuminanceModulation>().FirstOrDefault() != null)
                    {
                        int valNumber = (Int32)solidFill.SchemeColor.Descendants<A.LuminanceModulation>().FirstOrDefault().Val.Value;
                        // lumMod keeps a share of the luminance, so 75000 (75%) is reported as
                        // darkened by the rest: "深色 25%".
                        te2 = "深色 " + (100 - (valNumber / 1000)) + "%";
                    }

                    lumType = TestPPTContentChange_xml("ThemeColorName1", prePart, lumType);
                    returnType = TestPPTContentChange_xml("SchemeColorName2", prePart, returnType);
                    // For example, labels "第五列" and "强调文字颜色 1" with lumOff 40000 give "第五列 强调文字颜色
                    // 1,淡色 40%". Without lumOff or lumMod the comma part is left out, and a label
                    // that no table knows becomes empty text.
                    returnText = returnType + " " + lumType
                               + ((string.IsNullOrWhiteSpace(te1 + te2)) ? "" : "," + te1 + te2);
                }
            }
            return returnText;
        }

        /// <summary>
        /// Finds a fallback colour in the master's p:txStyles for a paragraph that sets none. level
        /// is the paragraph level text and type the upper-cased placeholder type; fillType 0 asks
        /// for a text fill and 1 for an outline fill. Returns null when nothing fits, which
        /// GetSolidFill reports as "false".
        /// </summary>
        private A.SolidFill ReadMasterDefaultSolidFill(P.SlideMaster slideMaster, string level, string type, int fillType)
        {
            A.SolidFill solidFill = null;
            // A master with no txStyles leaves this null, and the Count call below then throws;
            // the per-shape catch in GetKsAnswer absorbs that and skips the shape.
            P.TextStyles txtStyles = slideMaster.Descendants<P.TextStyles>().FirstOrDefault();
            for (int i = 0; i < txtStyles.Count(); i++)
            {
                // Dropping "-" turns the unset level "-1" into "1", while a stored level such as
                // "2" stays as it is and gives "lvl2".
                string tmpLevel = level.Replace("-", "");
                // Any type containing "TITLE" (TITLE, CTRTITLE, and also SUBTITLE) uses
                // titleStyle, any type containing "BODY" uses bodyStyle, and every other type,
                // such as OBJ, uses otherStyle.
                string tmpType = (type.Contains("TITLE") ? "TitleStyle" : (type.Contains("BODY") ? "BodyStyle" : "OtherStyle")).ToUpper();

                // Names are compared upper-cased, so the element "titleStyle" matches
                // "TITLESTYLE".
                if (txtStyles.ElementAt(i).LocalName.ToUpper().Contains(tmpType))
                {
                    for (int j = 0; j < txtStyles.ElementAt(i).Count(); j++)
                    {
                        // A child such as lvl1pPr only qualifies the style element; "lvl1" matches
                        // "lvl1pPr" here, but the fill is not searched inside that child.
                        if (txtStyles.ElementAt(i).ElementAt(j).LocalName.Contains(String.Format("lvl{0}", tmpLevel)))
                        {
                            // The search covers every SolidFill under the whole style element in
                            // document order, so the first fill of the requested kind is returned
                            // even if it sits under a different level than the one matched above.
                            foreach (A.SolidFill drawFill in txtStyles.ElementAt(i).Descendants<A.SolidFill>())
                            {
                                // fillType 0 keeps fills whose direct parent is not a:ln, and
                                // fillType 1 keeps only fills directly inside a:ln; any other
                                // fillType matches nothing.
                                if (drawFill != null && ((fillType == 0 && drawFill.Parent.LocalName != "ln") || (fillType == 1 && drawFill.Parent.LocalName == "ln")))
                                {
                                    solidFill = drawFill;
                                    return solidFill;
                                }
                            }
                        }
                    }
                }
            }
            // Null here means no style of the right type has that level, or none of its fills is
            // of the requested kind.
            return solidFill;
        }

        //------------------------------------------------------------------------- 
    }
}
