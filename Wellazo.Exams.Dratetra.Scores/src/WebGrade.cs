/*
 * Scores a question by cutting the rule text into "#B"..."#E" blocks, grading each block with a
 * rule chosen by keyword, and scaling the earned weight to the total. Each rule gets ExamPath as
 * BasePath and runs Initliaze, then Score. The Message of every rule that earned less than its
 * Weight is appended to the returned message.
 */
using Wellazo.Exams.Dratetra.Scores.IEOEs;
using System;
using System.Collections.Generic;
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores
{
    public class WebGrade : IScore
    {
        public string[] GetResultFiles(string rule, string basepath)
        {
            return null;
        }
        public bool SupportFileList => false;

        public string ExamPath { get; set; }

        public bool CheckEnvironment(string code)
        {
            return true;
        }

        public string ProgramPath { get; set; }

        public decimal Score(string rule, decimal totalscore, out string message, bool showright = false, string answer = null)
        {

            IList<string> subrules = new List<string>();
            using (System.IO.StringReader sr = new System.IO.StringReader(rule))
            {
                // Collects the trimmed lines of the open block, "#B" line included. A "#E" line
                // closes the block and rebuilds its lines in order, each ending in "\r\n".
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
                // Keywords are tested in this order, ignoring case and ignoring a match at
                // position 0. A block holding both checkIEfile and InputText therefore goes to
                // IExploerOutlookExpressRule, and a block with none of them goes to
                // EmailAddressRule.
                if (content.ToLower().IndexOf("checkIEfile".ToLower()) > 0)
                    t = new IExploerOutlookExpressRule { BasePath = ExamPath };
                else if (content.ToLower().IndexOf("InputText".ToLower()) > 0)
                    t = new InputTextRule { BasePath = ExamPath };
                else if (content.ToLower().IndexOf("CheckContact".ToLower()) > 0)
                    t = new CheckContactRule { BasePath = ExamPath };
                else if (content.ToLower().IndexOf("checkIelnk".ToLower()) > 0)
                    t = new IExploerOutlookExpressRule { BasePath = ExamPath };
                else
                    t = new EmailAddressRule { BasePath = ExamPath };

                // The return value is ignored. Exceptions from parsing or scoring are not caught
                // here and reach the caller.
                t.Initliaze(content);
                var cc = t.Score();
                c += cc;
                total += t.Weight;
                if (cc < t.Weight)
                {
                    errmessage = errmessage + "\r\n" + t.Message;
                }
            }
            message = errmessage;
            // No blocks or all weights 0 score 0; e.g. 10 * 3 / 5 = 6.
            return total == 0 ? 0 : totalscore * c / total;
        }

        public bool IsDebugMode { get; set; } = false;
    }
}
