/*
 * Passes when the file in the first argument exists and its text, read with StreamReader's default
 * encoding, contains the second argument, where each "^P" stands for "\r\n".
 */
using System;
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    class ContentRule : SingleFileRule
    {
        private string Content { get; set; }

        public override bool Initliaze(params string[] p)
        {
            base.Initliaze(p);
            Content = p[1].Replace("^P","\r\n");
            return true;
        }
        public override bool Score()
        {
            if (!System.IO.File.Exists(GetPath(File))) return false;
            using (StreamReader sr = new StreamReader(GetPath(File)))
            {
                // The whole file is searched, so content with "^P" can span lines.
                bool b= sr.ReadToEnd().IndexOf(Content) >= 0;
                if (!b) Message = "文件内容错误";
                return b;
            }
        }
    }
}
