/*
 * Looks up a text property in one paragraph of a WPS document, or in the whole text when Para is 0
 * or less. GetKsAnswer checks the input type and maps OpvbKey.PropKey to KSWpsPropKeyEnum. It then
 * rejects documents with no paragraphs and out-of-range paragraph numbers, and passes the work to
 * WordParaFind, which is declared in another part of this partial class. GetDocRange builds the
 * range a search covers from Para, Find and Count, and IsEqualFloat compares floats with a fixed
 * tolerance.
 */
extern alias Wps;
using MinoNex.ParseParam;
using MinoNex.Utils;
using System;
using WordApi = Wps;
namespace MinoNex.Com
{
    /// <summary>
    /// 搜索指定段落指定文本
    /// </summary>
    partial class WpsParseParamOfParaFindCom : IFindParseParam
    {
        /// <summary>
        /// 需要搜索的文本
        /// </summary>
        public string Find { get; set; }
        /// <summary>
        /// 搜索的段落
        /// </summary>
        public int Para { get; set; }
        /// <summary>
        /// Count is used only when Para is 0 or less: a value above 1 makes GetDocRange search for
        /// repeated occurrences of Find. IsFieldSequenceExist reads it as the sequence number sought.
        /// </summary>
        public int Count { get; set; }
        public WpsParseParamOfParaFindCom()
        {
            // Defaults are the first paragraph and the first occurrence.
            this.Para = 1; this.Count = 1;
        }
        #region WPS段落查找 20150319

        /// <summary>
        /// Wps段落查找
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>

        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {

            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            WordApi.Word._Document doc = obj as WordApi.Word._Document;

            if (doc == null)
            {
                ksAnswer.ErrInfo = "[WpsParseParamOfParaFindCom]不是要求的WPS._Document类型";
                return ksAnswer;
            }

            KSWpsPropKeyEnum caseType = KSWpsPropKeyEnum.NotSupport;
            try
            {
                // Matching ignores case; any key that cannot be parsed is treated as NotSupport.
                caseType = (KSWpsPropKeyEnum)Enum.Parse(typeof(KSWpsPropKeyEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                caseType = KSWpsPropKeyEnum.NotSupport;
            }
            if (caseType == KSWpsPropKeyEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！"; return ksAnswer;
            }
            try
            {
                int PagCount = doc.Paragraphs.Count;
                // An empty paragraph collection is reported before any indexing is tried.
                if (PagCount == 0)
                {
                    ksAnswer.ErrInfo = "段落数为0！";
                    return ksAnswer;
                }
                // A Para of zero or below is let through on purpose; it selects the whole-document
                // search in GetDocRange.
                if (this.Para > 0 && this.Para > PagCount)
                {
                    ksAnswer.ErrInfo = "考生文档段落数量小于指定段落参数！";
                    return ksAnswer;
                }
                // A key whose enum value is 0 gets a message pointing at the PropKey in the Xml
                // instead of a search.
                if ((int)caseType != 0)
                {
                    string message = string.Empty;
                    // WordParaFind reports failure through message; when message is not empty it
                    // wins and the returned value is dropped.
                    string fndValue = WordParaFind(doc, this.Para, this.Find, caseType, out message);
                    if (!string.IsNullOrEmpty(message))
                    {
                        ksAnswer.ErrInfo = message;
                    }
                    else
                    {
                        ksAnswer.KsAnswerTxt = fndValue;
                    }
                }
                else
                {
                    ksAnswer.ErrInfo = "查找的属性【" + caseType.ToString() + "】不存在,请检查在Xml中定义的PropKey值是否正确。";
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;

        }
        /// <summary>
        /// 获取段落区域
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        private WordApi.Word.Range GetDocRange(WordApi.Word._Document doc, int para)
        {
            // Start and end character positions of the range that is returned.
            int wordIndex = 0;
            int wordLength = 0;
            int paraCount = doc.Paragraphs.Count;
            // For a positive para the range is exactly that paragraph, paragraph mark included.
            if (para > 0)
            {
                wordIndex = doc.Paragraphs[para].Range.Start;
                wordLength = doc.Paragraphs[para].Range.End;
            }
            else
            {
                // With Count above 1, the range starts at the Count-th occurrence of Find in the
                // document text and runs to its end.
                if (this.Count > 1)
                {
                    // Offsets are found in the plain text of doc.Content and then used as range
                    // positions.
                    string strDoc = doc.Content.Text;
                    bool hasFind = true;
                    int stratIndex = wordIndex;
                    wordLength = strDoc.Length;
                    int found = 0;
                    while (hasFind)
                    {
                        // wordLength is the end of the document text on this path, so the search
                        // stops at the Count-th occurrence, or at the last when there are fewer.
                        if (strDoc.IndexOf(this.Find, stratIndex) > -1 && strDoc.IndexOf(this.Find, stratIndex) <= wordLength)
                        {
                            // Example: Find "ab", Count 2, text "ab xab": the first match is at 0,
                            // so the next search starts at 2; the second match is at 4, found
                            // reaches 2, and the range becomes 4 to 6.
                            wordIndex = strDoc.IndexOf(this.Find, stratIndex);
                            // The next search starts after the current match, so overlapping
                            // occurrences are not counted.
                            stratIndex = wordIndex + this.Find.Length;
                            if (++found == this.Count)
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    // If Find never occurs, wordIndex is still 0 and the range covers the whole
                    // text.
                    object wordStart = wordIndex;
                    object wordEnd = wordLength;
                    return doc.Range(ref wordStart, ref wordEnd);
                }
                else
                {
                    // With Count of 1 or less, the range runs from the start of the first
                    // paragraph to the end of the last, which is the whole body.
                    wordIndex = doc.Paragraphs[1].Range.Start;
                    wordLength = doc.Paragraphs[paraCount].Range.End;
                }
            }
            object wordStratObj = wordIndex;
            object wordEndObj = wordLength;
            return doc.Range(ref wordStratObj, ref wordEndObj);
        }
        /// <summary>
        /// Treats two floats as equal when they differ by less than 0.000001; for example 0.1f and
        /// 0.1000005f compare equal.
        /// </summary>
        private bool IsEqualFloat(float f1, float f2)
        {
            float deviation = 0.000001f;
            if (Math.Abs(f1 - f2) < deviation)
            {
                return true;
            }
            else
                return false;
        }
        #endregion
    }
}
