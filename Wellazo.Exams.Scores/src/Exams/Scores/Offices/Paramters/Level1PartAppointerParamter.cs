/*
 * Rule parameters with a required match count.
 */
using System.Linq;

namespace Wellazo.Exams.Scores.Offices.Paramters
{
    /// <summary>
    /// 形状评分器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Level1PartAppointerParamter<T> : Wellazo.Dratetra.Exams.Scores.Offices.Paramters.PartAppointerParmater<T>
    {
        /// <summary>
        /// 满足数量
        /// </summary>
        public CompareExpression FitCount { set; get; }
        /// <summary>
        /// 构建评分器参数
        /// </summary>
        /// <param name="apt">评分器</param>
        public Level1PartAppointerParamter(Appointer apt) : base(apt)
        {
            // With more than one attribute, the count comes from the last one. Otherwise it is
            // "1". The ?? applies only if that last element is null.
            if (apt.Attributes.Count > 1)
            { this.FitCount = this.BuildCompareExpression<int>(apt.Attributes.Last() ?? "1"); }
            else { this.FitCount = this.BuildCompareExpression<int>("1"); }
        }
    }
}
