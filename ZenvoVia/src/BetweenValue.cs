using System;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 区间数据解析
    /// </summary>
    class BetweenValue
    {
        public double Begin { get; set; }
        public double End { get; set; }
        
        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="strSrc">字符串 如： 5-10  或 (5-10)</param>
        /// <param name="msg">解析错误时返回的错误信息</param>      
        public bool ParseValue(string strSrc, out string msg)
        {
            bool ret = false;
            msg = string.Empty;
            // Anything under 3 characters after trimming is rejected, since "a-b" is the shortest
            // possible form.
            if (string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length < 3)
            {
                msg = "不是有效的区间表达式！";
                return ret;
            }
            strSrc = strSrc.Trim();
            if (strSrc.StartsWith("(") && strSrc.EndsWith(")"))
                strSrc = strSrc.Substring(1, strSrc.Length - 2).Trim();
            // The split is at the first '-', so a negative lower bound such as "-5-10" fails to
            // parse. The "(5-10)" form in the doc comment has its enclosing parentheses removed
            // before the split.
            int posIuint = strSrc.IndexOf("-");
            if(posIuint == -1)
            {
                msg = "不是有效的区间表达式！";
                return ret;
            }
            else
            {
                double num1;
                bool bl1 = double.TryParse(strSrc.Substring(0, posIuint), out num1);
                double num2;
                bool bl2 = double.TryParse(strSrc.Substring(posIuint + 1), out num2);
                // Non-short-circuit '&' is harmless here, since both TryParse calls have already
                // run.
                if (!(bl1 & bl2))
                {
                    msg = "区间表达式区间不能解析成数字！";
                }
                else if (num1 >= num2)
                {
                    msg = "区间上限必须大于下限！";
                }
                else
                {
                    Begin = num1;
                    End = num2;
                    ret = true;
                }
                return ret;
            }
        }
    }
}
