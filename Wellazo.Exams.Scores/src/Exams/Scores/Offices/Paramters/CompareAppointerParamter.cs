/*
 * Rule parameters for comparing one shape with another: the second shape's identity comes from
 * attribute 1 and a distance comparison from attribute 2.
 */
using Wellazo.Exams.Scores.Commons.Offices.Paramters;
using Wellazo.Exams.Scores.Offices;

namespace Wellazo.Exams.Scores.Offices.Paramters
{
    /// <summary>
    /// 对比评分器参数
    /// </summary>
    public class CompareAppointerParamter<T> : Wellazo.Dratetra.Exams.Scores.Offices.Paramters.PartAppointerParmater<T>
    {
        /// <summary>
        /// 距离表达式
        /// </summary>
        public CompareExpression Distance { set; get; }
        /// <summary>
        /// 对比形状的标识符
        /// </summary>
        public IdentityPart AnotherNo { get; set; }
        /// <summary>
        /// 构造评分
        /// </summary>
        /// <param name="apt"></param>
        public CompareAppointerParamter(Appointer apt) : base(apt)
        {
            // Needs at least three attributes; with fewer, the index throws, and ExecuteGrade
            // reports the rule's ErrorInfo.
            this.AnotherNo = this.BuildIdentityPart(apt.Attributes[1]);
            this.Distance = this.BuildCompareExpression<int>(apt.Attributes[2]);
        }
    }
}
