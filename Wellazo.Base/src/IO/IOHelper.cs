/*
 * String helpers that normalize a path's dot segments and build a relative path between two paths,
 * both by splitting on either slash and rejoining with Path.Combine.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Wellazo.IO
{
    public static class IOHelper
    {
        /// <summary>
        /// Example: C:\a\.\b\..\c splits to C:, a, ., b, .., c; the stack ends as C:, a, c and
        /// gives C:\a\c. A leading separator is not kept, and a .. with nothing before it is kept.
        /// </summary>
        public static string PathRemoveDot(this string p)
        {
            if (p is null)
                return null;
            var dirs = p.Split("/\\".ToArray(), System.StringSplitOptions.RemoveEmptyEntries);
            var s = new Stack<string>();
            foreach (var dir in dirs)
            {
                if (dir == ".") continue;
                else if (dir == "..")
                {
                    if (s.Count == 0)
                        s.Push(dir);
                    else
                        s.Pop();
                }
                else
                    s.Push(dir);
            }
            var arr = s.Reverse().ToArray();
            // A drive part such as C: gets a backslash so Path.Combine roots the result instead of
            // making it drive-relative.
            if (arr.Length > 0 && arr[0].Last() == Path.VolumeSeparatorChar)
                arr[0] = arr[0] + "\\";
            return Path.Combine(arr);
        }

        /// <summary>
        /// Segments match case-insensitively; each unmatched segment of path1 becomes .., followed
        /// by the rest of path2. Example: C:\a\b to C:\a\c\d gives ..\c\d.
        /// </summary>
        public static string RelativePath(this string path1, string path2)
        {
            var d1 = path1.Split("/\\".ToArray(), System.StringSplitOptions.RemoveEmptyEntries);
            var d2 = path2.Split("/\\".ToArray(), System.StringSplitOptions.RemoveEmptyEntries);

            var i = 0;
            for (i = 0; i < d1.Length && i < d2.Length; i++)
            {
                if (string.Compare(d1[i], d2[i], true) != 0)
                    break;
            }
            IList<string> l = new List<string>();

            for (var j = i; j < d1.Length; j++)
            {
                l.Add("..");
            }
            for(var j=i;j<d2.Length; j++)
            {
                l.Add(d2[j]);
            }
            return Path.Combine(l.ToArray());
        }
    }
}
