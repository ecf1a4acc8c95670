/*
 * Reads a candidate's PowerPoint answer with the Open XML SDK and reports one property of a chosen
 * picture as text, or an error message. The property comes from OpvbKey.PropKey. Size and
 * background-removal checks look at the PicFrame-th picture on slide SlideNum. Effect-style and
 * recolour checks look at the PicFrame-th picture on the master reached through the first slide's
 * layout. Results go into KsAnswerTxt and failures into ErrInfo, and any exception in the XML
 * section becomes one generic message.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Drawing;
using FenlaFen.ParseParam;
using System.Drawing;
using Picture = DocumentFormat.OpenXml.Presentation.Picture;
using HslColor = DocumentFormat.OpenXml.Drawing.HslColor;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// 解析PPT中判断图片属性
    /// </summary>
    class PptParseParamOfShapePicExistXml : AbstractPptParseParamOfShapePicExist
    {
        /// <summary>
        /// 获取PPT中某张Picture属性的解析结果
        /// </summary>
        /// <param name="obj">考生作答的PPT文件</param>
        /// <param name="scoringResourcePath">评分资源路径</param>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksA = new KsAnswerOfString();

#region 解析属性类型获取解析接口

            // 考生作答之Open XML文档

            string csdaFilePath = obj as string;
            // obj is expected to be the answer file's path, so a non-string or empty value stops
            // here before any file is opened.
            if (string.IsNullOrEmpty(csdaFilePath))
            {
                ksA.ErrInfo = "[PptParseParamOfShapePicExistXml]目标文件为空！";
                return ksA;
            }

            // OpenXML形式
            PptShapePicExistEnum propType = PptShapePicExistEnum.NotSupport;
            try
            {
                // The parse ignores case, so "picsize" matches PicSize; an unknown key throws and
                // falls back to NotSupport.
                propType = (PptShapePicExistEnum)Enum.Parse(
                    typeof(PptShapePicExistEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propType = PptShapePicExistEnum.NotSupport;
            }

            // NotSupport is the sentinel for both a failed parse and a key that literally names
            // NotSupport.
            if (propType == PptShapePicExistEnum.NotSupport)
            {
                ksA.ErrInfo = "不支持的属性类型！";
                return ksA;
            }

            #endregion

            #region XML

            try
            {

                // SlideNum is 1-based, so zero or negative values are rejected before the package
                // is opened.
                if (this.SlideNum < 1)
                {
                    ksA.ErrInfo = "SlideNum参数为'" + this.SlideNum + "',设置错误!";
                    return ksA;
                }

                // Opened read-only: the candidate's file is only read, never rewritten.
                using (PresentationDocument ppdoc = PresentationDocument.Open(csdaFilePath, false))
                {

                    PresentationPart presentationPart = ppdoc.PresentationPart;

                    if (presentationPart != null && presentationPart.Presentation != null)
                    {

                        // Only these two properties read an ordinary slide; the master properties
                        // are handled in the else branch.
                        if (propType == PptShapePicExistEnum.PicSize || propType == PptShapePicExistEnum.IsPicBackgroundRemoval)
                        {

                            //  获取当前Slide的SlidePart
                            Presentation presentation = presentationPart.Presentation;
                            if (presentation.SlideIdList != null)
                            {
                                var slideIds = presentation.SlideIdList.ChildElements;



                                // This upper bound keeps the index SlideNum - 1 below in range;
                                // for example, SlideNum 3 on a two-slide deck is reported here.
                                if (this.SlideNum > slideIds.Count)
                                {
                                    ksA.ErrInfo = "SlideNum个数'" + this.SlideNum + "'大于考生作答幻灯片数量'" + slideIds.Count + "'。";
                                    return ksA;
                                }

                                // Slide order is the order of entries in the SlideIdList, and each
                                // entry is resolved to its part through the relationship id.
                                string relId = (slideIds[this.SlideNum - 1] as SlideId).RelationshipId;
                                SlidePart slidePart = (SlidePart)presentationPart.GetPartById(relId);
                                if (slidePart != null && slidePart.Slide != null)
                                {
                                    int picframe = 0;
                                    // Descendants walks in document order, so pictures nested in
                                    // groups are counted too; the 1-based counter means PicFrame 2
                                    // selects the second picture found.
                                    foreach (Picture bs in slidePart.Slide.Descendants<Picture>())
                                    {
                                        picframe++;
                                        if (picframe == this.PicFrame)
                                        {

                                            switch (propType)
                                            {
                                                case PptShapePicExistEnum.PicSize:

                                                    // The embed id is a relationship of the slide part,
                                                    // so it must be resolved on slidePart; a picture
                                                    // without an embedded blip throws into the catch.
                                                    string relImage = bs.BlipFill.Blip.Embed.Value;

                                                    ImagePart rimg = (ImagePart)slidePart.GetPartById(relImage);


                                                    // This measures the stored bitmap in pixels, not the
                                                    // size the picture is drawn at on the slide.
                                                    Image img = Image.FromStream(rimg.GetStream());

                                                    // Height comes first, so an image 800 wide and 600
                                                    // high gives "600*800".
                                                    ksA.KsAnswerTxt = img.Size.Height + "*" + img.Size.Width;
                                                    ksA.KsAnswerDescription = "图片高度和宽度为:'" + ksA.KsAnswerTxt + "'";
                                                    break;

                                                case PptShapePicExistEnum.IsPicBackgroundRemoval:

                                                    // 图片背景清除
                                                    DocumentFormat.OpenXml.Office2010.Drawing.BackgroundRemoval backgroundRemoval =
                                                        bs.Descendants<DocumentFormat.OpenXml.Office2010.Drawing.BackgroundRemoval>().
                                                        FirstOrDefault();

                                                    // Any backgroundRemoval element under the picture
                                                    // counts as removal, whatever its content.
                                                    ksA.KsAnswerTxt = backgroundRemoval == null ? "false" : "true";
                                                     break;



                                            }

                                            // Only the first picture whose count matches is
                                            // examined; finishing the loop means PicFrame was out
                                            // of range.
                                            return ksA;
                                            
                                        }
                                    }         
                                }
                             }

                            // Also reached when the SlideIdList is missing or the slide part has
                            // no slide.
                            ksA.ErrInfo = "从考生作答中未得到要求的图片信息!";

                         }
                        else if (propType == PptShapePicExistEnum.MasterPicStyle || propType == PptShapePicExistEnum.MasterPicRecolor)
                        {

                            // This branch has no null checks, so a deck without slides, layout or
                            // master throws and ends in the catch.
                            Presentation presentation = presentationPart.Presentation;

                            SlideIdList slideIdList = presentation.SlideIdList;

                            var slideIds = slideIdList.ChildElements;

                            // The master is reached through the first slide's layout, so in a file
                            // with several masters only that one is searched.
                            var slideId = slideIds[0] as SlideId;

                            string relId = slideId.RelationshipId;

                            SlidePart slidePart = (SlidePart)presentationPart.GetPartById(relId);//第一张Slide

                            SlideLayoutPart slideLayoutPart = slidePart.SlideLayoutPart;

                            SlideMasterPart slideMasterPart = slideLayoutPart.SlideMasterPart;

                            SlideMaster slideMaster = slideMasterPart.SlideMaster;

                            int picframe = 0;

                            // Pictures are counted on the master in the same 1-based,
                            // document-order way as on a slide.
                            foreach (Picture bs in slideMaster.Descendants<Picture>())
                            {
                                picframe++;
                                if (picframe == this.PicFrame)
                                {
                                    switch (propType)
                                    {
                                        case PptShapePicExistEnum.MasterPicStyle:

                                            // Any EffectList under the shape properties counts as
                                            // a style, even an empty one; missing shape properties
                                            // throw into the catch.
                                            if (bs.ShapeProperties.Descendants<EffectList>().FirstOrDefault() != null)
                                            {
                                                ksA.KsAnswerTxt = "true";
                                            }
                                            else
                                            {
                                                ksA.KsAnswerTxt = "false";
                                            }
                                            return ksA;

                                        case PptShapePicExistEnum.MasterPicRecolor:

                                            Duotone duotone =
                                              bs.BlipFill.Blip.Descendants<Duotone>().FirstOrDefault();

                                            if (duotone != null)
                                            {

                                                // A duotone counts as recolouring only if it holds
                                                // at least one colour in any of these six colour
                                                // models.
                                                if ((duotone.Descendants<PresetColor>().FirstOrDefault() != null)
                                                  || (duotone.Descendants<SystemColor>().FirstOrDefault() != null)||
                                                  (duotone.Descendants<SchemeColor>().FirstOrDefault() != null) ||
                                                  (duotone.Descendants<HslColor>().FirstOrDefault() != null) ||
                                                  (duotone.Descendants<RgbColorModelHex>().FirstOrDefault() != null) ||
                                                  (duotone.Descendants<RgbColorModelPercentage>().FirstOrDefault() != null))
                                                {

                                                    ksA.KsAnswerTxt = "true";
                                                    return ksA;
                                                }
                                            }
                                            ksA.KsAnswerTxt = "false";
                                            return ksA;

                                    }
                                }
                            }
                            // Reached when PicFrame is below 1 or above the number of pictures on
                            // the master.
                            ksA.ErrInfo = "未找到母版中的图片";
                        }

                        
                    }
                }
            }
            catch
            {
                // Every failure in this section collapses to one message, such as an unreadable
                // file, a non-presentation package or a missing element.
                ksA.ErrInfo = "无效属性信息";
            }

            #endregion

            // If the package has no presentation part, the result returns with neither an answer
            // nor an error set.
            return ksA;
        }
    }
}
