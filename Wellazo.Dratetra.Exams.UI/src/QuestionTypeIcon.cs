using System.Resources;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// The question-type icons (QuestionTypeIcon.resx), looked up by key: p1..p3 by difficulty,
    /// 25_1..25_3 for the program types, p_fill, 31, 1410, 1411, 1418 for fixed types. An unknown key
    /// (another type's OldCode or No) gives null.
    /// </summary>
    internal static class QuestionTypeIcon
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("Wellazo.Exams.Dratetra.QuestionTypeIcon", typeof(QuestionTypeIcon).Assembly);
    }
}
