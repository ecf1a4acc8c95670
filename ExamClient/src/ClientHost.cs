using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Data.Entity;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Wellazo.Collections;
using Wellazo.Dratetra.Exams.UI.UserControls;
using Wellazo.Enums;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;

namespace Wellazo.Dratetra.Exams.Client
{
    /// <summary>
    /// The borderless WinForms window that holds the shell (Main): it passes Main the licence
    /// module, the bank and itself, and answers Main's events (close, minimise, maximise, drag,
    /// starting a set, the mock exam, collection, notes, the ability chart).
    /// </summary>
    public class ClientHost : Form
    {
        private readonly IEncryptModuleEntry<ExamDbContext> module;
        private readonly QuestionBankContext bank;
        private readonly WinFormStarter starter;
        private readonly Main main;

        public ClientHost(IEncryptModuleEntry<ExamDbContext> module, QuestionBankContext bank, WinFormStarter starter)
        {
            this.module = module;
            this.bank = bank;
            this.starter = starter;
            Text = module.Title;
            FormBorderStyle = FormBorderStyle.None;
            Width = 1100;
            Height = 700;
            StartPosition = FormStartPosition.CenterScreen;
            // Main copies these when it loads, so they are set before the host is shown.
            main = new Main
            {
                MainForm = this,
                EncryptModule = module,
                ExamDbContext = bank.ExamDbContext,
                WorkMode = WorkMode.PC,
                Title = module.Title,
                ExpriseDate = module.ExpirseDate,
                IsActivationed = module.IsActivationed
            };
            main.OnClose += (s, e) => Close();
            main.OnMin += (s, e) => WindowState = FormWindowState.Minimized;
            main.OnMax += (s, e) => WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            main.OnDragMove += (s, e) => DragMove();
            main.OnTutorialVide += (s, e) => module.PlayOnlineTutorial();
            main.OnStartExam += Main_OnStartExam;
            main.OnExam += Main_OnExam;
            main.OnMyCollectionClick += (s, e) => StartSet(Group(Db.Questions.Include(o => o.QuestionType).Where(o => o.Collected)), 0, ExamMode.Collected);
            main.OnMyExciseNoteClick += (s, e) => StartSet(Group(Db.Questions.Include(o => o.QuestionType).Where(o => o.Note.Content != null && o.Note.Content != "")), 0, ExamMode.Excise);
            main.UcMyChartClick += Main_UcMyChartClick;
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = main });
        }

        private ExamDbContext Db => bank.ExamDbContext;

        /// <summary>综合训练: a trial set starts; other sets need the activation the module decides on.</summary>
        private void Main_OnStartExam(object sender, SetNoEventArgs e)
        {
            module.StartGeneralExcise(e, () => StartSet(bank.ExtractQuestionAlgorithm.Extract(e.SetNo), e.SetNo, ExamMode.Comprehensive));
        }

        /// <summary>模拟考试, a gated action: set 0 draws a set at random.</summary>
        private void Main_OnExam(object sender, EventArgs<int> e)
        {
            module.StartAction(() =>
            {
                var setNo = e.Argument;
                var questions = setNo == 0 ? bank.ExtractQuestionAlgorithm.Extract(out setNo) : bank.ExtractQuestionAlgorithm.Extract(setNo);
                StartSet(questions, setNo, ExamMode.Simulate);
                main.UpdateMyExcise();
            });
        }

        /// <summary>The ability chart: practised and wrong questions per question type.</summary>
        private bool Main_UcMyChartClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var items = Db.Questions.Include(o => o.QuestionType).ToList().GroupBy(o => o.QuestionType).Select(g => new UserExciseGridItem
            {
                Name = g.Key.Name,
                TotalCount = g.Count(),
                TotalExcisedCount = g.Count(o => o.ExtractionTimes > 0),
                TotalErrorCount = g.Count(o => o.ErrorTimes > 0)
            });
            main.SetAbilityData(items.ToList());
            return true;
        }

        private static GroupDictionary<QuestionType, Question> Group(IQueryable<Question> questions)
        {
            var dict = new GroupDictionary<QuestionType, Question>();
            foreach (var q in questions.ToList().OrderBy(o => o.QuestionType.Order)) dict.Add(q.QuestionType, q);
            return dict;
        }

        /// <summary>The exam form over the questions, with this window hidden while it is open.</summary>
        private void StartSet(GroupDictionary<QuestionType, Question> questions, int setNo, ExamMode mode)
        {
            using (var form = starter.CreateExamForm(questions, setNo, mode))
            {
                if (form == null) return;
                Hide();
                form.ShowDialog();
                Show();
            }
        }

        private void DragMove()
        {
            ReleaseCapture();
            SendMessage(Handle, 0xA1 /* WM_NCLBUTTONDOWN */, (IntPtr)2 /* HTCAPTION */, IntPtr.Zero);
        }

        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
