/*
 * Scores Python questions by handing the rule, the total score and ExamPath to PythonPing,
 * returning its result and using its ShowErr text as the message. CheckEnvironment reports whether
 * the needed Python setup is present.
 */
using DraleLio;

namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// Wraps the Python checker from DraleLio so Python questions score through IScore; ProgramPath
    /// is stored but the checker always gets null.
    /// </summary>
    public class PythonGradeAdapter:IScore
    {
        public string ExamPath { get; set; }
        public bool IsDebugMode { get; set; } = false;
        public string ProgramPath { get; set; }
        /// <summary>
        /// The total goes to the checker as a float, and the score comes back as a decimal.
        /// </summary>
        public decimal Score(string rule, decimal totalscore, out string message, bool gradeStart = false, string answer = null)
        {
            var pp = new ObroLio.PythonPing()
            {
                AnsCont = rule,
                GetTotalScore = (float)totalscore,
                TestPath = ExamPath,
                PythonProgramPath = null
            };
            var s = pp.Ping();
            message = pp.ShowErr;
            return (decimal)s;
        }

        public string[] GetResultFiles(string rule, string basepath)
        {
            return null;
        }

        public bool SupportFileList => false;

        /// <summary>
        /// Ignores code. It reads the default value of the current user's PythonCore 3.5-32
        /// PythonPath registry key as an install folder. It passes only when Lib\idlelib\idle.pyw
        /// exists as a file and Lib\site-packages\jieba exists as a folder under that path; a
        /// missing key or an empty value fails.
        /// </summary>
        public bool CheckEnvironment(string code)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Python\PythonCore\3.5-32\PythonPath"))
            {
                if (key == null) return false;
                var path = key.GetValue("")?.ToString();
                if (string.IsNullOrEmpty(path))
                    return false;
                var idle = System.IO.Path.Combine(path, @"Lib\idlelib\idle.pyw");
                var jieba = System.IO.Path.Combine(path, @"Lib\site-packages\jieba");
                return System.IO.File.Exists(idle) && System.IO.Directory.Exists(jieba);
            }
        }
    }
}
