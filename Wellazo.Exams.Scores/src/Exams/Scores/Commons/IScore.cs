/*
 * Declares grading of the file at a path against rule text and a total score, returning a message
 * through an out parameter.
 */
using System.Collections.Generic;

namespace Wellazo.Exams.Scores.Commons
{
    public interface IScore
    {
        decimal Grade(string ruleText, string path, decimal totalscore, out string msg, bool gradeStart = false);
        bool IsDebugMode { get; set; }
        IList<string> GetResultFiles(string rule);
    }
}
