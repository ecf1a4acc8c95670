using Wellazo.Exams.DataAccess.Contexts;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// Process-wide state of the exam client, reached through Singleton&lt;GlobalVar&gt;. The start
    /// fills DbContext with the bank the pages work on; the exam menu saves notes and
    /// bookmarks through it.
    /// </summary>
    public class GlobalVar
    {
        public ExamDbContext DbContext { get; set; }
    }
}
