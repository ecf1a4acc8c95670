using System.Collections.Generic;

namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 多条路径规则（Define5 用 '|' 分隔）的匹配筛选：每条规则命中一次计数加 1，
    /// 全部规则都命中的对象才算找到。
    /// </summary>
    public class Foo
    {
        /// <summary>
        /// 路径规则
        /// </summary>
        public string[] ruleArr;

        /// <summary>
        /// 命中次数等于规则条数的对象
        /// </summary>
        public bool ii(KeyValuePair<object, int> item)
        {
            return ruleArr != null && item.Value == ruleArr.Length;
        }
    }
}
