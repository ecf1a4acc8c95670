using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI.Forms
{
    /// <summary>
    /// The exam bar above the exam form: its height when it stays shown, and Commit, which grades
    /// one question. The exam bar itself comes with the client's start.
    /// </summary>
    public interface IExamBarFrm
    {
        bool AutoHide { get; }

        int Height { get; }

        void Commit(Question question);
    }
}
