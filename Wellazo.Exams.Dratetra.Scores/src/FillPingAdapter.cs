using System;
using Wellazo.Exams.QuestionTypes.FillQuestion.Scores;

namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// Grades a fill-in question with the fill-in Scorer; answer holds the candidate's blanks as the
    /// fill-in control stores them, one per line joined by CRLF.
    /// </summary>
    public class FillPingAdapter : IScore
    {
        public string ExamPath { get; set; }
        public string ProgramPath { get; set; }
        public bool IsDebugMode { get; set; } = false;

        public decimal Score(string rule, decimal totalscore, out string message, bool gradeStart = false, string answer = null)
        {
            var scorer = new Scorer();
            var answers = answer?.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            var s = scorer.Score(rule, answers, (int)totalscore);
            message = scorer.Message;
            return s;
        }

        public bool CheckEnvironment(string code)
        {
            return true;
        }

        public bool SupportFileList => false;

        public string[] GetResultFiles(string rule, string basepath)
        {
            return null;
        }
    }
}
