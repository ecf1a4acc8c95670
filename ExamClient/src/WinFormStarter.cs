using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.UI;
using Wellazo.Dratetra.Exams.UI.Forms;
using Wellazo.Dratetra.Exams.UI.UserControls;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Forms;
using Wellazo.Windows.Forms;

namespace Wellazo.Dratetra.Exams.Client
{
    /// <summary>
    /// The bridge from the WPF pages to the WinForms exam forms (WinFormStartHelper.WinFormStarter):
    /// an exam form is 004's ExamForm holding UCOperation over a set's questions, with an exam bar
    /// whose grades open the score report (GradeControl).
    /// </summary>
    public class WinFormStarter : IWinFormStarter
    {
        private readonly IEncryptModuleEntry<ExamDbContext> module;

        public WinFormStarter(IEncryptModuleEntry<ExamDbContext> module)
        {
            this.module = module;
        }

        public Form StartSpeicalExamFormWithQuestionType(GroupDictionary<QuestionType, Question> questions, int setNo)
        {
            return CreateExamForm(questions, setNo, ExamMode.Evaluation);
        }

        /// <summary>
        /// The exam form over the questions, numbered 1, 2, ... in type order, in a fresh student
        /// folder; null when there is no question, or when the licence module refuses the set.
        /// </summary>
        public Form CreateExamForm(GroupDictionary<QuestionType, Question> questions, int setNo, ExamMode mode)
        {
            var all = questions.Values.SelectMany(o => o).ToList();
            if (all.Count == 0) return null;
            for (int i = 0; i < all.Count; i++) all[i].QuestionNo = i + 1;
            return module.CreateForm(() => BuildExamForm(questions, all, setNo, mode), all.ToArray());
        }

        /// <summary>
        /// ExamForm holding UCOperation, timed from when it is shown (untimed: no limit) until it
        /// closes; 开始作答 of a type that is not an operation type answers its questions in an
        /// AnswerForm.
        /// </summary>
        private static Form BuildExamForm(GroupDictionary<QuestionType, Question> questions, List<Question> all, int setNo, ExamMode mode)
        {
            var context = new ExamContext { ExamMode = mode, SetNo = setNo, IsTimeLimited = false };
            context.InitliazePaper(clearAllStudent: false);
            var bar = new ExamBar(questions, setNo, context.ExamStudentPath) { ExamMode = mode };
            var form = new ExamForm { Text = $"第{setNo}套", WindowState = FormWindowState.Maximized };
            var uc = new Wellazo.Exams.UI.Forms.UserControls.UCOperation { Dock = DockStyle.Fill, StudentExamPath = context.ExamStudentPath, ExamBar = bar };
            uc.Menu.ExamContext = context;
            uc.ExamMode = mode;
            form.Controls.Add(uc);
            uc.BuildQuestionTypeButtons(questions);
            uc.InitQuestionNos(all);
            uc.ShowQuestion(all[0]);
            // StartExam carries no type: the current one is the first, then the last one chosen.
            var type = questions.Keys.First();
            uc.QuestionTypeChange += (s, e) => type = e.QuestionType;
            uc.StartExam += (s, e) =>
            {
                using (var answer = new AnswerForm(bar, questions[type]))
                    if (answer.ShowDialog() == DialogResult.OK) uc.DisableEnterExam();
            };
            bar.Committed += (s, e) => ShowReport(bar, context);
            form.Shown += (s, e) => { bar.Show(); context.StartExam(); };
            form.FormClosed += (s, e) => { context.CommitPaper(GradeMethod.NotGrade); bar.Close(); };
            return form;
        }

        /// <summary>The score report of the exam bar's questions, with the time taken so far.</summary>
        private static void ShowReport(ExamBar bar, ExamContext context)
        {
            var all = bar.Questions.Values.SelectMany(o => o).ToList();
            var grade = new GradeControl
            {
                QuestionList = bar.Questions,
                Student = context.ExamStudent,
                TotalScore = (int)all.Sum(o => o.Score),
                Score = (int)all.Sum(o => o.GradeScore),
                ExamTime = context.PassTime.ToString(),
                CanBack = true
            };
            using (var report = new Form { Text = "成绩报告", Width = 900, Height = 600, StartPosition = FormStartPosition.CenterScreen })
            {
                report.Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = grade });
                grade.OnBackClick += (s, e) => report.Close();
                grade.Update();
                report.ShowDialog();
            }
        }

        public void StartNoteForm(Question question)
        {
            var frm = new NoteFrm(question.Note);
            FormHelper.ShowTopDialog(frm);
            if (frm.IsModified)
            {
                question.Note = frm.Note;
                Singleton<GlobalVar>.Instance<GlobalVar>().DbContext.SaveChanges();
            }
        }

        public void StartAction(Action action)
        {
            module.StartAction(action);
        }
    }
}
