/*
 * Reports how a chosen shape's text is built by its animation on a .pptx slide. GetKsAnswer
 * validates the path, parses OpvbKey.PropKey into PptTextEffectEnum, opens the package read-only
 * and selects slide SlideNum. Only ShapeAnimEffect_Options is answered, by GetShpeAnimEffOpts.
 * That method asks GetShpIDByFind for the drawing id of the first shape whose text, assembled by
 * GetShapeText, contains TextCharactor. It then looks in the slide timing for the paragraph build
 * entry that targets that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using FenlaFen.ParseParam;


namespace FenlaFen.OpenXML
{
    class PptParseParamOfTextEffectXml : AbstractPptParseParamOfTextEffect
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString result = new KsAnswerOfString(); ;
            string fileFullName = obj as string;
            if (string.IsNullOrEmpty(fileFullName))
            {
                result.ErrInfo = "[PptParseParamOfTextEffectXml]目标文件为空！";
                return result;
            }
            PptTextEffectEnum textEffectEnu = PptTextEffectEnum.NotSupport;
            try
            {
                // The parse ignores case. Unknown or null keys become NotSupport and are rejected
                // below.
                textEffectEnu = (PptTextEffectEnum)Enum.Parse(typeof(PptTextEffectEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                textEffectEnu = PptTextEffectEnum.NotSupport;
            }
            if (textEffectEnu == PptTextEffectEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }
            try
            {
                using (PresentationDocument presentationDocument = PresentationDocument.Open(fileFullName, false))
                {
                    PresentationPart presentationPart = presentationDocument.PresentationPart;
                    if (presentationPart == null)
                    {
                        result.ErrInfo = "打开文件‘" + fileFullName + "’出错";
                        return result;
                    }
                    DocumentFormat.OpenXml.Presentation.Presentation presentation = presentationPart.Presentation;
                    // SlideIdList is read without a null check, so a presentation without one
                    // throws and ends in the catch.
                    var slideIdList = presentation.SlideIdList.ChildElements;
                    int slideTotal = slideIdList.Count;

                    // SlideNum is 1-based and only its upper bound is checked. A value of 0 or
                    // below throws on the index and ends in the catch.
                    if (SlideNum > slideTotal)
                    {
                        result.ErrInfo = "未在文件中找到指定的幻灯片！";
                        return result;
                    }
                    SlideId slideId = slideIdList[SlideNum - 1] as SlideId;
                    string relId = slideId.RelationshipId;
                    //获取当前幻灯片对应的part
                    SlidePart currentSlideFirst = presentationPart.GetPartById(relId) as SlidePart;
                    // Other supported kinds fall through and return a result with nothing set.
                    if (textEffectEnu == PptTextEffectEnum.ShapeAnimEffect_Options) //"ShapeAnimEffect一级Options
                    {
                        // Called inside the using block because the slide part is read from the
                        // still-open package.
                        return GetShpeAnimEffOpts(currentSlideFirst);
                    }
                }
            }
            catch
            {
                result.ErrInfo = "无效属性信息";
            }
            return result;
        }

        //"Shape动画效果-一级Options"
        /// <summary>
        ///  获取shape动画的效果 无内置动画返回空
        /// </summary>
        /// <param name="slidePart"></param>
        private KsAnswerOfString GetShpeAnimEffOpts(SlidePart slidePart)
        {
            // A non-empty id means GetShpIDByFind found a Timing element, so the Timing lookup
            // below does not return null. The first BuildParagraph whose spid equals that id
            // decides the answer. With no bld attribute it is the "整批发送" label; otherwise it is
            // the bld value through ToString.
            KsAnswerOfString result = new KsAnswerOfString();
            string stand_shapID = GetShpIDByFind(slidePart);
            if (!string.IsNullOrEmpty(stand_shapID))
            {
                if (slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildParagraph>() != null)
                {
                    IEnumerable<BuildParagraph> build = slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildParagraph>();
                    foreach (var item in build)
                    {
                        // Compares the id text with the spid text. For example, a shape with
                        // drawing id 4 matches a build entry with spid "4".
                        if (stand_shapID.Equals(item.ShapeId))
                        {
                            if (item.Build == null)
                            {
                                result.KsAnswerTxt = "整批发送";
                            }
                            else
                            {
                                result.KsAnswerTxt = item.Build.Value.ToString();
                            }
                            return result;
                        }
                    }
                }
            }
            // Reached when the slide has no Timing, no shape text contains TextCharactor, or no
            // build entry targets the shape.
            result.ErrInfo = "根据条件未找到考生设置的动画";
            return result;
        }


        //   Graphic Frame   ppt中的graphic frame实际上是存放着table或者chart，并且在xml中没有TextBody节点
        private string GetShpIDByFind(SlidePart slidePart)
        {
            // Only p:sp shapes are searched, and only when the slide has a Timing element. The
            // first shape in document order whose text contains TextCharactor (case-sensitive)
            // wins, and its cNvPr id is returned as text; if none matches, an empty string is
            // returned.
            Timing timing = slidePart.Slide.Descendants<Timing>().FirstOrDefault();
            string sdrwId = string.Empty;
            if (timing != null)
            {
                foreach (var drawobj in slidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.Shape>())
                {
                    string str = GetShapeText(drawobj);
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (str.Contains(this.TextCharactor))
                        {
                            sdrwId = drawobj.NonVisualShapeProperties.NonVisualDrawingProperties.Id.Value.ToString();
                            break;
                        }
                    }
                }
            }
            return sdrwId;
        }

        /// <summary>
        /// Joins the text runs of each paragraph with no separator and ends each non-empty
        /// paragraph with a line break; empty paragraphs add nothing. Runs "Hel" and "lo" in one
        /// paragraph and "World" in the next give "Hello", a newline, "World" and a newline. A
        /// search text that crosses paragraphs must therefore include the newline.
        /// </summary>
        private string GetShapeText(DocumentFormat.OpenXml.Presentation.Shape shp)
        {
            System.Text.StringBuilder shapeText = new System.Text.StringBuilder();
            foreach (DocumentFormat.OpenXml.Drawing.Paragraph paragraph in shp.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>())
            {
                System.Text.StringBuilder paraText = new StringBuilder();
                foreach (DocumentFormat.OpenXml.Drawing.Text t in paragraph.Descendants<DocumentFormat.OpenXml.Drawing.Text>())
                {
                    paraText.Append(t.Text);
                }
                if (paraText.Length > 0)
                {
                    shapeText.AppendLine(paraText.ToString());
                }
            }
            return shapeText.ToString();
        }
    }
}
