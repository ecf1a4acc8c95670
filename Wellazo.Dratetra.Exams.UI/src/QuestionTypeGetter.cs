using System;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI
{
    public static class QuestionTypeGetter
    {
        /// <summary>
        /// The icon file of a question type among the client's images, relative to the program
        /// folder: ./ui_images/qt_&lt;OldCode&gt;.png.
        /// </summary>
        public static Uri ImageUri(QuestionType type)
        {
            return new Uri($"./ui_images/qt_{type.OldCode}.png", UriKind.Relative);
        }
    }
}
