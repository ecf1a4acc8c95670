/*
 * Holds the answer read from an examined file, as a single text, a list of values and an optional
 * description, or an error text in ErrInfo. GetKsAnswerInfo builds the display string from these
 * fields.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 取得的标准答案
    /// </summary>
    class KsAnswerOfString
    {
        /// <summary>
        /// 取得的属性值
        /// </summary>
        public string KsAnswerTxt { get; set; }
        /// <summary>
        /// 属性描述
        /// </summary>
        public string KsAnswerDescription { get; set; }
        /// <summary>
        /// 错误
        /// </summary>
        public string ErrInfo { get; set; }
        /// <summary>
        /// 结果
        /// </summary>
        public List<string> LstResult { get; set; }
        /// <summary>
        /// 获取解析出的属性描述
        /// </summary>
        public string GetKsAnswerDesc()
        {
            return KsAnswerDescription;
        }
        /// <summary>
        /// 获取解析出的属性值及描述 用于显示
        /// </summary>
        public string GetKsAnswerInfo()
        {
            string strTmp = "";
            // A non-empty LstResult wins over KsAnswerTxt. A list that is null or empty falls back
            // to the text. When both are empty, only the description, if any, is shown.
            if (this.LstResult != null && this.LstResult.Count>0)
            {
                strTmp = string.Join(" || ", this.LstResult.ToArray());
            }
            else if (!string.IsNullOrEmpty(KsAnswerTxt))
            {
                strTmp = KsAnswerTxt;
            }
            if (!string.IsNullOrEmpty(KsAnswerDescription))
            {
                // The description is appended in 【】 brackets. For example, LstResult ["a","b"]
                // with description "x" gives "a || b【x】", and a lone description "x" gives "【x】".
                strTmp = strTmp + "【" + KsAnswerDescription + "】";
            }
            return strTmp;
        }
    }
}
