namespace Wellazo.Exams
{
    /// <summary>
    /// 试题类型标记: the question-type entity of the bank (Wellazo.Exams.DataAccess.QuestionType)
    /// carries it, so IQuestionFileHelper can take a type without referring to the data layer.
    /// </summary>
    public interface IQuestionType
    {
    }
}
