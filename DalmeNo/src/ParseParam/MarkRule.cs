/*
 * Describes one scoring rule: what to look for in FindParams, the standard answer, the comparison
 * options and the full score. A rule can hold child rules in MarkRuleLst, so rules form a tree
 * whose depth is recorded in Level.
 */
using System.Collections.Generic;

namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 1条扫描评分规则
    /// </summary>
    public class MarkRule
    {
        private int intLogicOper = 0;
        public int LogicOper
        {
            get { return intLogicOper; }
            set { intLogicOper = value; }
        }

        private bool blnIsSingleSr = true;
        public bool IsSingleSr
        {
            get { return blnIsSingleSr; }
            set { blnIsSingleSr = value; }
        }

        private decimal fltFullScore = 0;
        public decimal FullScore
        {
            get { return fltFullScore; }
            set { fltFullScore = value; }
        }

        /// <summary>
        /// FindParams, StdAnswer and OperatorParam all start as null, so a new rule carries none of
        /// them until they are assigned.
        /// </summary>
        private IFindParseParam findParams = null;  
        public IFindParseParam FindParams
        {
            get { return findParams; }
            set { findParams = value; }
        }

        private StdAnswer stdAnswer = null;
        public StdAnswer StdAnswer
        {
            get { return stdAnswer; }
            set { stdAnswer = value; }
        }

        private OperatorParam operatorParam = null;
        public OperatorParam OperatorParam
        {
            get { return operatorParam; }
            set { operatorParam = value; }
        }

        /// <summary>
        /// The child list starts empty rather than null, so callers can add to MarkRuleLst
        /// directly. The setter can still replace it with null.
        /// </summary>
        private List<MarkRule> lstMarkRuleLst = new List<MarkRule>();
        public List<MarkRule> MarkRuleLst
        {
            get { return lstMarkRuleLst; }
            set { lstMarkRuleLst = value; }
        }

        /// <summary>
        /// 评分规则深度：规则组为1，其下的规则逐层加1（WPS 文字评分解析规则时记下）。
        /// </summary>
        public int Level { get; set; }

    }
}
