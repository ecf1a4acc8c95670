/*
 * Parses a range written as two numbers joined by a hyphen, such as 5000-10000, into lower and
 * upper double bounds.
 */
namespace RalsaNia.Utils
{
    /// <summary>
    /// 表示区间数值的类，区间例：5000-10000
    /// </summary>
    internal class BetweenValue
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
        /// 解析传入的区间表达式为区间值。区间例：5000-10000
        /// </summary>
        /// <param name="strSrc">表达式</param>
        /// <param name="msg">解析返回信息</param>
        /// <returns>解析是否成功</returns>
        public bool ParseValue(string strSrc, out string msg)
        {
            // Splits at the first '-', so '5000-10000' gives Begin 5000 and End 10000, while
            // '-5-10' fails because the text before index 0 is empty. Input shorter than three
            // characters after trimming, no hyphen, an unparseable side, or Begin not below End
            // returns false with a message and leaves both properties unchanged.
            bool flag = false;
            msg = string.Empty;

            if (string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length < 3)
            {
                msg = "不是有效的区间表达式！";
                return flag;
            }

            strSrc = strSrc.Trim();
            int index = strSrc.IndexOf("-");

            if (index == -1)
            {
                msg = "不是有效的区间表达式！";
                return flag;
            }

            double decBegin;
            bool f1 = double.TryParse(strSrc.Substring(0, index), out decBegin);

            double decEnd;
            bool f2 = double.TryParse(strSrc.Substring(index + 1), out decEnd);

            if (f1 && f2)
            {
                if (decBegin >= decEnd)
                {
                    msg = "区间上限必须大于下限！";
                }
                else
                {
                    Begin = decBegin;
                    End = decEnd;
                    flag = true;
                }
            }
            else
            {
                msg = "区间表达式区间不能解析成数字！";
            }

            return flag;
        }
    }
}
