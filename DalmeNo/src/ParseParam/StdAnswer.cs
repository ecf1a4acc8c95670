/*
 * Holds the standard answer of one scoring rule: a type code, the answer text, a description and
 * an optional list of accepted answers. GetStdAnswerToString turns either the list or the text
 * into one string for display.
 */
using System;
using System.Collections.Generic;
using System.Globalization; //to CultureInfo

namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 该结构为1条扫描评分规则中的标准答案内容
    /// </summary>
    public class StdAnswer
    {
        private int intAnsType =0;
        /// <summary>
        /// 答案数据类型整数表示； 0：字符串 1：数值型 2：true/false 3：区间 4a：任意一项满足多项中的一个 4b：多项全满足 5：部分满足
        /// </summary>
        public int AnsType
        {
            get { return intAnsType; }
            set { intAnsType = value; }
        }

       
        private string strStdAnswerText="";
        /// <summary>
        /// 标准答案的内容
        /// </summary>
        public string StdAnswerText
        {
            get { return strStdAnswerText; }
            set { strStdAnswerText = value; }
        }

        /// <summary>
        /// 标准答案的描述：可以将标准答案进行描述性的说明
        /// </summary>
        private string strStdAnswerValueDesc = "";
        /// <summary>
        /// 标准答案的描述：可以将标准答案进行描述性的说明
        /// </summary>
        public string StdAnswerValueDesc
        {
            get { return strStdAnswerValueDesc; }
            set { strStdAnswerValueDesc = value; }
        }

        /// <summary>
        /// Starts as null, so GetStdAnswerToString falls back to StdAnswerText until a list is
        /// assigned.
        /// </summary>
        private List<string> lstStdAnswerLst = null; 
        public List<string> StdAnswerLst
        {
            get { return lstStdAnswerLst; }
            set { lstStdAnswerLst = value; }
        }

       
        /// <summary>
        /// 获取标准答案
        /// </summary>
        /// <returns></returns>
        public string GetStdAnswerToString()
        {
            String rtnVal;
            // A non-null list wins even when it is empty, giving an empty string and ignoring
            // StdAnswerText. For example, a list of 1.5 and 2 gives 1.5 或 2. With the list null,
            // the text is returned unchanged.
            if (this.lstStdAnswerLst != null)
            {
                rtnVal = string.Join(" 或 ", this.lstStdAnswerLst.ToArray());
            }
            else
            {
                rtnVal = this.strStdAnswerText;
            }
            return rtnVal;
        }
    }
}
