using System;

namespace FenlaFen.Utils
{
    class BetweenValue
    {
        public double Begin { get; set; }

        public double End { get; set; }


        /// <summary>
        /// Returns true and sets Begin and End only when both sides parse and the first is strictly
        /// smaller; on failure msg carries the reason and Begin and End keep their earlier values.
        /// </summary>
        public bool ParseValue(string strSrc, out string msg){
            bool res = false;
            msg = string.Empty;
            //区间表示例如：20.39 - 50.32
            if (string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length < 3)
            {
                msg = "不是有效的区间表达式！";
                return res;
            }

            strSrc = strSrc.Trim();

            // The text is split at its first hyphen, so "20.39 - 50.32" gives "20.39 " and "
            // 50.32"; TryParse accepts the surrounding spaces.
            int idx = strSrc.IndexOf("-");
            if (idx== -1)
            {
                msg = "不是有效的区间表达式！";
                return res;
            }

            double a, b;

            bool isSucC_A = double.TryParse(strSrc.Substring(0, idx), out a);
            bool isSucC_B = double.TryParse(strSrc.Substring(idx + 1), out b);

            if (isSucC_A && isSucC_B)
            {
                // Equal bounds such as "5-5" are rejected.
                if (a < b)
                {
                    Begin = a;
                    End = b;
                    res = true;
                }
                else
                    msg = "区间上限必须大于下限！";
            }
            else
                msg = "区间表达式区间不能解析成数字！";
            return res;
        }


    }
}
