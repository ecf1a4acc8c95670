using System;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra
{
    public delegate void QuestionTypeEventHandler(object sender, QuestionTypeEventArgs e);

    /// <summary>
    /// Carries the question type chosen and the type button that chose it.
    /// </summary>
    public class QuestionTypeEventArgs : EventArgs
    {
        public QuestionType QuestionType { get; set; }

        public System.Windows.Forms.Button Button { get; set; }
    }
}
