using Wellazo.Exams.Questions;
using Wellazo.Exams.Scorers;

namespace Wellazo.Exams
{
    /// <summary>
    /// 试题类型上下文
    /// </summary>
    public class QuestionTypeContext
    {
        /// <summary>
        /// 评估器
        /// </summary>
        public IScorer Scorer { get; set; }
        /// <summary>
        /// 试题类型
        /// </summary>
        public QuestionType QuestionType { get; set; }
    }
}
