using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace Wellazo.Exams
{
    /// <summary>
    /// 文件检查器
    /// </summary>
    public class FileChecker
    {
        /// <summary>
        /// 考试目录
        /// </summary>
        public string StudentPath { get; set; }

        /// <summary>
        /// 检查文件
        /// </summary>
        /// <param name="path">需要检查的文件路径前缀</param>
        /// <returns></returns>
        public IDictionary<string, Process> CheckFile(string path)
        {
            var files = new Dictionary<string, Process>();
            if (!Directory.Exists(StudentPath)) return files;

            // Walks every file under the student folder, including subfolders.
            foreach (var file in Directory.EnumerateFiles(StudentPath, "*", SearchOption.AllDirectories))
            {
                try
                {
                    // Renaming a file and back fails on Windows while another program holds it
                    // open; on Linux a rename never fails for that, so the file is first opened
                    // exclusively, which fails while it is open. A failure marks the file as in use.
                    using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                    File.Move(file, file + ".ren");
                    File.Move(file + ".ren", file);
                }
                catch
                {
                    // Only held files under the given prefix count, compared without case; names
                    // with a tilde are left out.
                    if (file.ToUpper().StartsWith(path.ToUpper()) && file.IndexOf("~") < 0)
                    {
                        // No process is looked up, so every value is null; a duplicate key would
                        // throw, but enumeration yields each path once.
                        files.Add(file, null);
                    }
                }
            }

            return files;
        }
    }
}
