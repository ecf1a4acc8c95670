namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// Grades Access questions with the Access grader ZenvoVia.MSAccessPing; negative results (rule
    /// errors) are clamped to zero.
    /// </summary>
    public class AccessPingAdapter : IScore
    {
        public string ExamPath { get; set; }
        public string ProgramPath { get; set; }
        public bool IsDebugMode { get; set; } = false;

        public decimal Score(string rule, decimal totalscore, out string message, bool gradeStart = false, string answer = null)
        {
            var ping = new ZenvoVia.MSAccessPing
            {
                AnsCont = rule,
                GetTotalScore = (float)totalscore,
                TestPath = ExamPath
            };
            var s = ping.Ping();
            message = IsDebugMode ? ping.ShowErr : ping.GradingMessage;
            return s < 0 ? decimal.Zero : (decimal)s;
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
