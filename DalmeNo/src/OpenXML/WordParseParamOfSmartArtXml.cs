/*
 * Reads a SmartArt fill-texture property from a Word document's main part. The SmartArtNum-th
 * diagram data part is located, and its image parts are opened through System.Drawing. Their pixel
 * sizes are then either listed or counted against Find. Only SmartArtTexture is handled; any other
 * supported key returns the answer without setting text or error.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DalmeNo.ParseParam;
using Image = System.Drawing.Image;

namespace DalmeNo.OpenXML
{
    internal class WordParseParamOfSmartArtXml : AbstractWordParseParamOfSmartArt
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString answer = new KsAnswerOfString();

            var wPack = obj as MainDocumentPart;
            if (wPack == null)
            {
                answer.ErrInfo = "[WordParseParamOfSmartArtXml]不是要求的WordprocessingDocument(OpenXml)类型";
                return answer;
            }

            WordSmartArtEnum propKey = WordSmartArtEnum.NotSupport;
            try
            {
                propKey = (WordSmartArtEnum)Enum.Parse(typeof(WordSmartArtEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propKey = WordSmartArtEnum.NotSupport;
            }
            if (propKey == WordSmartArtEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }

            try
            {
                var w = wPack.Document;
                if (propKey == WordSmartArtEnum.SmartArtTexture)//获取SmartArt填充纹理中的数据
                {
                    // SmartArtNum is 1-based: a number beyond the diagram count gets its own
                    // message, while 0 or less passes this check and makes ElementAt throw into
                    // the generic error.
                    if (wPack.DiagramDataParts.Count() >= SmartArtNum)
                    {
                        var diagramBp = wPack.DiagramDataParts.ElementAt(SmartArtNum - 1);
                        try
                        {
                            var iCount = 1;
                            // Only the exact text "All" scans every image part; otherwise just the
                            // first is read, and a diagram with no images throws into the inner
                            // catch, reported as no texture set.
                            if (Define1.Equals("All"))
                            {
                                iCount = diagramBp.ImageParts.Count();
                            }
                            // With no Find, the answer lists each size as "width*height;", for
                            // example "640*480;". Otherwise it is the number of images whose size
                            // text contains Find, so Find "480" counts that image.
                            if (string.IsNullOrWhiteSpace(Find))
                            {
                                var strFind = "";
                                for (int i = 0; i < iCount; i++)
                                {
                                    var img = diagramBp.ImageParts.ElementAt(i);
                                    strFind += GetZipImage(img) + ";";
                                }
                                answer.KsAnswerTxt = strFind;
                            }
                            else
                            {
                                int iFind = 0;
                                for (int i = 0; i < iCount; i++)
                                {
                                    var img = diagramBp.ImageParts.ElementAt(i);
                                    if (GetZipImage(img).Contains(Find))
                                    {
                                        iFind++;
                                    }
                                }
                                answer.KsAnswerTxt = iFind.ToString();
                            }
                        }
                        catch
                        {
                            answer.ErrInfo = string.Format("没有设置第{0}个SmartArt填充纹理", SmartArtNum);
                        }
                    }
                    else
                    {
                        answer.ErrInfo = string.Format("第{0}个SmartArt不存在！", SmartArtNum);
                    }
                }
            }
            catch
            {
                answer.ErrInfo = "无效属性信息";
            }
            return answer;
        }

        /// <summary>
        /// Returns the pixel size "width*height" of the image part, or "" for null. The stream and
        /// image are disposed after reading, and data System.Drawing cannot decode throws to the
        /// caller.
        /// </summary>
        private string GetZipImage(ImagePart img)
        {
            var obj = "";
            if (img != null)
            {
                using (Stream stream = img.GetStream())
                {
                    using (Image image = Image.FromStream(stream))
                    {
                        string imgWidth = image.Width.ToString();
                        string imgHeight = image.Height.ToString();
                        obj = string.Format("{0}*{1}", imgWidth, imgHeight);
                    }
                }
            }
            return obj;
        }
    }
}
