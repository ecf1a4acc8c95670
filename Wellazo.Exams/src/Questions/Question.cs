namespace Wellazo.Exams.Questions
{
    /// <summary>
    /// 考题
    /// </summary>
    public class Question
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 顺序编号
        /// </summary>
        public int No { get; set; }

        /// <summary>
        /// 类型题目信息
        /// </summary>
        public QuestionType QuestionType { get; set; }

        /// <summary>
        /// 题目附件
        /// </summary>
        public byte[] Attachment { get; set; }

        /// <summary>
        /// 答案附件
        /// </summary>
        public byte[] Answer { get; set; }

        /// <summary>
        /// 学生作答附件
        /// </summary>
        public byte[] StudentAnswer { get; set; }
    }
}
