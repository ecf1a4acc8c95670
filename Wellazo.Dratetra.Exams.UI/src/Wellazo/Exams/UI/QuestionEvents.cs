using System;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.UI
{
    public delegate void QuestionEventHandler(object sender, QuestionEventArgs e);

    /// <summary>
    /// Carries the question now shown.
    /// </summary>
    public class QuestionEventArgs : EventArgs
    {
        public Question Question { get; set; }
    }

    /// <summary>
    /// Video settings of QuestionFileHelper; it holds none of its own yet (the video addresses
    /// come from the customInfo section).
    /// </summary>
    public class VideoConfig
    {
    }
}
