/*
 * Grades a rule block by comparing a whole file, read as GB2312, with the expected text from the
 * block. A match earns the block's Weight and clears the hint in Message; anything else scores 0.
 */
using Wellazo.Text;
using System.IO;
using System.Text;

namespace Wellazo.Exams.Dratetra.Scores.Programs
{
    public class ResultRule : Rule
    {
        /// <summary>
        /// Skips the "#B" line and splits the second line on '|': field 1 is the file, 2 the weight
        /// and 3 the hint, and at least four fields are needed. The lines that follow, up to one
        /// containing "#E", form Body. It returns true only when such a line ended Body.
        /// </summary>
        public override bool Initliaze(string content)
        {
            using (StringReader sr = new StringReader(content))
            {
                var temp = sr.ReadLine();
                var rule = sr.ReadLine().Split('|');
                if (rule.Length > 3)
                {
                    File = rule[1];
                    Message = rule.Length >= 4 ? rule[3] : null;
                    if (int.TryParse(rule[2], out int w))
                    {
                        Weight = w;
                        StringBuilder sb = new StringBuilder();
                        for (; (temp = sr.ReadLine()) != null && temp.IndexOf("#E") < 0;)
                        {
                            if (sb.Length > 0)
                            {
                                sb.AppendLine();
                            }
                            sb.Append(temp);
                        }
                        Body = sb.ToString();
                        return temp != null;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The expected text is either the trimmed rule or, when the rule starts with '|', its '|'
        /// lines, where "\|" inside a line splits it; for example, "|a\|b" gives "a" and "b" on two
        /// lines. Lines are compared in order after trimming and StringHelper.TrimMultiChar on ' '.
        /// Both texts must run out together, so an extra or missing line fails.
        /// </summary>
        bool Match(string content, string rule)
        {
            string t = "";
            if (rule.Trim().IndexOf("|") == 0)
            {
                using (StringReader sr = new StringReader(rule))
                {
                    var temp = sr.ReadLine();
                    while (temp != null)
                    {
                        // Only lines starting with "|" are kept, each without its leading "|".
                        if (temp.Trim().IndexOf("|") == 0)
                        {
                            if (t.Length > 0) t+="\r\n";
                            t+=temp.Replace("\\|","\r\n").Trim().Substring(1);
                        }
                        temp = sr.ReadLine();
                    }
                }
            }
            else t = rule.Trim();
            using (StringReader r1 = new StringReader(t))
            using (StringReader r2 = new StringReader(content.Trim()))
            {
                var s1 = r1.ReadLine();
                var s2 = r2.ReadLine();
                while (s1 != null && s2 != null)
                {
                    if (StringHelper.TrimMultiChar(s1.Trim(), ' ') != StringHelper.TrimMultiChar(s2.Trim(), ' ')) return false;
                    s1 = r1.ReadLine();
                    s2 = r2.ReadLine();
                }
                return s1 == s2;
            }
        }
        public override int Score()
        {
            // When no file was parsed, the rule scores 0 and keeps its hint.
            if (File == null) return 0;
            var path = Path.Combine(BasePath, File);
            if (System.IO.File.Exists(path))
            {
                using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding("gb2312")))
                {
                    var count = Match(sr.ReadToEnd(), Body) ? Weight : 0;
                    if (count == Weight)
                    {
                        Message = null;
                    }
                    return count;
                }
            }
            return 0;
        }
    }
}
