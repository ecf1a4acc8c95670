/*
 * Scores a program question by cutting the rule text into blocks that run from a "#B" line to a
 * "#E" line. Each block is graded by a rule object, and the earned weight is scaled to the
 * question's total. Blocks containing "CheckProgFill" go to ProgramRule, which compares one line
 * of a source file with the accepted answers; all other blocks go to ResultRule. Each rule gets
 * ExamPath as BasePath, then runs Initliaze and Score. A rule's Message holds its configured hint
 * until a passing Score clears it, so only failing rules add text to the returned message.
 */
using Wellazo.Text;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Wellazo.Exams.Dratetra.Scores.Programs
{
    public class ProgramGrade:IScore
    {
        public string ExamPath { get; set; }

        public bool CheckEnvironment(string code)
        {
            return true;
        }

        public string[] GetResultFiles(string rule, string basepath)
        {
            return null;
        }
        public bool SupportFileList => false;

        public string ProgramPath { get; set; }
        /// <summary>
        /// Any exception, such as a malformed block or a zero total weight in the final division,
        /// scores zero and returns the stack trace as the message.
        /// </summary>
        public decimal Score(string rule, decimal totalscore, out string message, bool showright = false, string answer = null)
        {
            try
            {
                IList<string> subrules = new List<string>();
                using (StringReader sr = new StringReader(rule))
                {
                    System.Collections.Generic.Stack<string> v = new System.Collections.Generic.Stack<string>();
                    string s = sr.ReadLine();
                    bool flag = false;
                    while (s != null)
                    {
                        var a = s.Trim();
                        if (a.IndexOf("#B") >= 0)
                        {
                            flag = true;
                        }
                        // A "#E" line ends the block but is not kept. Popping the stack rebuilds
                        // the lines in file order, "#B" line included, each followed by "\r\n".
                        // For example, "#B" and "x" give "#B\r\nx\r\n".
                        if (a.IndexOf("#E") >= 0)
                        {
                            var sb = "";
                            while (v.Count > 0)
                            {
                                sb = v.Pop() + "\r\n" + sb;
                            }
                            subrules.Add(sb);
                            flag = false;
                        }
                        else if (flag) v.Push(a);
                        s = sr.ReadLine();
                    }
                }
                var c = 0;
                string errmessage = "";
                int total = 0;
                foreach (var content in subrules)
                {
                    IRule t;
                    // The test ignores case and ignores a match at position 0, which is where the
                    // block's "#B" line begins.
                    if (content.ToLower().IndexOf("CheckProgFill".ToLower()) > 0)
                        t = new ProgramRule { BasePath = ExamPath };
                    else
                        t = new ResultRule { BasePath = ExamPath };
                    // The return value is ignored. A block that fails to parse keeps Weight 0, so
                    // it adds nothing to total.
                    t.Initliaze(content);
                    var cc = t.Score();
                    c += cc;
                    total += t.Weight;
                    if (t.Message != null)
                    {
                        errmessage = errmessage + "\r\n" + t.Message;
                    }
                }
                message = errmessage;
                // For example, totalscore 10 with weights 2 and 3, where only the first rule
                // passes, gives 10 * 2 / 5 = 4.
                return totalscore * c / total;
            }
            catch (Exception ex)
            {
                message = ex.StackTrace;
                return decimal.Zero;
            }
        }

        public bool IsDebugMode { get; set; } = false;
    }
    public class ProgramRule : Rule
    {
        private int SegIndexOfFile { get; set; }
        private int LineIndexOfSeg { get; set; }

        /// <summary>
        /// Yields each accepted answer: the lines between a "#F" line and the next "#N" line,
        /// joined with no separator. Each "#F" needs a later "#N", or reading past the end throws.
        /// </summary>
        IEnumerable<string> AnalyseSubRules(string content)
        {
            using (StringReader sr = new StringReader(content))
            {
                var s = sr.ReadLine();
                while (s != null)
                {
                    if (s.Trim().IndexOf("#F") >= 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        while ((s = sr.ReadLine()).Trim().IndexOf("#N") < 0)
                        {
                            sb.Append(s);
                        }
                        yield return sb.ToString();
                    }
                    s = sr.ReadLine();
                }
            }
        }


        /// <summary>
        /// Needs "#B" on the first line and at least six '|' fields on the second: 1 is the file, 2
        /// the weight, 3 the hint, 4 the 1-based marker number and 5 the line offset after that
        /// marker, where 0 means the marker line itself. The remaining lines become Body. File and
        /// Message are set even when a number fails to parse.
        /// </summary>
        public override bool Initliaze(string content)
        {
            using (StringReader sr = new StringReader(content))
            {
                var s = sr.ReadLine();
                if (s.IndexOf("#B") < 0) return false;
                s = sr.ReadLine();
                var ss = s.Split(new char[] { '|' });
                if (ss.Length >= 6)
                {
                    File = ss[1];
                    Message = ss[3];
                    if (int.TryParse(ss[2], out int w) && int.TryParse(ss[4], out int x) && int.TryParse(ss[5], out int y))
                    {
                        Weight = w;
                        SegIndexOfFile = x;
                        LineIndexOfSeg = y;
                        Body = sr.ReadToEnd();
                        return true;
                    }
                }
                return false;
            }
        }

        static Regex Regex { get; set; } = new Regex(@"\/(\*)+found(\*)+/");
        static Regex RegexCPP { get; set; } = new Regex(@"\/\/[^\*]*[\*\d ]+[Ff]ound(\*)+");
        private static string[] TwoCharSymbols = new string[]
            {"++", "--", "==", "!=", ">=", "<=",
            "+=", "-=", "*=", "/=", "%=", "|=", ">>=", "<<=", "^=", "&=", "~=", ">>", "<<", "&&", "||","/*","*/"};

        private enum CharType
        {
            DightOrChar,
            Symbol,
            WhiteSpace
        }

        /// <summary>
        /// Reads the file as GB2312 text. ++i runs only on marker lines, so i counts markers. At
        /// marker SegIndexOfFile it reads LineIndexOfSeg more lines and returns the last one; for
        /// example, 2 and 1 give the line after the second marker. Returns null if the file ends
        /// first or that marker never comes.
        /// </summary>
        private string GetProgramText(string file)
        {
            int i = 0;
            int j = 0;
            using (StreamReader sr = new StreamReader(file, Encoding.GetEncoding("gb2312")))
            {
                string temp = sr.ReadLine();
                while (temp != null)
                {
                    if ((Regex.IsMatch(temp) || RegexCPP.IsMatch(temp))
                        && (++i) == SegIndexOfFile)
                    {
                        while (j++ < LineIndexOfSeg) temp = sr.ReadLine();
                        return temp;
                    }
                    temp = sr.ReadLine();
                }
            }
            return null;
        }

        /// <summary>
        /// Passes on the first accepted answer that equals the selected line once tabs become
        /// spaces, all spaces are removed and a trailing "//" comment is cut from both. A missing
        /// file or line scores 0.
        /// </summary>
        public override int Score()
        {
            if (File == null)
            {
                Message = "找不到文件";
                return 0;
            }
            var p = Path.Combine(BasePath, File);
            if (System.IO.File.Exists(p))
            {
                string programText;
                if ((programText = TrimSpace(GetProgramText(p))) != null)
                {
                    foreach (var rule in AnalyseSubRules(Body))
                    {
                        if (TrimComment(TrimSpace(rule).Trim().Replace(" ", "")) == TrimComment(programText.Trim().Replace(" ", "")))
                        {
                            Message = null;
                            return Weight;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Cuts at the last '/' when it follows another '/' and text comes before the pair. For
        /// example, "x=1;//set" gives "x=1;", while "x=a/b;" stays as it is.
        /// </summary>
        string TrimComment(string code)
        {
            var index = code.LastIndexOf('/');
            if (index > 1 && code[index - 1] == '/') return code.Substring(0, index - 1);
            return code;
        }

        /// <summary>
        /// Keeps null as null, so Score can test GetProgramText's result after this call.
        /// </summary>
        string TrimSpace(string t)
        {
            if (t == null) return null;
            return StringHelper.TrimMultiChar(t.Replace('\t',' '), ' ').Trim();
        }
    }
}
