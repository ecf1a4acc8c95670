using Wellazo.Exams.Questions;

namespace Wellazo.Exams.Scorers
{
    /// <summary>
    /// 评分评估器
    /// </summary>
    public interface IScorer
    {
        /// <summary>
        /// 执行评分
        /// </summary>
        /// <param name="question"></param>
        /// <param name="score"></param>
        /// <returns></returns>
        double Score(Question question, double score = 0);
    }
}
