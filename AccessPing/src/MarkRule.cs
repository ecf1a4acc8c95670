/*
 * Holds one scoring rule for a question: its full score, the find parameters that extract an
 * answer, the standard answer, the operator parameters and how parameters are combined.
 * MarkRuleLst lets a rule contain child rules of the same type, so rules form a tree. The class
 * only stores values; every property is a plain get/set over a field, with no validation or logic.
 */
namespace AccessPing
{
    using AccessPing.ParseParam;
    using System.Collections.Generic;

    /// <summary>
    /// 评分调节机制
    /// </summary>
    internal class MarkRule
    {
        #region  Fields 

        /// <summary>
        /// 参数间的逻辑运算方式
        /// </summary>
        private int intLogicOper = 0;

        /// <summary>
        /// 题目总分值
        /// </summary>
        private float fltFullScore = 0F;

        /// <summary>
        /// 查询参数
        /// </summary>
        private IFindParseParam findParams = null;

        /// <summary>
        /// 标准答案
        /// </summary>
        private StdAnswer stdAnswer = null;

        /// <summary>
        /// 操作符参数
        /// </summary>
        private OperatorParam operatorParam = null;

        /// <summary>
        /// 记录完成是否是单人
        /// </summary>
        private bool blnIsSingleSr = true;

        /// <summary>
        ///标记规则组
        /// </summary>
        private List<MarkRule> lstMarkRuleLst = new List<MarkRule>();

        #endregion  Fields 

        #region Properties 

        /// <summary>
        /// 参数间的逻辑运算方式
        /// </summary>
        public int LogicOper
        {
            // A plain int with no range check; it defaults to 0 until set.
            get { return intLogicOper; }
            set { intLogicOper = value; }
        }

        /// <summary>
        /// 记录完成是否是单人
        /// </summary>
        public bool IsSingleSr
        {
            // Defaults to true when never assigned.
            get { return blnIsSingleSr; }
            set { blnIsSingleSr = value; }
        }

        /// <summary>
        /// 题目分值
        /// </summary>
        public float FullScore
        {
            // Defaults to 0 and accepts any float, including negative values.
            get { return fltFullScore; }
            set { fltFullScore = value; }
        }

        /// <summary>
        /// 查询参数
        /// </summary>
        public IFindParseParam FindParams
        {
            // Null until assigned; no check is made that it matches the standard answer.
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
        /// 操作符参数
        /// </summary>
        public OperatorParam OperatorParam
        {
            get { return operatorParam; }
            set { operatorParam = value; }
        }

        /// <summary>
        ///标记规则组
        /// </summary>
        public List<MarkRule> MarkRuleLst
        {
            // Starts as an empty list, so a fresh rule has no children rather than null.
            get { return lstMarkRuleLst; }
            // Replaces the whole list reference, so assigning null makes later reads return null.
            set { lstMarkRuleLst = value; }
        }

        #endregion Properties 
    }
}
