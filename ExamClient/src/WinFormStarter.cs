using System;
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
        /// folder; null when there is no question.
        /// </summary>
        public Form CreateExamForm(GroupDictionary<QuestionType, Question> questions, int setNo, ExamMode mode)
        {
            var all = questions.Values.SelectMany(o => o).ToList();
            if (all.Count == 0) return null;
            for (int i = 0; i < all.Count; i++) all[i].QuestionNo = i + 1;
            var context = new ExamContext { ExamMode = mode, SetNo = setNo };
            context.InitliazePaper(clearAllStudent: false);
            var bar = new ExamBar(questions, setNo, context.ExamStudentPath);
            var form = new ExamForm { Text = $"第{setNo}套", WindowState = FormWindowState.Maximized };
            var uc = new Wellazo.Exams.UI.Forms.UserControls.UCOperation { Dock = DockStyle.Fill, StudentExamPath = context.ExamStudentPath, ExamBar = bar };
            uc.Menu.ExamContext = context;
            uc.ExamMode = mode;
            form.Controls.Add(uc);
            uc.BuildQuestionTypeButtons(questions);
            uc.InitQuestionNos(all);
            uc.ShowQuestion(all[0]);
            bar.Committed += (s, e) => ShowReport(bar, context.ExamStudent);
            form.Shown += (s, e) => bar.Show();
            form.FormClosed += (s, e) => bar.Close();
            return form;
        }

        /// <summary>The score report of the exam bar's questions.</summary>
        private static void ShowReport(ExamBar bar, Student student)
        {
            var all = bar.Questions.Values.SelectMany(o => o).ToList();
            var grade = new GradeControl
            {
                QuestionList = bar.Questions,
                Student = student,
                TotalScore = (int)all.Sum(o => o.Score),
                Score = (int)all.Sum(o => o.GradeScore),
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
