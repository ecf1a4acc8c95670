using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.UI;
using Wellazo.Dratetra.Exams.UI.UserControls;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.Encrypt;

namespace Wellazo.Dratetra.Exams.Client
{
    /// <summary>
    /// The exam client's start: opens the question bank named ExamDbContext in the config, builds
    /// the bank's context and knowledge tree on that one context, and runs the shell (Main, in a
    /// WinForms host) through the licence module. Each step is its own method, so a step that
    /// cannot load its types stops the start there and not before.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            var db = OpenBank();
            var bank = CreateBankContext(db);
            if (bank == null)
            {
                MessageBox.Show("题库中没有试卷方案，无法开始练习。", "提示");
                return;
            }
            InitliazeKnowledge(db, bank);
            Singleton<GlobalVar>.Instance<GlobalVar>().DbContext = db;
            Run(db, bank);
        }

        /// <summary>The bank of the connection string ExamDbContext; a new file gets its tables.</summary>
        private static ExamDbContext OpenBank()
        {
            var db = new ExamDbContext();
            db.Database.Initialize(false);
            return db;
        }

        /// <summary>Null when the bank holds no paper layout, which drawing a set needs.</summary>
        private static QuestionBankContext CreateBankContext(ExamDbContext db)
        {
            return db.Solutions.Any() ? new QuestionBankContext(db) : null;
        }

        private static void InitliazeKnowledge(ExamDbContext db, QuestionBankContext bank)
        {
            var types = bank.PaperSolution.SolutionQuestiontypes.Select(o => o.QuestionType).Distinct().ToArray();
            ChapterExcise.InitliazeKnowledgeForm(db, types, bank.PaperSolution);
        }

        private static void Run(ExamDbContext db, QuestionBankContext bank)
        {
            var module = new EncryptModuleEntry(db) { Title = ConfigurationManager.AppSettings["Title"] };
            var starter = new WinFormStarter(module);
            WinFormStartHelper.WinFormStarter = starter;
            module.Run(() => new ClientHost(module, bank, starter));
        }
    }
}
