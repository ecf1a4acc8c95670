namespace Wellazo.Exams
{
    /// <summary>
    /// 试卷 Paper
    /// </summary>
    public class Paper
    {
    }
}
