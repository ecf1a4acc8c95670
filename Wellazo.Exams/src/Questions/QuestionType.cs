namespace Wellazo.Exams.Questions
{
    /// <summary>
    /// 试题类型
    /// </summary>
    public class QuestionType
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
    }
}
