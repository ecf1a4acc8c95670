/*
 * Pairs a data-access Question with its number, title, scores and both the expected and the
 * student's answer.
 */
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI.Models
{
    public class QuestionViewModel
    {
        public int No { get; set; }

        public string Title { get; set; }

        public int TotalScore { get; set; }

        public int Score { get; set; }

        public Question Question { get; set; }

        public string Answer { get; set; }

        public string StudentAnswer { get; set; }

        public bool IsCorrect
        {
            // Case-sensitive ordinal string equality: "a" and "A" differ, and two null answers
            // count as correct.
            get { return Answer == StudentAnswer; }
        }
    }
}
