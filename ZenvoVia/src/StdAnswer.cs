/*
 * Holds a rule's expected answer, either as one text or as a list of acceptable values, plus a
 * description. GetStdAnswerToString renders it for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 标准属性值
    /// </summary>
    class StdAnswer
    {
        private int intAnsType = 0;
        private string strStdAnswerText = "";
        private string strStdAnswerValueDesc = "";
        /// <summary>
        /// The list starts as null, and its null or non-null state decides which form
        /// GetStdAnswerToString shows.
        /// </summary>
        private List<string> lstStdAnswerLst = null;

        /// <summary>
        /// 标准值类型(0 单类型  1 多类型)
        /// </summary>
        public int AnsType
        {
            get { return intAnsType; }
            set { intAnsType = value; }
        }

        /// <summary>
        /// 标准答案(String)
        /// </summary>
        public string StdAnswerText
        {
            get { return strStdAnswerText; }
            set { strStdAnswerText = value; }
        }

        /// <summary>
        /// 标准答案说明
        /// </summary>
        public string StdAnswerValueDesc
        {
            get { return strStdAnswerValueDesc; }
            set { strStdAnswerValueDesc = value; }
        }

        /// <summary>
        /// 标准答案(List)
        /// </summary>
        public List<string> StdAnswerLst
        {
            get { return lstStdAnswerLst; }
            set { lstStdAnswerLst = value; }
        }

        /// <summary>
        /// 获取标准答案字符串内容 直接用于显示
        /// </summary>
        public string GetStdAnswerToString()
        {
            string temp;
            // Any non-null list wins over the text, even an empty one, which renders as "".
            // AnsType is not consulted. For example, ["A","B"] gives "A 或 B".
            if (lstStdAnswerLst != null)
            {
                temp = string.Join(" 或 ", lstStdAnswerLst.ToArray());
            }
            else
            {
                temp = strStdAnswerText;
            }
            return temp;
        }
    }
}
