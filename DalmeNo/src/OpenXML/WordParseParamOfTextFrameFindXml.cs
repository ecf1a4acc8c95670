/*
 * Reads a value for a text-frame search from an Open XML Word main document part and returns it in
 * a KsAnswerOfString. The property key is parsed into WordTextFrameFindEnum. Only the
 * PresetTextWrap case reads the document: it takes the wrap preset of the first alternate-content
 * block whose text contains Find. Failures are reported through ErrInfo, not thrown.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace DalmeNo.OpenXML
{
    /// <summary>
    /// OpenXml框体信息
    /// </summary>
    class WordParseParamOfTextFrameFindXml : DalmeNo.ParseParam.AbstractWordParseParamOfTextFrameFind
    {
        public override DalmeNo.ParseParam.KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            DalmeNo.ParseParam.KsAnswerOfString ksAnswer = new DalmeNo.ParseParam.KsAnswerOfString();
            var document = obj as DocumentFormat.OpenXml.Packaging.MainDocumentPart;
            if (document==null)
            {
                ksAnswer.ErrInfo="[WordParseParamOfTextFrameFindXml]不是要求的WordprocessingDocument(OpenXml)类型";
                return ksAnswer;
            }

            DalmeNo.ParseParam.WordTextFrameFindEnum wordTextFrameFind = DalmeNo.ParseParam.WordTextFrameFindEnum.NotSupport;
            try
            {
                // Parsing ignores case. An unknown or null key throws, and the catch turns that
                // into NotSupport, so it falls into the unsupported branch below.
                wordTextFrameFind = (DalmeNo.ParseParam.WordTextFrameFindEnum)Enum.Parse(typeof(DalmeNo.ParseParam.WordTextFrameFindEnum), OpvbKey.PropKey, true);
            }
            catch (System.Exception)
            {
                wordTextFrameFind = DalmeNo.ParseParam.WordTextFrameFindEnum.NotSupport;
            }

            if (wordTextFrameFind ==DalmeNo.ParseParam.WordTextFrameFindEnum.NotSupport )
            {
                ksAnswer.ErrInfo="不支持的属性类型！";
                return ksAnswer;
            }
            try
            {
                    DocumentFormat.OpenXml.Wordprocessing.Document wordDoc = document.Document;
                    string content = "";
                    if (wordTextFrameFind == DalmeNo.ParseParam.WordTextFrameFindEnum.PresetTextWrap)
                    {
                        var alternateContents = document.Document.Body.Descendants<DocumentFormat.OpenXml.AlternateContent>();
                        // Only the first AlternateContent in body order whose Text nodes contain
                        // Find as a substring is used. When none match, KsAnswerTxt is set to an
                        // empty string.
                        var matchAlternateContent = alternateContents.FirstOrDefault(c => c.Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>().FirstOrDefault(t => t.Text.Contains(this.Find)) != null);
                        if (matchAlternateContent != null)
                        {
                            // If a matching block has no PresetTextWrap descendant, FirstOrDefault
                            // returns null and the exception is reported by the catch below.
                            content = matchAlternateContent.Descendants<DocumentFormat.OpenXml.Drawing.PresetTextWrap>().FirstOrDefault().Preset.InnerText;
                        }
                    
                        ksAnswer.KsAnswerTxt =content;
                    }

               
            }
            catch 
            {
                ksAnswer.ErrInfo="无效属性信息";
            }
            return ksAnswer;
        }

    }
}
