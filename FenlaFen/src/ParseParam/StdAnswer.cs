/*
 * Describes one standard answer of a scoring point. AnsType says whether the answer is a reference
 * value, a maximum or a minimum. The answer itself is kept either as StdAnswerText or as a list of
 * alternatives in StdAnswerLst, and GetStdAnswerToString turns whichever is set into display text,
 * preferring the list.
 */
using System.Collections.Generic;
using System.Linq;

namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 标准答案
    /// </summary>
    class StdAnswer
    {
        /// <summary>
        /// 值0：表示标准/参考值；1：最大值。2：最小值；
        /// </summary>
        public int AnsType
        {
            get
            {
                return intAnsType;
            }
            set
            {
                intAnsType = value;
            }
        }
        private int intAnsType = 0;

        /// <summary>
        /// 标准答案文本:格式如下：a;b;c;d表示‘a或b或c或d’为正确,默认给出0值，用于描述该分支具体有哪些
        /// </summary>
        public string StdAnswerText
        {
            get
            {
                return strStdAnswerText;
            }
            set
            {
                strStdAnswerText = value;
            }
        }
        private string strStdAnswerText = "";

        /// <summary>
        /// 标准答案的值的描述
        /// </summary>
        public string StdAnswerValueDesc
        {
            get
            {
                return strStdAnswerValueDesc;
            }
            set
            {
                strStdAnswerValueDesc = value;
            }
        }
        private string strStdAnswerValueDesc = "";

        /// <summary>
        /// 因为标准答案里可能存在或的关系，所以采用列表方式进行存储。
        /// </summary>
        public List<string> StdAnswerLst
        {
            get
            {
                return lstStdAnswerLst;
            }
            set
            {
                lstStdAnswerLst = value;
            }
        }

        /// <summary>
        /// Null until assigned, so GetStdAnswerToString falls back to StdAnswerText for a new
        /// instance.
        /// </summary>
        private List<string> lstStdAnswerLst = null;

        /// <summary>
        /// A non-null list wins even when it is empty: ["a", "b"] gives "a 或 b", and [] gives ""
        /// even if the text is set. With a null list, the text comes back unchanged, for example
        /// "a;b;c".
        /// </summary>
        public string GetStdAnswerToString()
        {
            string rStr;
            if (lstStdAnswerLst != null)
            {
                rStr = string.Join(" 或 ",lstStdAnswerLst.ToArray());
            }
            else
            {
                rStr = strStdAnswerText;
            }

            return rStr;
        }
    }
}
