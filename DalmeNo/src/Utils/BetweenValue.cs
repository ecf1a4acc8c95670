/*
 * Parses an interval written as begin-end into two double bounds. ParseValue returns whether it
 * succeeded and explains any failure in msg. Begin and End change only when parsing succeeds.
 */
using System;

namespace DalmeNo.Utils 
{
    /// <summary>
    /// 区间表达式属性
    /// 这种情况中的区间存在着两个问题，一是开区间闭区间的问题,另外两个是区间左右位置的问题。
    /// a. 开闭状态的说明就如我上面所述那样,个人现在还不是很理解Value中的这种表达方式的有何不同,
    /// 也许以后的语法中会应用这种特性吧。目前为何没有应用有待了解。
    /// b. 区间左右位置的问题因为这种区间的表达形式是2-6,这就存在的了左值和右值的问题，
    /// # 定义：此处仅分析“大于”的类型，因为“小于”的类型与大于完全相反的情况而已。
    /// # 所谓左值是如2-6中的2,右值为6，对于大于的区间表达方式，如果左值比右值大，
    /// 那么比较就是以左值为标准，如果大于左值，那么就是合格的。
    /// 比如上面例子中如果结果值是2.00001那么就是0-2这个属性是满足的。
    /// 如果右值大于左值的时候，比较就是以右值为标准（这个“1”说明了在比较右值的情况下还要加个某个值，
    /// 个值暂且定为一个比较小的值比如10的-10次方之类的）。
    /// </summary>
    public class BetweenValue
    {
        private double _Begin;
        /// <summary>
        /// 区间开始值
        /// </summary>
        public double Begin
        {
            get { return _Begin; }
            set { _Begin = value; }
        }

        private double _End;
        /// <summary>
        /// 区间结束值
        /// </summary>
        public double End
        {
            get { return _End; }
            set { _End = value; }
        }

        public bool ParseValue(string strSrc, out String msg)
        {
            bool blnRtn = false;
            msg = String.Empty;
            // After trimming, anything shorter than three characters, such as 1-, cannot hold two
            // numbers and a dash, so it is rejected before any parsing.
            if (string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length < 3)
            {
                msg = "不是有效的区间表达式！";
                return blnRtn;
            }
            //去除前后空格
            strSrc = strSrc.Trim();
            // Only the first '-' splits the text, so the right side must be a single number. For
            // example, 2-6.5 gives 2 and 6.5, while 0-90-90 leaves 90-90 on the right, which fails
            // to parse.
            int intIndex = strSrc.IndexOf("-");
            if (intIndex == -1)
            {
                msg = "不是有效的区间表达式！";
                return blnRtn;
            }
            double doubleBegin, doubleEnd;
            bool blnBegin = double.TryParse(strSrc.Substring(0,intIndex), out doubleBegin);
            bool blnEnd = double.TryParse(strSrc.Substring(intIndex + 1), out doubleEnd);
            if (blnBegin && blnEnd)
            {
                // Equal bounds are rejected as well as reversed ones, so 5-5 and 6-2 both fail.
                if (doubleBegin >= doubleEnd)
                {
                    msg = "区间上限必须大于下限！";
                }
                else
                {
                    this.Begin = doubleBegin;
                    this.End = doubleEnd;
                    blnRtn = true;
                }
            }
            else
            {
                msg = "区间表达式区间不能解析成数字！";
            }
            return blnRtn;
        }
    }
}
