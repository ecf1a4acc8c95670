using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.UI.Forms;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.Scores;

namespace Wellazo.Dratetra.Exams.Client
{
    /// <summary>
    /// The exam bar above the exam form: shows the set and the score so far, and grades one
    /// question on Commit through ScoreFactory (by question type), keeping the score and the
    /// grader's message on the question and saving the bank. Committed follows each grade, for
    /// the score report. A graded question is counted as practised (Count); when the bar of a
    /// comprehensive practice set or a mock exam closes after a grade, the set's history row is added.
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

        /// <summary>Comprehensive (综合训练) and Simulate (模拟考试) sets keep a history row.</summary>
        public ExamMode ExamMode { get; set; }

        private bool graded;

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
            Count(question);
            Save();
            Committed?.Invoke(this, new Wellazo.Exams.UI.QuestionEventArgs { Question = question });
        }

        /// <summary>Saves the bank and shows the score so far.</summary>
        public void Save()
        {
            Singleton<GlobalVar>.Instance<GlobalVar>().DbContext.SaveChanges();
            UpdateText();
        }

        /// <summary>
        /// A graded question is counted as chapter practice counts an answer: the first grade counts
        /// it practised; less than its full score counts it as an error once, the full score clears that.
        /// </summary>
        public void Count(Question question)
        {
            graded = true;
            if (question.ExtractionTimes <= 0) question.ExtractionTimes++;
            if (question.GradeScore >= question.Score)
            {
                if (question.ErrorTimes > 0) question.ErrorTimes = -1;
            }
            else if (question.ErrorTimes <= 0) question.ErrorTimes = 1;
        }

        /// <summary>
        /// One history row for the set after a grade: its attempts so far (mock exams and practice
        /// counted apart, as the pages read them), the time, the score and the full score.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (!graded || (ExamMode != ExamMode.Comprehensive && ExamMode != ExamMode.Simulate)) return;
            var db = Singleton<GlobalVar>.Instance<GlobalVar>().DbContext;
            var virtualExam = ExamMode == ExamMode.Simulate;
            var setNo = SetNo;
            var all = Questions.Values.SelectMany(o => o).ToList();
            db.ExamHistory.Add(new ExamHistory
            {
                SetNo = setNo,
                ExamTimes = db.ExamHistory.Count(o => o.SetNo == setNo && o.VirtualExam == virtualExam) + 1,
                LastExamTime = DateTime.Now,
                LastScore = (int)all.Sum(o => o.GradeScore),
                TotalScore = (int)all.Sum(o => o.Score),
                VirtualExam = virtualExam
            });
            db.SaveChanges();
        }

        private void UpdateText()
        {
            var all = Questions.Values.SelectMany(o => o).ToList();
            label.Text = $"第{SetNo}套　得分：{all.Sum(o => o.GradeScore)} / {all.Sum(o => o.Score)}";
        }
    }
}
