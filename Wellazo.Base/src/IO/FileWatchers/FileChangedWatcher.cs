using System.Collections.Generic;
using System.IO;

namespace Wellazo.IO.FileWatchers
{
    /// <summary>
    /// 探测文件替换: watches a folder and its subfolders from Start to Stop and keeps one
    /// <see cref="ChangedFile"/> record per created, changed, deleted or renamed entry, named
    /// relative to the folder. The folder must exist when Start is called.
    /// </summary>
    public class FileChangedWatcher
    {
        private FileSystemWatcher watcher;

        private readonly List<ChangedFile> changedFiles = new List<ChangedFile>();

        public FileChangedWatcher(string path)
        {
            Path = path;
        }

        /// <summary>
        /// 监视的目录
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// 已记录的变更, in the order they were seen
        /// </summary>
        public ChangedFile[] ChangedFiles
        {
            get { lock (changedFiles) return changedFiles.ToArray(); }
        }

        public void Start()
        {
            if (watcher == null)
            {
                watcher = new FileSystemWatcher(Path) { IncludeSubdirectories = true };
                watcher.Created += (s, e) => Add(e.ChangeType, e.Name, null);
                watcher.Changed += (s, e) => Add(e.ChangeType, e.Name, null);
                watcher.Deleted += (s, e) => Add(e.ChangeType, e.Name, null);
                watcher.Renamed += (s, e) => Add(e.ChangeType, e.Name, e.OldName);
            }
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Ends the watching; the records stay readable. Stopping a watcher never started does nothing.
        /// </summary>
        public void Stop()
        {
            if (watcher == null) return;
            watcher.EnableRaisingEvents = false;
            watcher.Dispose();
            watcher = null;
        }

        private void Add(WatcherChangeTypes type, string name, string oldName)
        {
            lock (changedFiles) changedFiles.Add(new ChangedFile { ChangeType = type, Name = name, OldName = oldName });
        }
    }
}
