namespace Wellazo.Exams
{
    /// <summary>
    /// 考试模式
    /// </summary>
    public enum ExamMode
    {
        /// <summary>
        /// 模拟考试
        /// </summary>
        Simulate,
        /// <summary>
        /// 课后练习
        /// </summary>
        Excise,
        /// <summary>
        /// 综合练习
        /// </summary>
        Comprehensive,
        /// <summary>
        /// 收藏
        /// </summary>
        Collected,
        /// <summary>
        /// 测评: a single operation question may be graded on its own
        /// </summary>
        Evaluation,
        /// <summary>
        /// 方案重现: replaying a solution, the question menu stays hidden
        /// </summary>
        方案重现
    }
}
