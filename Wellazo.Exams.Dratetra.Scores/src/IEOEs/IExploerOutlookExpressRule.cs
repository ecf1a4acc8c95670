/*
 * Scores a file-based task from a single '|' separated rule line that gives a file, a weight, a
 * message and an optional text. Score returns Weight when the file exists and, if text was given,
 * when the file's contents contain that text once spaces, tabs and line breaks are removed from
 * both.
 */
using Wellazo;
using System;
using System.IO;
using System.Text;

namespace Wellazo.Exams.Dratetra.Scores.IEOEs
{
    public class IExploerOutlookExpressRule : Rule//邮箱规则
    {
        private string Content
        {
            get;
            set;
        }
        public string GetFile(string f)
        {
            // Paths starting with EXAM\ in any letter case are made relative to BasePath, so
            // "exam\a.htm" becomes BasePath\a.htm.
            if (f.ToUpper().IndexOf("EXAM\\") == 0)
                return Path.Combine(BasePath, f.Substring(5));
            else
                return f;
        }
        public override bool Initliaze(string content)
        {
            string[] fs = content.Split('|');
            int w;
            if (fs.Length >= 4 && int.TryParse(fs[2], out w))
            {
                Weight = w;
                File = fs[1];
                Message = fs[3];
                // The text is taken only when there are exactly five fields.
                if (fs.Length == 5)
                    Content = fs[4];
                return true;
            }
            else
                return false;
        }


        //忽略回车；忽略空格；忽略Tab
        private bool CheckContent(string c1,string c2)
        {
            string nc1 = c1.Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
            string nc2 = c2.Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
            return nc1.IndexOf(nc2) >= 0;
        }

        public override int Score()
        {
            string file = Path.Combine(BasePath, GetFile(File).Replace("exam\\", ""));
            if (!System.IO.File.Exists(file))
            {
                return 0;
            }
            else
            {
                if (Content != null)
                {
                    // The file is decoded as GB2312.
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(file,Encoding.GetEncoding("gb2312")))
                    {
                        string c2 = sr.ReadToEnd();
                        return CheckContent(c2,Content) ? Weight : 0;
                    }
                }
                else
                {
                    return Weight;
                }
            }
        }
    }

}
