/*
 * Describes one scoring rule. A single rule carries a comparison operator, the finder that
 * extracts the value from the file (FindParams), the expected answer (StdAnswer) and the
 * comparison options (OperatorParam). A combined rule (IsSingleSr false) nests further rules in
 * MarkRuleLst. The class only stores these pieces; none of its members evaluates them.
 */
using System.Collections.Generic;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 一个评分规则
    /// 内涵完整规则表达式，只有针对运算器
    /// </summary>
    class MarkRule
    {
        /// <summary>
        /// Defaults to 0, so a new rule uses the first operator code until it is set.
        /// </summary>
        private int intLogicOper = 0;
        /// <summary>
        /// A new rule starts as a single rule.
        /// </summary>
        private bool blnIsSingleSr = true;
        private decimal fltFullScore;
        /// <summary>
        /// The finder, answer and options all start as null and must be assigned before a scorer
        /// uses them.
        /// </summary>
        private IFindParseParam findParams = null;
        private StdAnswer stdAnswer = null;
        private OperatorParam operatorParam = null;
        /// <summary>
        /// Starts as an empty list, so sub-rules can be added without a null check. The setter
        /// accepts any list, including null.
        /// </summary>
        private List<MarkRule> lstMarkRuleLst = new List<MarkRule>();

        /// <summary>
        ///  逻辑运算符: 0 like  1  =  2 between
        /// </summary>
        public int LogicOper
        {
            get { return intLogicOper; }
            set { intLogicOper = value; }
        }

        /// <summary>
        /// 是单一评分规则还是组合评分规则: true 单一规则 false 组合规则
        /// </summary>
        public bool IsSingleSr
        {
            get { return blnIsSingleSr; }
            set { blnIsSingleSr = value; }
        }

        /// <summary>
        /// 满分值： 在AND规则时有意义
        /// </summary>
        public decimal FullScore
        {
            get { return fltFullScore; }
            set { fltFullScore = value; }
        }

        /// <summary>
        /// 标准解析参数
        /// </summary>
        public IFindParseParam FindParams
        {
            get { return findParams; }
            set { findParams = value; }
        }

        /// <summary>
        /// 标准答案
        /// </summary>
        public StdAnswer StdAnswer
        {
            get { return stdAnswer; }
            set { stdAnswer = value; }
        }

        /// <summary>
        /// 运算参数
        /// </summary>
        public OperatorParam OperatorParam
        {
            get { return operatorParam; }
            set { operatorParam = value; }
        }

        /// <summary>
        /// 多重规则
        /// </summary>
        public List<MarkRule> MarkRuleLst
        {
            get { return lstMarkRuleLst; }
            set { lstMarkRuleLst = value; }
        }

    }
}
