/*
 * Passes when the target, a file if IsFileRule is set and otherwise a folder, no longer exists.
 */
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class DelRule:SingleFileRule
    {
        public override bool Score()
        {
            var b = IsFileRule ? !System.IO.File.Exists(GetPath(File)) : !System.IO.Directory.Exists(GetPath(File));
            if(!b)Message = "删除文件错误";
            return b;
        }
    }
}
