/*
 * Shows a question whose HTML stem holds input fields in an embedded browser, and moves the
 * student's answer between those fields and Question.StudentAnswer as CRLF-joined text in input
 * document order. Saved text is written back into the fields once the page finishes loading, and
 * UpdateAnswer reads all fields again. IsCorrect is always false here, and UseGradeButton is true.
 */
using Wellazo;
using Wellazo.Exams.DataAccess;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Wellazo.Exams.Dratetra.UI.Controls
{
    [ComVisible(true)]
    public partial class QuestionByWebBrowser : UserControl, IQuestionDisplayController
    {
        public QuestionByWebBrowser(Question question)
        {
            this.Question = question;
            this.InitializeComponent();
            this.webBrowser1.ContextMenu = null;
            this.webBrowser1.DocumentText = this.BuildFullHtml(question.Title);
            this.webBrowser1.DocumentCompleted += this.WebBrowser1_DocumentCompleted;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.lblQuestNo.No = question.QuestionNo;
            this.lblQuestNo.IsShowLine = question.IsMarked;
            this.lblQuestNo.ClickHandler += lblQuestNo_Click;
        }

        public bool IsCorrect => false;

        public event EventHandler OnAnswerChnanged;
        public event EventHandler QuestionMarked;
        public Question Question { get; private set; }

        void lblQuestNo_Click(object sender, System.EventArgs e)
        {
            var value = this.lblQuestNo.IsShowLine;
            this.lblQuestNo.IsShowLine = Question.IsMarked = !value;
            this.QuestionMarked?.Invoke(sender, e);
        }

        void WebBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Input fields exist only after the document loads, so restoring waits for
            // DocumentCompleted.
            this.SetQuestionAnswers(this.Question.StudentAnswer);
        }

        void SetQuestionAnswers(string answer)
        {
            if (answer == null)
                return;
            var inputs = this.webBrowser1.Document.GetElementsByTagName("input").Cast<HtmlElement>().ToArray();
            // For example, "12" CRLF "ab" with three inputs fills the first two and leaves the
            // third untouched, and lines beyond the input count are dropped.
            var answerses = answer.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            for (int i = 0; i < Math.Min(answerses.Length, inputs.Length); i++)
            {
                ((dynamic)inputs[i].DomElement).Value = answerses[i];
            }
        }

        public bool UseGradeButton => true;

        public string BuildFullHtml(string body)
        {
            // The base element makes relative URLs in the stem, such as image paths, resolve
            // against the application folder.
            return $"<!doctype html><html><head><base href=\"{AppDomain.CurrentDomain.BaseDirectory}\"><title></title></head><body>{body}</body></html>";
        }

        public IList<string> GetAnswers()
        {
            var inputs = this.webBrowser1.Document.GetElementsByTagName("input").Cast<HtmlElement>();
            var answers = new List<string>();
            foreach (var input in inputs)
            {
                // A field with no value adds null rather than being skipped, which keeps positions
                // aligned with SetQuestionAnswers.
                dynamic r = ((dynamic)input.DomElement).Value?.ToString();
                answers.Add(r);
            }

            return answers;
        }

        public void UpdateAnswer()
        {
            var ans = GetAnswers();
            var count = ans.ToArray().Where(o=> !string.IsNullOrEmpty(o?.Trim())).Count();
            // IsDone is set only when some field is non-blank and is never cleared here; values
            // "3", " " and "" count as one.
            if (count > 0)
            {
                this.Question.IsDone = true;
            }
            // Joining with CRLF matches the split in SetQuestionAnswers, so the text round-trips
            // field by field.
            this.Question.StudentAnswer = string.Join("\r\n", ans.ToArray());
            this.OnAnswerChnanged?.Invoke(this, null);
        }
    }
}
