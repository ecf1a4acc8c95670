using System;
using System.IO;

namespace Wellazo.IO.FileWatchers
{
    /// <summary>
    /// 一条文件变更记录，文本形式为"变更类型|名称|原名称"，名称是相对目录的路径。
    /// 重放时只处理删除和改名，新建和修改的内容由压缩包本身带来。
    /// </summary>
    public class ChangedFile
    {
        public WatcherChangeTypes ChangeType { get; set; }

        public string Name { get; set; }

        public string OldName { get; set; }

        public override string ToString() => $"{ChangeType}|{Name}|{OldName}";

        public static bool TryParse(string s, out ChangedFile changedFile)
        {
            changedFile = null;
            var segs = s?.Split('|');
            if (segs == null || segs.Length < 2 || !Enum.TryParse(segs[0], out WatcherChangeTypes type) || string.IsNullOrEmpty(segs[1]))
                return false;
            changedFile = new ChangedFile { ChangeType = type, Name = segs[1], OldName = segs.Length > 2 && segs[2].Length > 0 ? segs[2] : null };
            return true;
        }

        /// <summary>
        /// 在目录dir中重放本条变更。
        /// </summary>
        public void Execute(string dir)
        {
            var path = Path.Combine(dir, Name);
            switch (ChangeType)
            {
                case WatcherChangeTypes.Deleted:
                    if (File.Exists(path))
                        File.Delete(path);
                    else if (Directory.Exists(path))
                        Directory.Delete(path, true);
                    break;
                case WatcherChangeTypes.Renamed:
                    var old = Path.Combine(dir, OldName ?? "");
                    if (File.Exists(old) && !File.Exists(path))
                        File.Move(old, path);
                    else if (Directory.Exists(old) && !Directory.Exists(path))
                        Directory.Move(old, path);
                    break;
            }
        }
    }
}
