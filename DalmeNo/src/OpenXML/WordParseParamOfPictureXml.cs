/*
 * Reads one picture-related property from a Word document's main part and returns it as text in a
 * KsAnswerOfString. The property is chosen by parsing OpvbKey.PropKey into WordPictureEnu. Most
 * branches select pictures whose drawing name or description contains Pic_Name, then report a
 * name, an existence flag, a width or height, an artistic-effect flag or an effect-list flag.
 * Other branches count pictures or describe embedded OLE objects, filtered and formatted according
 * to Define1. Failures end up in ErrInfo instead of being thrown.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Drawing.Pictures;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Office2010;
using DocumentFormat.OpenXml.Office2010.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Vml.Office;
using DocumentFormat.OpenXml.Vml;
using DalmeNo.ParseParam;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Picture = DocumentFormat.OpenXml.Drawing.Pictures.Picture;
using NonVisualDrawingProperties = DocumentFormat.OpenXml.Drawing.Pictures.NonVisualDrawingProperties;
using EmbeddedObject = DocumentFormat.OpenXml.Wordprocessing.EmbeddedObject;
using OleObject = DocumentFormat.OpenXml.Vml.Office.OleObject;
using Shape = DocumentFormat.OpenXml.Vml.Shape;
using BlipExtension = DocumentFormat.OpenXml.Drawing.BlipExtension;
using ImageProperties = DocumentFormat.OpenXml.Office2010.Drawing.ImageProperties;
using EffectList = DocumentFormat.OpenXml.Drawing.EffectList;

namespace DalmeNo.OpenXML
{
    internal class WordParseParamOfPictureXml : AbstractWordParseParamOfFormatPicture
    {
        /// <summary>
        /// obj must be the document's MainDocumentPart; any other type, null included, yields an
        /// answer with only ErrInfo set. scoringResourcePath is not read here.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString answer = new KsAnswerOfString();

            var wPack = obj as MainDocumentPart;
            if (wPack == null)
            {
                answer.ErrInfo = "[WordParseParamOfDocumentXml]不是要求的WordprocessingDocument(OpenXml)类型";
                return answer;
            }

            WordPictureEnu propKey = WordPictureEnu.NotSupport;
            try
            {
                // Parsing ignores case, so "picturecount" selects PictureCount; an unknown or null
                // key throws and is mapped to NotSupport, which then ends the call with an error.
                propKey = (WordPictureEnu)Enum.Parse(typeof(WordPictureEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propKey = WordPictureEnu.NotSupport;
            }
            if (propKey == WordPictureEnu.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }

            try
            {
                var w = wPack.Document;
                var picName = "";
                // Walks every paragraph in document order, including those nested in tables, and
                // looks only at each paragraph's direct run children. It returns the name of the
                // first picture whose name contains Pic_Name, ignoring case, or the empty string
                // if none matches.
                if (propKey == WordPictureEnu.PictureName)
                {
                    var body = w.Body;
                    var noOfParagraphs = body.Descendants<Paragraph>().Count();
                    for (int i = 0; i < noOfParagraphs; i++)
                    {
                        var noOfElements = body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements.Count;

                        // picName doubles as the found flag: the innermost break only leaves the
                        // picture loop, so these checks stop the run and paragraph loops once a
                        // name has been captured.
                        if (!string.IsNullOrEmpty(picName))
                        {
                            break;
                        }
                        for (int iE = 0; iE < noOfElements; iE++)
                        {
                            if (!string.IsNullOrEmpty(picName))
                            {
                                break;
                            }
                            // Only direct w:r children are searched, so pictures held in other
                            // children of the paragraph, such as hyperlinks, are not reached here.
                            if (body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements[iE].LocalName != "r")
                            {
                                continue;
                            }
                            var p = body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements[iE].Descendants<Picture>().Count();
                            if (p <= 0)
                                continue;
                            for (int ip = 0; ip < p; ip++)
                            {
                                var oo = body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements[iE].Descendants<Picture>().ElementAt(ip);
                                // Unlike the other branches, both sides are lowercased here, so
                                // Pic_Name "Logo" matches a picture named "Picture LOGO 1".
                                if (
                                    oo.NonVisualPictureProperties.NonVisualDrawingProperties.Name.ToString().ToLower()
                                        .Contains(Pic_Name.ToLower()))
                                {
                                    picName =
                                        (string) oo.NonVisualPictureProperties.NonVisualDrawingProperties.Name;
                                    break;
                                }
                            }
                        }
                    }
                    answer.KsAnswerTxt = picName;
                }
                else if (propKey == WordPictureEnu.IsPictureExist ||
                         propKey == WordPictureEnu.PicShpPropExtCx ||
                         propKey == WordPictureEnu.PicShpPropExtCy)
                {
                    // This default also holds for the width and height keys, so when no picture
                    // matches, the answer reads "false" instead of a size.
                    answer.KsAnswerTxt = "false";
                    foreach (var tmpPic in w.Body.Descendants<Picture>())
                    {
                        var shpPicPro = tmpPic.NonVisualPictureProperties.Descendants<NonVisualDrawingProperties>()
                            .FirstOrDefault();
                        // && binds tighter than ||, so a picture is skipped when it has no drawing
                        // properties or name, or when neither its name nor its description
                        // contains Pic_Name; this comparison is case-sensitive.
                        if (shpPicPro == null || shpPicPro.Name == null ||
                            !shpPicPro.Name.Value.Contains(Pic_Name) &&
                            (shpPicPro.Description == null || !shpPicPro.Description.Value.Contains(Pic_Name)))
                        {
                            continue;
                        }
                        // Only the first matching picture is examined, because the answer is
                        // returned from inside the loop once it has been handled.
                        switch (propKey)
                        {
                            case WordPictureEnu.IsPictureExist:
                                answer.KsAnswerTxt = "true";
                                break;
                            case WordPictureEnu.PicShpPropExtCx:
                                // Extents are in EMUs, 360000 per centimetre. With Define1
                                // containing "厘米", a width of 1800000 becomes "5.00"; otherwise
                                // the raw count "1800000" is returned. A picture lacking
                                // ShapeProperties or Transform2D throws into the generic error.
                                if (Define1.Contains("厘米"))
                                {
                                    answer.KsAnswerTxt =
                                        (((double)(tmpPic.ShapeProperties.Transform2D.Extents.Cx)) / 360000).ToString(
                                            "0.00");
                                }
                                else
                                {
                                    answer.KsAnswerTxt =
                                        tmpPic.ShapeProperties.Transform2D.Extents.Cx.ToString();
                                }
                                break;
                            case WordPictureEnu.PicShpPropExtCy:
                                // Same conversion for the height: Cy 720000 gives "2.00" in
                                // centimetres.
                                if (Define1.Contains("厘米"))
                                {
                                    answer.KsAnswerTxt =
                                        (((double)(tmpPic.ShapeProperties.Transform2D.Extents.Cy)) / 360000).ToString(
                                            "0.00");
                                }
                                else
                                {
                                    answer.KsAnswerTxt =
                                        tmpPic.ShapeProperties.Transform2D.Extents.Cy.ToString();
                                }
                                break;
                        }
                        return answer;
                    }
                }
                else
                {
                    switch (propKey)
                    {
                        // Builds one string across all embedded objects, each adding the parts
                        // Define1 asks for, joined by '|', with outer '|' trimmed at the end.
                        case WordPictureEnu.EmbeddedObjectAttr:
                            var objKs = "";
                            OleObject oleObj = null;
                            foreach (var oEmbeddedObject in w.Body.Descendants<EmbeddedObject>())
                            {
                                oleObj = oEmbeddedObject.Descendants<OleObject>().First();
                                if (oleObj == null)
                                {
                                    continue;
                                }
                                var strLinkPName = "ProgId：";
                                // Without a "ProgId：" label in Define1, every object is reported,
                                // starting with "ProgId：" followed by the object's Type, and the
                                // next part follows directly after it.
                                if (!Define1.Contains(strLinkPName))
                                {
                                    objKs += string.Format("{0}{1}", strLinkPName,
                                        oleObj.Type);
                                }
                                else
                                {
                                    // With the label present, Define1 with the label removed and
                                    // cut at the first '|' becomes a case-insensitive filter on
                                    // ProgId. For example, "ProgId：Pkg|UpdateMode" keeps only
                                    // objects whose ProgId contains "PKG" after uppercasing, and
                                    // those objects add no ProgId text of their own.
                                    var kslinkpname = Define1.Replace(strLinkPName,
                                        "");
                                    if (kslinkpname.IndexOf('|') != -1)
                                    {
                                        kslinkpname = kslinkpname.Substring(0, kslinkpname.IndexOf('|'));
                                    }
                                    if (!oleObj.ProgId.ToString().ToUpper().Contains(kslinkpname.ToUpper()))
                                    {
                                        continue;
                                    }
                                }
                                // "UpdateMode" and "大小" in Define1 request the update mode and the
                                // VML shape's style string, each followed by '|'; a missing
                                // UpdateMode is written as empty.
                                if (Define1.Contains("UpdateMode"))
                                {
                                    objKs += string.Format("UpdateMode：{0}|",
                                        oleObj.UpdateMode == null ? "" : oleObj.UpdateMode.Value.ToString());
                                }
                                if (Define1.Contains("大小"))
                                {
                                    var shape = oEmbeddedObject.Descendants<Shape>().First();
                                    if (shape != null)
                                        objKs += string.Format("大小：{0}|", shape.Style.ToString());
                                }

                            }
                            answer.KsAnswerTxt = objKs.Trim('|');
                            break;
                        // True when the first matching picture's first blip extension holds Office
                        // 2010 image properties; matching follows the same name-or-description
                        // rule, and the loop stops at the first hit.
                        case WordPictureEnu.IsPictureArtEffect:
                            answer.KsAnswerTxt = "false";
                            foreach (var tmpPic in w.Body.Descendants<Picture>())
                            {
                                var picNd =
                                    tmpPic.NonVisualPictureProperties.Descendants<NonVisualDrawingProperties>()
                                        .FirstOrDefault();
                                if (picNd == null || picNd.Name == null ||
                                    (!picNd.Name.Value.Contains(Pic_Name) &&
                                     (picNd.Description == null || !picNd.Description.Value.Contains(Pic_Name))))
                                    continue;
                                var blipExt = tmpPic.Descendants<BlipExtension>().FirstOrDefault();
                                if (blipExt != null && blipExt.Descendants<ImageProperties>().Count() > 0)
                                {
                                    answer.KsAnswerTxt = "true";
                                    break;
                                }
                            }
                            break;
                        // Counts every picture in the body, with no filtering by Pic_Name.
                        case WordPictureEnu.PictureCount:
                            answer.KsAnswerTxt = w.Body.Descendants<Picture>().Count().ToString();
                            break;
                        case WordPictureEnu.PictureStyleFlag:
                            answer.KsAnswerTxt = "false";
                            // This loop does not stop early, but it only ever sets "true", so the
                            // result is true if any matching picture has an effect list in its
                            // shape properties.
                            foreach (var tmpPic in w.Body.Descendants<Picture>())
                            {
                                var tmpShpPicPro = tmpPic.NonVisualPictureProperties.Descendants<NonVisualDrawingProperties>()
                                    .FirstOrDefault();
                                if (tmpShpPicPro == null || tmpShpPicPro.Name == null ||
                                    (!tmpShpPicPro.Name.Value.Contains(Pic_Name) &&
                                     (tmpShpPicPro.Description == null || !tmpShpPicPro.Description.Value.Contains(Pic_Name))))
                                    continue;
                                var tmpShpPicPro_effectLst = tmpPic.ShapeProperties.Descendants<EffectList>().FirstOrDefault();
                                if (tmpShpPicPro_effectLst != null)
                                {
                                    answer.KsAnswerTxt = "true";
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
                // Any exception, for example a matched picture without the expected child
                // elements, lands here; KsAnswerTxt keeps whatever was already set, such as
                // "false", alongside the error.
                answer.ErrInfo = "无效属性信息";
            }
            return answer;
        }
    }
}
