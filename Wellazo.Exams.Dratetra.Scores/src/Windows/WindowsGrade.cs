/*
 * Grades a Windows file-operation question by splitting the rule text into lines, letting a
 * WindowRule rooted at ExamPath parse and score each line, and scaling the earned points to
 * totalscore by the summed weights. No result file list is offered, and the environment check
 * always passes.
 */
using System;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class WindowsGrade : IScore
    {
        public string[] GetResultFiles(string rule, string basepath)
        {
            return null;
        }
        public bool SupportFileList => false;

        public string ExamPath { get; set; }

        public string ProgramPath { get; set; }
        public decimal Score(string rule, decimal totalscore, out string message, bool shr = false, string answer = null)
        {
            message = null;
            // One rule per line; lines that fail to parse are skipped and add no weight.
            var lines = rule.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            int score = 0;
            int weight = 0;
            foreach (var s in lines)
            {
                // A new WindowRule per line keeps one line's state from leaking into the next.
                var windowRule = new WindowRule { BasePath = ExamPath };
                if (!windowRule.Initliaze(s)) continue;
                weight += windowRule.Weight;
                score += windowRule.Score();
                // Every parsed line appends its Message and a line break, so the output has one
                // line per graded rule.
                message = message + windowRule.Message + "\r\n";
            }
            // With no valid lines weight stays 0 and the score is 0; e.g. 20 * 3 / 4 = 15.
            return weight == 0 ? 0 : totalscore * score / weight;
        }

        public bool CheckEnvironment(string code)
        {
            return true;
        }

        public bool IsDebugMode { get; set; } = false;
    }
}
