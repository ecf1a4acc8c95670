/*
 * Holds a reference answer, either as text or as a list of strings, with an optional description,
 * and formats it for display. When the list is not null it takes precedence over the text, and the
 * description is then appended in a different style than for text.
 */
using System.Collections.Generic;

namespace AccessPing
{
    internal class StdAnswer
    {
        /// <summary>
        /// 当标准答案为单一文本时 答案类型: 0:Text  当目标答案是对象列表时 答案类型: 1:List  当目标答案是对象属性函数解析时 答案类型: 2:XQO .
        /// </summary>
        private int intAnsType;

        private string strStdAnswerText = "";
        private string strStdAnswerValueDesc = "";
        /// <summary>
        /// Starts null, unlike the text fields, and staying null is what makes GetStdAnswerToString
        /// fall back to the text.
        /// </summary>
        private List<string> lstStdAnswerLst;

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
        /// Example: list A, B with description x gives "A||B'(x)"; text 10 with description y gives
        /// "10【答案描述：'y'】"; an empty list with no description gives "".
        /// </summary>
        public string GetStdAnswerToString()
        {
            // AnsType is not read here; only whether the list is null decides which format is
            // used.
            if (lstStdAnswerLst != null)
            {
                if (!string.IsNullOrEmpty(StdAnswerValueDesc))
                {
                    return string.Join("||", lstStdAnswerLst.ToArray()) + "'(" + strStdAnswerValueDesc + ")";
                }
                else
                {
                    return string.Join("||", lstStdAnswerLst.ToArray());
                }
            }
            else if (!string.IsNullOrEmpty(StdAnswerValueDesc))
            {
                return strStdAnswerText + "【答案描述：'" + strStdAnswerValueDesc + "'】";
            }
            else
            {
                return strStdAnswerText;
            }
        }
    }
}
