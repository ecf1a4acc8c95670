/*
 * Extension methods for moving, copying, walking, opening and forcibly deleting folders and files.
 * Enumerate supplies the recursive walk that CombineTo and Copy use, and each maps an item to its
 * target by cutting the source folder's full path off the item's own. The public DeleteForce sends
 * folders to a private overload that first clears read-only flags through SetAttributeNormal, so
 * read-only entries don't stop the recursive delete.
 */
using Wellazo.Mathematics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Wellazo.IO
{
    public static class FileSystemInfoHelper
    {
        /// <summary>
        /// Moves, not copies, each file into the matching place under target and returns how many
        /// moved; skipped files are not counted and source folders stay behind. Example: with
        /// directory C:\a, the file C:\a\b\c.txt goes to b\c.txt under target.
        /// </summary>
        public static int CombineTo(this DirectoryInfo directory, DirectoryInfo target, FileCombineMethod method = FileCombineMethod.Replace)
        {
            var i = 0;
            foreach (var item in directory.Enumerate())
            {
                var targetpath = Path.Combine(target.FullName, item.FullName.Substring(directory.FullName.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                if (item is FileInfo f)
                {
                    var trg = new FileInfo(targetpath);

                    // An existing target file is replaced under Replace, under New only when the
                    // source is newer, and otherwise kept with the source file left in place.
                    if (File.Exists(targetpath))
                    {
                        if (method == FileCombineMethod.Replace || (method == FileCombineMethod.New && f.LastWriteTimeUtc > trg.LastWriteTimeUtc))
                            File.Delete(targetpath);
                        else
                            continue;
                    }
                    if (!Directory.Exists(trg.DirectoryName))
                        Directory.CreateDirectory(trg.DirectoryName);
                    File.Move(item.FullName, targetpath);
                    i++;
                }
                else if (!Directory.Exists(targetpath))
                {
                    Directory.CreateDirectory(targetpath);
                }
            }
            return i;
        }

        /// <summary>
        /// Returns false instead of throwing when clearing attributes or deleting fails, passing
        /// the folder and the exception to errorback if one is given.
        /// </summary>
        private static bool DeleteForce(this DirectoryInfo dir, Action<FileSystemInfo, Exception> errorback)
        {
            try {
                SetAttributeNormal(dir);
                dir.Delete(true);
                return true;
            }
            catch (SystemException ex)
            {
                errorback?.Invoke(dir, ex);
            }
            catch (Exception ex)
            {
                errorback?.Invoke(dir, ex);
            }
            return false;
        }

        private static void SetAttributeNormal(this DirectoryInfo dir)
        {
            //去除文件夹和子文件的只读属性
            //去除文件夹的只读属性
            dir.Attributes &= ~FileAttributes.ReadOnly;
            foreach (var i in dir.GetDirectories())
            {
                SetAttributeNormal(i);
            }
            foreach (var i in dir.EnumerateFiles())
            {
                // Files get Normal, which clears every attribute such as hidden, while folders
                // only lose ReadOnly.
                i.Attributes = FileAttributes.Normal;
            }
        }

        /// <summary>
        /// Files are deleted directly and any exception from that propagates; errorback is used
        /// only on the folder path.
        /// </summary>
        public static bool DeleteForce(this FileSystemInfo file, Action<FileSystemInfo, Exception> errorback = null)
        {
            if (file is FileInfo finfo)
            {
                finfo.Attributes = FileAttributes.Normal;
                finfo.Delete();
                return true;
            }
            else
            {
                return (file as DirectoryInfo).DeleteForce(errorback);
            }
        }

        /// <summary>
        /// Lazily walks depth first: each subfolder is yielded and then its whole subtree, and a
        /// folder's files come after all its subfolders. Example: folder a holding file f1 and
        /// folder x with file f2 yields x, f2, f1.
        /// </summary>
        public static IEnumerable<FileSystemInfo> Enumerate(this DirectoryInfo dir)
        {
            foreach (var item in dir.EnumerateDirectories())
            {
                yield return item;
                foreach (var c in Enumerate(item))
                    yield return c;
            }
            foreach (var c in dir.EnumerateFiles())
            {
                yield return c;
            }
        }

        public static bool Copy(this DirectoryInfo dir, string target)
        {
            if (!Directory.Exists(target))
                Directory.CreateDirectory(target);
            // The walk is materialized before copying, so items created in target, even when
            // target lies inside dir, are not visited.
            foreach (var item in Enumerate(dir).ToList())
            {
                if (item.FullName.IndexOf(dir.FullName, System.StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // Adding 1 skips the separator after dir's path.
                    var fi = Path.Combine(target, item.FullName.Substring(dir.FullName.Length + 1));

                    if (item is DirectoryInfo)
                    {
                        Directory.CreateDirectory(fi);
                    }
                    else
                    if (item is FileInfo fileItem)
                    {
                        // File.Copy does not overwrite here, so a file already in target throws
                        // IOException.
                        File.Copy(fileItem.FullName, fi);
                    }
                }
            }
            return true;
        }

        public static bool Open(this DirectoryInfo dir)
        {
            if (!dir.Exists)
                return false;
            // Returns false only for a missing folder; otherwise it reports whether Process.Start
            // returned a process object for explorer.exe.
            return System.Diagnostics.Process.Start("explorer.exe", dir.FullName) != null;
        }

        /// <summary>
        /// Copies only listed paths that start with source's path, ignoring case; a listed folder
        /// is created empty without its contents, other paths are skipped, and a file's parent
        /// folder must already exist in dir.
        /// </summary>
        public static bool CopyFrom(this DirectoryInfo dir, DirectoryInfo source, params string[] files)
        {
            foreach (var item in files)
            {
                if (item.IndexOf(source.FullName, System.StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    var fi = Path.Combine(dir.FullName, item.Substring(source.FullName.Length + 1));

                    if (Directory.Exists(item))
                    {
                        Directory.CreateDirectory(fi);
                    }
                    else if (File.Exists(item))
                    {
                        File.Copy(item, fi);
                    }
                }
            }
            return true;
        }
    }
}
