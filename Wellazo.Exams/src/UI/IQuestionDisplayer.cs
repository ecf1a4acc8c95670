using Wellazo.Exams.Questions;

namespace Wellazo.Exams.UI
{
    /// <summary>
    /// 试题显示处理程序
    /// </summary>
    public interface IQuestionDisplayer
    {
        /// <summary>
        /// 更新试题
        /// </summary>
        /// <param name="question">试题</param>
        void UpdateQuestionAnswer(Question question);
        /// <summary>
        /// 从试题中加载内容区
        /// </summary>
        /// <param name="question"></param>
        void LoadFromQuestion(Question question);
    }
}
