/*
 * Rule parameters holding an inner content text and a match count.
 */
using System.Linq;
using Wellazo.Operations.Comparisons;

namespace Wellazo.Exams.Scores.Offices.Paramters
{
    /// <summary>
    /// 单元格规则
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Level2PartAppointerParamter<T> : Wellazo.Dratetra.Exams.Scores.Offices.Paramters.PartAppointerParmater<T>
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string InnerContext { get; set; } = "";
        /// <summary>
        /// 满足数量
        /// </summary>
        public CompareExpression FitCount { set; get; } = new CompareExpression() { Operation = default(CompareOperation), Value = 1 };
        /// <summary>
        /// 构建评分器参数
        /// </summary>
        /// <param name="apt"></param>
        public Level2PartAppointerParamter(Appointer apt) : base(apt)
        {
            // The content text is attribute 1, when it exists.
            if (apt.Attributes.Count > 1) { this.InnerContext = apt.Attributes[1]; }
            this.AppointerAttributeIndex = 2;
            // A count is parsed only when there are more than two attributes, and it is taken from
            // the last one. For example, [a, text] keeps the default count of 1, while [a, text,
            // c] parses c.
            if (apt.Attributes.Count > this.AppointerAttributeIndex)
            { this.FitCount = this.BuildCompareExpression<int>(apt.Attributes.Last() ?? "1"); }
        }
    }
}
