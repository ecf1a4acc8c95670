namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// Grades Outlook questions with the IE/Outlook Express rules of WebGrade.
    /// </summary>
    public class BaseGradeAdapter : IScore
    {
        public string ExamPath { get; set; }
        public string ProgramPath { get; set; }
        public bool IsDebugMode { get; set; } = false;

        public decimal Score(string rule, decimal totalscore, out string message, bool gradeStart = false, string answer = null)
        {
            var grade = new WebGrade { ExamPath = ExamPath, ProgramPath = ProgramPath, IsDebugMode = IsDebugMode };
            return grade.Score(rule, totalscore, out message, gradeStart, answer);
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
