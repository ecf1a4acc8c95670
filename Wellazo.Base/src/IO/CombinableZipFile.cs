/*
 * Bundles a folder into a zip that carries a change list, and merges such a zip into another.
 * CreateFile writes the list as lines of a fixed-name trace file in the folder, zips the folder
 * and deletes the file. CombineTo unpacks both archives into temporary folders, lays this one over
 * the target, replays the parsed lines on the result with ChangedFile.Execute and re-zips it over
 * the target.
 */
using Wellazo.IO.FileWatchers;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Wellazo.IO
{
    public class CombinableZipFile
    {
        private const string TraceFileName = "~~~~~~~~.~~~";

        private IList<ChangedFile> ChangedFiles { get; set; }

        private string FileName { get; set; }

        public CombinableZipFile(string path)
        {
            this.FileName = path;
        }

        public static CombinableZipFile CreateFile(string dir, string filename, params ChangedFile[] changedFiles)
        {
            // A missing folder yields null rather than an exception.
            if (!Directory.Exists(dir))
                return null;
            var traceFileName = Path.Combine(dir, TraceFileName);
            var l = changedFiles.ToList();
            // Lines from a trace file already in the folder are appended after the given changes;
            // lines TryParse rejects are dropped.
            if (File.Exists(traceFileName))
            {
                foreach (var c in File.ReadAllLines(traceFileName))
                {
                    if (ChangedFile.TryParse(c, out var changefile))
                        l.Add(changefile);
                }
            }

            File.WriteAllLines(traceFileName, l.Select(o => o.ToString()).ToArray());
            using (var f = new FileStream(filename, FileMode.Create))
            {
                ZipFileHelper.CreateZip(dir, f);
                f.Close();
            }
            // The trace file is removed even if it existed before the call; its lines now live
            // only in the archive and in ChangedFiles.
            File.Delete(traceFileName);
            return new CombinableZipFile(filename) { ChangedFiles = l };
        }

        public void CombineTo(string file)
        {
            var f = new FileInfo(file);
            var s = new FileInfo(this.FileName);
            var dir = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
            {
                Directory.CreateDirectory(dir);
                // ExtractToDirectory throws on existing files, so this archive is extracted apart
                // and then copied over the target's entries.
                f.Extract(dir);
                var sdir = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
                Directory.CreateDirectory(sdir);
                s.Extract(sdir);
                // Folders are made first so each File.Copy has its parent; overwrite set to true
                // lets this archive's files win.
                foreach (var d in Directory.GetDirectories(sdir, "*", SearchOption.AllDirectories))
                    Directory.CreateDirectory(Path.Combine(dir, d.Substring(sdir.Length + 1)));
                foreach (var p in Directory.GetFiles(sdir, "*", SearchOption.AllDirectories))
                    File.Copy(p, Path.Combine(dir, p.Substring(sdir.Length + 1)), true);
                new DirectoryInfo(sdir).DeleteForce(null);
                // This archive's trace file, when it has one, has already overwritten the
                // target's; File.ReadAllLines throws if neither archive holds one.
                foreach (var c in File.ReadAllLines(Path.Combine(dir, TraceFileName)))
                {
                    if (ChangedFile.TryParse(c, out var changedFile))
                        changedFile.Execute(dir);
                }
                if (Directory.Exists(dir))
                {
                    File.Delete(Path.Combine(dir, TraceFileName));
                    // Deleting the old target first means the stream starts from an empty file
                    // rather than writing over old bytes.
                    if (File.Exists(file))
                        File.Delete(file);
                    using (var createfile = new FileStream(file, FileMode.OpenOrCreate))
                    {
                        ZipFileHelper.CreateZip(dir, createfile);
                        createfile.Close();
                    }
                    new DirectoryInfo(dir).DeleteForce(null);
                }
            }
        }
    }
}
