using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.UI.Forms;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.Scores;

namespace Wellazo.Dratetra.Exams.Client
{
    /// <summary>
    /// The exam bar above the exam form: shows the set and the score so far, and grades one
    /// question on Commit through ScoreFactory (by question type), keeping the score and the
    /// grader's message on the question and saving the bank. Committed follows each grade, for
    /// the score report.
    /// </summary>
    public class ExamBar : Form, IExamBarFrm
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White };

        public ExamBar(GroupDictionary<QuestionType, Question> questions, int setNo, string studentExamPath)
        {
            Questions = questions;
            SetNo = setNo;
            StudentExamPath = studentExamPath;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(11, 145, 234);
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(0, 0, Screen.PrimaryScreen.Bounds.Width, 32);
            Controls.Add(label);
            UpdateText();
        }

        /// <summary>The questions of the exam form, by type; the score report reads them.</summary>
        public GroupDictionary<QuestionType, Question> Questions { get; }

        public int SetNo { get; }

        public string StudentExamPath { get; }

        /// <summary>False: the bar stays shown and the exam form keeps clear of its Height.</summary>
        public bool AutoHide { get; set; }

        public event EventHandler<Wellazo.Exams.UI.QuestionEventArgs> Committed;

        public void Commit(Question question)
        {
            var path = ExamHelper.QuestionPath(StudentExamPath, question);
            // Create gives null when no grader can be made for the question's type.
            var grader = ScoreFactory.Instance<ScoreFactory>().Create(question.QuestionType, path);
            if (grader == null)
            {
                question.GradeScore = decimal.Zero;
                question.ErrorMessage = "该题型没有评分程序。";
            }
            else
            {
                // The rule is the question's stored Answer; a fill-in grader also gets the
                // candidate's blanks (StudentAnswer, one per line).
                question.GradeScore = grader.Score(question.Answer, question.Score, out string message, false, grader is FillPingAdapter ? question.StudentAnswer : null);
                question.ErrorMessage = message;
            }
            Singleton<GlobalVar>.Instance<GlobalVar>().DbContext.SaveChanges();
            UpdateText();
            Committed?.Invoke(this, new Wellazo.Exams.UI.QuestionEventArgs { Question = question });
        }

        private void UpdateText()
        {
            var all = Questions.Values.SelectMany(o => o).ToList();
            label.Text = $"第{SetNo}套　得分：{all.Sum(o => o.GradeScore)} / {all.Sum(o => o.Score)}";
        }
    }
}
