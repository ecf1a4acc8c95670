/*
 * Passes when the destination exists and the source is gone, checking files if IsFileRule is set
 * and folders otherwise. WindowRule uses it for both MOVE and REN, passing the source first and
 * then the destination.
 */
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class MoveRule : WindowRuleImplement
    {
        public string SourcePath { get; set; }
        public string DestPath { get; set; }
        public override bool Initliaze(params string[] p)
        {
            SourcePath = p[0];
            DestPath = p[1];
            return true;
        }

        public override bool Score()
        {
            var b = IsFileRule ? File.Exists(GetPath(DestPath)) && !File.Exists(GetPath(SourcePath)) :
                Directory.Exists(GetPath(DestPath)) && !Directory.Exists(GetPath(SourcePath));
            if(!b)Message = "移动文件/文件夹错误";
            return b;
        }
    }
}
