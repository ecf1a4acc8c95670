using System.Collections.Generic;

namespace RalsaNia.ParseParam
{
    /// <summary>
    /// 1条扫描评分规则，或由 LogicOper（And:0; Or:1）连接的一组规则
    /// </summary>
    internal class MarkRule
    {
        public int LogicOper { get; set; }

        /// <summary>
        /// 是否最小评分单位；规则组读入时按 NotLeaf 设为 false
        /// </summary>
        public bool IsSingleSr { get; set; } = true;

        public decimal FullScore { get; set; }

        public IFindParseParam FindParams { get; set; }

        public StdAnswer StdAnswer { get; set; }

        public OperatorParam OperatorParam { get; set; }

        public List<MarkRule> MarkRuleLst { get; set; } = new List<MarkRule>();
    }
}
