/*
 * Checks a copy. For files, the destination must equal the '+'-separated sources joined in order,
 * byte for byte. For folders, the destination and the first source folder only need to exist.
 */
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class CopyRule : WindowRuleImplement
    {
        public override bool Initliaze(params string[] p)
        {
            // A first argument such as "#\a.txt+#\b.txt" lists the sources in the order they must
            // appear in the destination.
            Files = p[0].Split('+');
            DestFile = p[1];
            return true;
        }

        private string[] Files;
        private string DestFile { get; set; }
        public override bool Score()
        {
            bool b = false;
            var dest= GetPath(DestFile);
            if (IsFileRule)
            {
                if (!File.Exists(dest))
                {
                    Message = "文件/文件夹复制错误";
                    return false;
                }
                var i1 = 0;
                var i2 = 0;
                using (FileStream fs1 = new FileStream(dest, FileMode.Open, FileAccess.Read))
                {
                    foreach (var f in Files)
                    {
                        var f2 = GetPath(f);
                        // A missing source fails without setting Message.
                        if (!File.Exists(f2)) return false;
                        using (FileStream fs2 = new FileStream(f2, FileMode.Open, FileAccess.Read))
                        {
                            // Each source must match the next stretch of the destination; a
                            // destination byte is read only for a source byte.
                            i2 = fs2.ReadByte();
                            while (i2 != -1 && fs1.ReadByte() == i2)
                            {
                                i2 = fs2.ReadByte();
                            }
                        }
                        // A source that differed, or ran past the destination's end, leaves i2 not
                        // equal to -1 and stops the loop, so the check fails.
                        if (i2 != -1) break;
                    }
                    // The destination must end with the last source; "copy a+b c" combines in
                    // text mode and may add one end-of-file mark (Ctrl+Z).
                    i1 = fs1.ReadByte();
                    if (i1 == 0x1A && Files.Length > 1) i1 = fs1.ReadByte();
                }
                // For example, sources 1,2 and 3 with destination 1,2,3,0x1A pass: both sources
                // match, the 0x1A is skipped, and the next read is -1.
                b = i2 == -1 && i1 == -1;
                if(!b)Message = "文件/文件夹复制错误";
                return b;
            }
            else
            {
                if (!Directory.Exists(dest) || !Directory.Exists(GetPath(Files[0])))
                {
                    Message = "文件/文件夹复制错误";
                    return false;
                }
                return true;
            }
        }
    }
}
