namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// Base of the Office and WPS adapters: Score hands the rule to the grader's ScoreImplement.
    /// </summary>
    public abstract class OfficePingAdapter : IScore
    {
        public string ExamPath { get; set; }
        public string ProgramPath { get; set; }
        public bool IsDebugMode { get; set; } = false;

        public decimal Score(string rule, decimal totalscore, out string message, bool gradeStart = false, string answer = null)
        {
            return ScoreImplement(rule, totalscore, out message, gradeStart, answer);
        }

        public abstract decimal ScoreImplement(string rule, decimal totalscore, out string message, bool showright = false, string answer = null);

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
