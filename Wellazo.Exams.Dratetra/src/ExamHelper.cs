using System.IO;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// Folders of an exam: the student folder (002's ExamPathHelper) and the folder of one
    /// question inside it.
    /// </summary>
    public static class ExamHelper
    {
        /// <summary>
        /// When set, each question works in a subfolder of the student folder named by its
        /// QuestionNo; otherwise all questions share the student folder.
        /// </summary>
        public static bool UseQuestionNoPath { get; set; }

        public static string StudentPath(Student student)
        {
            return ExamPathHelper.StudentPath(student);
        }

        public static string QuestionPath(string studentPath, Question question)
        {
            if (UseQuestionNoPath && question != null)
                return Path.Combine(studentPath, question.QuestionNo.ToString());
            return studentPath;
        }
    }
}
