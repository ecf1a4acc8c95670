/*
 * Parses text such as "1.5-3" into a numeric interval by splitting at the first hyphen and reading
 * each side as a double. On success it sets Begin and End and returns true. On failure msg holds
 * the reason and the bounds keep their old values.
 */
using System;

namespace GalleRio.Utils
{
    /// <summary>
    /// 代表区间的对象
    /// </summary>
    class BetweenValue
    { 
        /// <summary>
        /// 区间下限
        /// </summary>
        public double Begin { get; set; }  /// <summary>
        /// 区间上限
        /// </summary>
        public double End { get; set; }

        /// <summary>
        /// 解析字符的区间
        /// </summary>
        /// <param name="strSrc"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ParseValue(string strSrc, out string msg)
        {
            bool re = false;
            msg = string.Empty;
            //去掉空格后
            if (string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length < 3)
            {
                msg = "不是有效的区间表达式！";  //长度至少为3
                return re;
            }

            strSrc = strSrc.Trim();
            // Only the first hyphen splits, so "-5-3" gives an empty left part at index 0, which
            // does not parse as a number.
            int indexOfCrossLine = strSrc.IndexOf("-");

            if (indexOfCrossLine == -1)
            {
                msg = "不是有效的区间表达式！";
                return re;
            }

            double vmin=0;
            bool isMin = double.TryParse(strSrc.Substring(0, indexOfCrossLine), out vmin);
            double vmax = 0;
            bool isMax = double.TryParse(strSrc.Substring(indexOfCrossLine + 1), out vmax);

            if (isMin && isMax)
            {
                // Equal bounds such as "2-2" are rejected, because the lower bound must be
                // strictly below the upper bound.
                if (vmin >= vmax)
                    msg = "区间上限必须大于下限！";
                else
                {
                    this.Begin = vmin;
                    this.End = vmax;
                    re = true;
                }
            }
            else
                msg = "区间表达式区间不能解析成数字！";
            return re;
        }
    }
}
