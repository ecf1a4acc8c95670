/*
 * Passes when the first argument resolves to an existing file, either as given or with ".lnk"
 * appended. IsFileRule is not consulted.
 */
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class LinkRule:SingleFileRule
    {
        private string DestFile { get; set; }

        public override bool Initliaze(params string[] p)
        {
            base.Initliaze(p);
            DestFile = p[1];
            return true;
        }
        public override bool Score()
        {
            var p = GetPath(File);
            if (!System.IO.File.Exists(p) && !System.IO.File.Exists(p + ".lnk"))
            {
                Message = "快捷方式错误";
                return false;
            }
            return true;
        }
    }
}
