/*
 * Creates zip archives from folders or file lists and extracts them. The creating methods leave
 * the caller's stream open, and the archive is finished when disposed at the end of the using
 * block. Extract on a ZipArchive is lazy and checks each entry path through ResolveEntryPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
namespace Wellazo.IO
{
    public static class ZipFileHelper
    {
        /// <summary>
        /// Each entry is named by the full path of its file when useAbsolutePath is true, otherwise by the given file name.
        /// </summary>
        public static void CreateZip(Stream baseStream, string sourcepath, string[] files, bool useAbsolutePath = false)
        {
            var currentpath = new Uri(Path.GetFullPath(sourcepath) + "\\");
            using (var zip = new ZipArchive(baseStream, ZipArchiveMode.Create, true))
            {
                foreach (var f in files)
                {
                    var file = Path.Combine(sourcepath, f);
                    zip.CreateEntryFromFile(file, useAbsolutePath ? file : f);
                }
            }
        }

        public static string[] ExtractZip(byte[] content, string path)
        {
            var dr = new Dictionary<string, FileAttributes>();

            // Extracts every entry under path, creating the folders the entries name.
            using (var zip = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
            {
                foreach (var entry in zip.Entries)
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(path, entry.FullName)));
                // ToArray runs the lazy Extract while the archive is still open; returning the
                // iterator itself would extract after disposal.
                return zip.Extract(path).ToArray();
            }
        }

        /// <summary>
        /// Nothing is written until the result is enumerated, and each entry is extracted just
        /// before its name is yielded, in archive order. An existing file is overwritten only when
        /// override is true; otherwise ExtractToFile throws.
        /// </summary>
        public static IEnumerable<string> Extract(this ZipArchive zipArchive, string path, bool @override = true)
        {
            foreach (var entry in zipArchive.Entries)
            {
                // Names ending in / are folder entries; any failure creating them, including an
                // out-of-folder path, is ignored, while file entries let the exception through.
                if (entry.FullName.Last() == '/')
                {
                    try
                    {
                        Directory.CreateDirectory(ResolveEntryPath(path, entry.FullName));
                    }
                    catch
                    {
                    }
                }
                else
                {
                    var target = ResolveEntryPath(path, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, @override);
                }
                yield return entry.FullName;
            }
        }

        private static string ResolveEntryPath(string path, string entryName)
        {
            // The trailing separator keeps the prefix test from accepting a sibling such as
            // C:\out2\x for C:\out. Example: base C:\out\ with entry ../x.txt resolves to C:\x.txt
            // and throws.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Zip entry '" + entryName + "' lies outside the target directory.");
            return fullPath;
        }

        public static void CreateZip(string path, Stream outputStream)
        {
            using (var zip = new ZipArchive(outputStream, ZipArchiveMode.Create, true))
            {
                foreach (var file in Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories))
                    zip.CreateEntryFromFile(file, file.Substring(path.Length).TrimStart('\\', '/'));
            }
        }

        public static void Extract(this FileInfo zipfile, string target)
        {
            var td = new DirectoryInfo(target);
            using (var z = ZipFile.Open(zipfile.FullName, ZipArchiveMode.Read))
                z.ExtractToDirectory(target);
        }
    }
}
