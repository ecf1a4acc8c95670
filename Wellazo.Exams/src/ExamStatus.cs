namespace Wellazo.Exams
{
    /// <summary>
    /// 考试状态
    /// </summary>
    public enum ExamStatus
    {
        /// <summary>
        /// 等待考试
        /// </summary>
        WaitStart,
        /// <summary>
        /// 考试中
        /// </summary>
        Examming,
        /// <summary>
        /// 考试完成
        /// </summary>
        Finished
    }
}
