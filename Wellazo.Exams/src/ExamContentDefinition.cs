namespace Wellazo.Exams
{
    /// <summary>
    /// 考试内容定义
    /// </summary>
    public class ExamContentDefinition
    {
    }
}
