// Stand-in for the vendor's encrypted licence module (IEncryptModuleEntry<ExamDbContext>), which is
// not part of the code. It ALWAYS refuses activation: IsActivationed is false, no key, setting or date
// changes that, gated actions (StartAction) never run, StartGeneralExcise runs only trial sets
// (IsTryuse) and CreateForm makes an exam form only over trial questions (QuestionFlag.TryUse).
// Run starts the client's window, UpdateSoftware starts the updater HXUpdateExe.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;

namespace Wellazo.Exams.Dratetra.Encrypt
{
    public class EncryptModuleEntry : IEncryptModuleEntry<ExamDbContext>
    {
        public EncryptModuleEntry(ExamDbContext dbContext)
        {
            DbContext = dbContext;
        }

        public ExamDbContext DbContext { get; }

        /// <summary>Never activated.</summary>
        public bool IsActivationed => false;

        /// <summary>No licence, so no date it runs until.</summary>
        public DateTime ExpirseDate => DateTime.MinValue;

        public bool IsVipVersion => false;

        public string ProductId { get; set; }

        public string UserName { get; set; }

        public string Title { get; set; }

        public bool ShowGalrenix { get; set; }

        /// <summary>An exam form over trial questions only; any other question needs the activation this module refuses.</summary>
        public U CreateForm<U>(Func<U> action, params Question[] questions) where U : Form
        {
            if (questions.All(o => o.Flag.HasFlag(QuestionFlag.TryUse))) return action();
            Refuse();
            return null;
        }

        public void Run(Func<Window> startWindow)
        {
            new System.Windows.Application().Run(startWindow());
        }

        public void Run(Func<Form> startform)
        {
            System.Windows.Forms.Application.Run(startform());
        }

        /// <summary>A gated action: refused, the action does not run.</summary>
        public void StartAction(Action action)
        {
            Refuse();
        }

        /// <summary>No activation key is accepted.</summary>
        public void SetActivationStatus(string subjectid, Guid progid)
        {
            Refuse();
        }

        /// <summary>Trial sets run; every other set needs the activation this module refuses.</summary>
        public bool StartGeneralExcise(SetNoEventArgs setno, Action action)
        {
            if (setno != null && setno.IsTryuse)
            {
                action();
                return true;
            }
            Refuse();
            return false;
        }

        /// <summary>The vendor's module keeps its state here; the stand-in holds none.</summary>
        public void ExitApplication(object sender, EventArgs e)
        {
        }

        /// <summary>Starts the updater from the Update folder beside the program.</summary>
        public void UpdateSoftware()
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update");
            Process.Start(new ProcessStartInfo(Path.Combine(folder, "HXUpdateExe.exe")) { WorkingDirectory = folder, UseShellExecute = true });
        }

        /// <summary>Opens the tutorial address of the customInfo section, when one is set.</summary>
        public void PlayOnlineTutorial()
        {
            var url = Wellazo.Configuration.ConfigurationManager.GetSection<CustomInfoConfiguration>("customInfo")?.TutorialVideo?.Url;
            if (!string.IsNullOrEmpty(url)) Process.Start(url);
        }

        private void Refuse()
        {
            System.Windows.Forms.MessageBox.Show("软件未激活，该功能不可用。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
