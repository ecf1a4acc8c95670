/*
 * Checks file or folder attributes. Initliaze reads "+X" and "-X" pairs into attributes that must
 * be set and attributes that must be clear. Score passes when the target exists with every
 * required bit set and no forbidden bit set.
 */
using System;
using System.IO;
using System.Linq;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class AttributeRule : SingleFileRule
    {
        FileAttributes AddAttribute { get; set; }=0;
        FileAttributes SubAttribute { get; set; }=0;
        FileAttributes FileAttribute { get; set; } = FileAttributes.Normal;
        public override bool Score()
        {
            var path = GetPath(File);
            FileSystemInfo info = IsFileRule ? (FileSystemInfo)new FileInfo(path) : new DirectoryInfo(path);
            // OR-ing with the complement of SubAttribute equals that complement only when no
            // forbidden bit is present. For example, with Hidden forbidden, ReadOnly|Hidden fails.
            var b = info.Exists 
                && (info.Attributes & AddAttribute) == AddAttribute 
                && ((int)(info.Attributes) | ~(int)(SubAttribute)) == ~(int)(SubAttribute);
            if(!b)Message = "文件/文件夹属性设置错误";
            return b;
        }

        public override bool Initliaze(params string[] p)
        {
            base.Initliaze(p);
            // The tokens after the path are joined without spaces and read two chars at a time, so
            // "+R -H" becomes "+R-H": ReadOnly required, Hidden forbidden. Any sign other than '+'
            // forbids, unknown letters add nothing, and the text needs an even length.
            string attrs = string.Concat(p.Skip(1)).Replace(" ","");
            for (int i = 0; i < attrs.Length; i+=2 )
            {
                FileAttributes attr = (FileAttributes)0;
                switch(char.ToUpper(attrs[i+1]))
                {
                    case 'R': attr = FileAttributes.ReadOnly;break;
                    case 'H': attr = FileAttributes.Hidden; break;
                    case 'S': attr = FileAttributes.System; break;
                    case 'A': attr = FileAttributes.Archive; break;
                }
                if (attrs[i] == '+') AddAttribute |= attr;
                else SubAttribute |= attr;
            }
            return true;
        }
    }
}
