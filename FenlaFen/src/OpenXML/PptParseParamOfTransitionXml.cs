/*
 * Reads one property of a chosen slide in a presentation file and returns it as text. The property
 * key picks one of three readings: the pixel size and byte length of the first picture fill, the
 * kind of gradient fill, or a media item's show-when-stopped flag. The file path arrives as the
 * object argument, the slide comes from the inherited SlideNum, the key from OpvbKey.PropKey, and
 * Define1 picks the media item. Failures are reported through ErrInfo instead of being thrown, and
 * a key that does not parse is rejected before the file is opened.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using FenlaFen.ParseParam;
using Ionic.Zip;
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace FenlaFen.OpenXML
{
    internal class PptParseParamOfTransitionXml : AbstractPptParseParamOfTransition
    {
        /// <summary>
        /// The Open XML image relationship type, compared with a part's relationship type so that
        /// only image parts are extracted and decoded.
        /// </summary>
        const string imageRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image";
        /// <summary>
        /// Returns a result whose KsAnswerTxt holds the reading on success and whose ErrInfo holds
        /// the reason on failure; some paths leave both empty.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString m_answerOfString = new KsAnswerOfString();
            // Any argument that is not a string becomes null here and takes the empty-path error
            // below.
            String m_pptPath = obj as String;
            if (string.IsNullOrEmpty(m_pptPath))
            {
                m_answerOfString.ErrInfo = "[PptParseParamOfTransitionXml]目标文件为空！";
                return m_answerOfString;
            }

            
            PptTransitionEnum m_enumValue = PptTransitionEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "presettexture" and "PresetTexture" both select the
                // same member; an unknown name throws and is mapped to NotSupport.
                m_enumValue = (PptTransitionEnum)Enum.Parse(typeof(PptTransitionEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                m_enumValue = PptTransitionEnum.NotSupport;
            }
            if (m_enumValue == PptTransitionEnum.NotSupport)
            {
                m_answerOfString.ErrInfo = "不支持的属性类型！";
                return m_answerOfString;
            }

            try
            {
                // The package is opened read-only, so reading never changes the submitted file.
                using (PresentationDocument presentationDocument = PresentationDocument.Open(m_pptPath, false))
                {
                    PresentationPart presentationPart = presentationDocument.PresentationPart;
                    if (presentationPart != null && presentationPart.Presentation != null)
                    {
                        SlidePart slidePart = null;
                        DocumentFormat.OpenXml.Presentation.Presentation pres = presentationPart.Presentation;
                        // With no slide list nothing is set, and the result comes back with no
                        // answer and no error.
                        if (pres.SlideIdList != null)
                        {
                            OpenXmlElementList slideIdList = pres.SlideIdList.ChildElements;
                            // SlideNum is 1-based and only its upper bound is checked; a value of
                            // zero or below fails the index on the next line and ends in the
                            // general error.
                            if (this.SlideNum > slideIdList.Count)
                            {
                                m_answerOfString.ErrInfo = "SlideNum个数'" + this.SlideNum + "'大于考生作答幻灯片数量'" + slideIdList.Count + "'。";
                                return m_answerOfString;
                            }
                            // For SlideNum 3 this reads slideIdList[2], whose relationship id
                            // locates the slide part.
                            string relId = (slideIdList[this.SlideNum - 1] as SlideId).RelationshipId;
                            slidePart = (SlidePart)presentationPart.GetPartById(relId);
                            switch (m_enumValue)
                            {
                                case PptTransitionEnum.PresetTexture://图片纹理
                                    // This is the first blip fill in document order anywhere in
                                    // the slide, not only in the background.
                                    DocumentFormat.OpenXml.Drawing.BlipFill bf=slidePart.Slide.Descendants<DocumentFormat.OpenXml.Drawing.BlipFill>().FirstOrDefault();
                                    if(bf != null && bf.Blip != null && bf.Blip.Embed != null && bf.Blip.Embed.HasValue)
                                    {
                                        // The blip's embed attribute holds the relationship id
                                        // that names the picture part within the slide's
                                        // relationships.
                                        IdPartPair idPartPair = slidePart.Parts.FirstOrDefault(p => p.RelationshipId == bf.Blip.Embed.Value);
                                        // If the part is not an image, nothing is set and the
                                        // result has neither an answer nor an error.
                                        if (idPartPair != null && idPartPair.OpenXmlPart.RelationshipType == imageRelationshipType)
                                        {
                                            // Zip entry names carry no leading slash, so a part
                                            // URI such as /ppt/media/image1.png becomes
                                            // ppt/media/image1.png.
                                            string imgUri = idPartPair.OpenXmlPart.Uri.OriginalString.TrimStart(new char[] { '/' });
                                            // The package is read again as a plain zip to get the
                                            // picture's raw bytes while the document stays open
                                            // read-only.
                                            using (ZipFile zipFile = ZipFile.Read(m_pptPath))
                                            {
                                                using (MemoryStream ms = new MemoryStream())
                                                {
                                                    // Extract leaves the stream position at the end, so it
                                                    // is rewound before Image.FromStream reads the data.
                                                    zipFile[imgUri].Extract(ms);
                                                    ms.Position = 0;
                                                    using (System.Drawing.Image image = System.Drawing.Image.FromStream(ms))
                                                    {
                                                        string width=image.Width.ToString();
                                                        string height=image.Height.ToString();
                                                        // The length is the byte count of the extracted,
                                                        // uncompressed entry; an 800 by 600 picture of 45000
                                                        // bytes gives "800*600 45000".
                                                        string fileSize=ms.Length.ToString();
                                                        m_answerOfString.KsAnswerTxt = string.Format("{0}*{1} {2}", width, height, fileSize);
                                                    };
                                                };
                                            };
                                        }
                                    }
                                    else
                                    {
                                        m_answerOfString.ErrInfo = "没有设置背景或背景设置错误";
                                    }
                                    break;
                                case PptTransitionEnum.GradientPath:
                                    // The first gradient fill anywhere in the slide decides the
                                    // answer.
                                    GradientFill gf=slidePart.Slide.Descendants<GradientFill>().FirstOrDefault();
                                    if (gf != null)
                                    {
                                        DocumentFormat.OpenXml.Presentation.BackgroundProperties bp = slidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.BackgroundProperties>().FirstOrDefault();
                                        // Comparing with default(BooleanValue) is a null check; a
                                        // true ShadeToTitle takes priority over the gradient's own
                                        // path or linear setting.
                                        if (bp != null && bp.ShadeToTitle!=default(BooleanValue) && bp.ShadeToTitle.Value.ToString() == "True")
                                        {
                                            m_answerOfString.KsAnswerTxt = "ShadeToTitle";
                                        }
                                        else
                                        {
                                            // A path gradient reports its path value as text;
                                            // otherwise a linear gradient reports "Linear", and a
                                            // gradient with neither leaves the answer empty.
                                            PathGradientFill pgf = gf.Descendants<PathGradientFill>().FirstOrDefault();
                                            if (pgf != null && pgf.Path!=null)
                                            {
                                                m_answerOfString.KsAnswerTxt = pgf.Path.Value.ToString();
                                            }
                                            else
                                            {
                                                if(gf.Descendants<LinearGradientFill>().FirstOrDefault()!=null)
                                                {
                                                    m_answerOfString.KsAnswerTxt = "Linear";
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        m_answerOfString.ErrInfo = "没有设置背景或背景设置错误";
                                    }
                                    break;
                                case PptTransitionEnum.Play_ShowWhenStopped:
                                    if (slidePart.Slide.Timing == null)
                                    {
                                        m_answerOfString.ErrInfo = "未找到音视频文件";
                                        return m_answerOfString;
                                    }
                                    // Define1 is the 1-based position of the media item among the
                                    // Audio and Video nodes in the timing tree, defaulting to the first; a
                                    // non-numeric value throws and ends in the general error.
                                    string indexID = String.IsNullOrEmpty(this.Define1) ? "1" : this.Define1;
                                    int indexNoID = Convert.ToInt32(indexID);
                                    int audioIndex = 0;
                                    // Audio and video nodes are counted together in document
                                    // order, so the index runs across both kinds.
                                    foreach (OpenXmlElement a in slidePart.Slide.Timing.Descendants().Where(e => e is DocumentFormat.OpenXml.Presentation.Audio || e is DocumentFormat.OpenXml.Presentation.Video))
                                    {
                                        audioIndex++;
                                        if (audioIndex == indexNoID)
                                        {
                                            DocumentFormat.OpenXml.Presentation.CommonMediaNode cmn = a is DocumentFormat.OpenXml.Presentation.Audio ? ((DocumentFormat.OpenXml.Presentation.Audio)a).CommonMediaNode : ((DocumentFormat.OpenXml.Presentation.Video)a).CommonMediaNode;
                                            // A missing ShowWhenStopped attribute is reported as
                                            // "true", the value assumed when the attribute is
                                            // absent.
                                            if (cmn.ShowWhenStopped!=null)
                                            {
                                                m_answerOfString.KsAnswerTxt = cmn.ShowWhenStopped.Value == true ? "true" : "false";
                                            }
                                            else
                                            {
                                                m_answerOfString.KsAnswerTxt = "true";
                                            }

                                            // Returning inside the using block still disposes the
                                            // document.
                                            return m_answerOfString;
                                        }
                                    }
                                    // This is reached when the timing tree has fewer media nodes
                                    // than the requested index.
                                    m_answerOfString.ErrInfo = "未找到指定的音视频文件";
                                    break;
                                default:
                                    // Any other supported key sets only a description and leaves
                                    // both the answer and the error empty.
                                    m_answerOfString.KsAnswerDescription = "目前尚未对【" + m_enumValue.ToString() + "】属性进行解析。";
                                    break;
                            }

                        }
                    }
                }
            }
            catch
            {
                // Any exception ends here, including a missing or corrupt file, a bad slide index,
                // a missing zip entry, an undecodable picture or a non-numeric Define1.
                m_answerOfString.ErrInfo = "无效属性信息";
            }
            return m_answerOfString;
        }

    }
}
