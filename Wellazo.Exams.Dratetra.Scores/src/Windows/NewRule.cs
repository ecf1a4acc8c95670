using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class NewRule : SingleFileRule
    {
        public override bool Score()
        {
            // A file rule ("*") checks for a file, otherwise for a folder.
            var b = IsFileRule ? System.IO.File.Exists(GetPath(File)) : Directory.Exists(GetPath(File));
            if(!b)Message = "创建文件/文件夹错误";
            return b;
        }
    }
}
