/*
 * Parses a range written as "lower-upper", such as "10-20", into Begin and End for use in scoring.
 * ParseValue returns success and puts a message in msg. Begin and End change only when both
 * numbers parse and the lower bound is strictly smaller than the upper one.
 */
using System;

namespace AccessPing
{
    /// <summary>
    /// 区间值对象
    /// </summary>
    class BetweenValue
    {
        /// <summary>
        /// 区间下限
        /// </summary>
        public double Begin { get; set; }

        /// <summary>
        /// 区间上限
        /// </summary>
        public double End { get; set; }

        /// <summary>
        /// 解析出范围用于判分
        /// </summary>
        /// <param name="strSrc">待解析的用户输入的表达式</param>
        /// <param name="msg">外部传的变量是相关的提示信息</param>
        /// <returns></returns>
        public bool ParseValue(string strSrc,out string msg)
        {
            bool result = false;

            msg = string.Empty;
            // Null, empty or fewer than three non-blank characters fail at once, because "1-2" is
            // the shortest text that can hold two numbers and a separator.
            if(string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length < 3)
            {
                msg = "不是有效的区间表达式！";
                return result;
            }

            strSrc = strSrc.Trim();
            // Only the first hyphen splits the text, so "10-20" gives "10" and "20", while "-5-10"
            // gives an empty lower part and fails to parse.
            int intFlag = strSrc.IndexOf("-");
            if(intFlag == -1)
            {
                msg = "不是有效的区间表达式！";
                return result;
            }

            double begin;
            bool boolBegin = double.TryParse(strSrc.Substring(0, intFlag), out begin);
            double end;
            bool boolEnd = double.TryParse(strSrc.Substring(intFlag + 1), out end);
            // Both halves must parse; "10-" passes the length check, but its empty upper part
            // fails here.
            if (boolBegin && boolEnd != false)
            {
                // Equal bounds are rejected too, so "5-5" fails while "5-6" succeeds.
                if (begin >= end)
                {
                    msg = "区间上限必须大于下限！";
                }
                else
                {
                    this.Begin = begin;
                    this.End = end;
                    result = true;
                }
            }
            else
            {
                msg = "区间表达式区间不能解析成数字！";
            }
            return result;
        }

    }
}
