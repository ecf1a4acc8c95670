using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class NewRule : SingleFileRule
    {
        public override bool Score()
        {
            // Checks for a directory even when the rule is a file rule.
            var b = Directory.Exists(GetPath(File));
            if(!b)Message = "创建文件/文件夹错误";
            return b;
        }
    }
}
