namespace Wellazo.Exams
{
    /// <summary>
    /// 评分方法
    /// </summary>
    public enum GradeMethod
    {
        /// <summary>
        /// 评分但不展示分数
        /// </summary>
        GradeNotShowScore,
        /// <summary>
        /// 没有评分
        /// </summary>
        NotGrade,
        /// <summary>
        /// 评分结果并展示分数
        /// </summary>
        GradeAndShowScore

    }
}
