/*
 * Base for the file-system checks WindowRule delegates to. GetPath resolves a path that begins
 * with "#\" under BasePath, so "#\a\b.txt" becomes BasePath\a\b.txt, and uses any other path as
 * given.
 */
using Wellazo.DesignPatterns;
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public abstract class WindowRuleImplement : IImplement
    {
        public abstract bool Initliaze(params string[] p);
        public abstract bool Score();
        public string Message { get;  set; }
        public bool IsFileRule { get; set; }
        public string BasePath { get; set; }

        protected string GetPath(string path)
        {
            if (path.IndexOf(@"#\") == 0) return Path.Combine(BasePath, path.Substring(2));
            else return path;
        }
    }
}
