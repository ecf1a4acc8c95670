/*
 * Shows a narrow side menu of actions for the current exam question: online and local video,
 * grading, help, notes, collecting, downloads, answer files, analysis and grading rules. Which
 * buttons appear comes from configuration sections, turned into an OperationQuestionMenuConfig at
 * construction and applied when the control loads; if none ends up visible, the menu marks itself
 * as hidden. The host must set CurrentQuestion, and ExamContext for file paths, before the buttons
 * are used. Note and collection edits are saved through the shared database context, and grading
 * is left to whoever handles OnGrade.
 */
using Wellazo.Configuration;
using Wellazo.DesignPatterns;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Forms;
using Wellazo.Windows.Forms;
using Wellazo.Dratetra.Exam.Configuration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Controls;
using Forms = System.Windows.Forms;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// OperationQuestionMenu.xaml 的交互逻辑
    /// </summary>
    public partial class OperationQuestionMenu : UserControl
    {
        /// <summary>
        /// Fallback mode, used only while ExamContext is null.
        /// </summary>
        private ExamMode _examMode { get; set; }

        public ExamMode ExamMode
        {
            get
            {
                return ExamContext?.ExamMode ?? _examMode;
            }
            set
            {
                _examMode = value;
                // Visibility is computed through the getter, so with an ExamContext set, the
                // context's mode wins over the value just assigned. The Loaded handler later sets
                // this button from Config.ShowGrade, so a mode set before loading is overwritten.
                btnGrade.Visibility = ExamMode == ExamMode.Evaluation ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public ExamContext ExamContext { get; set; }

        private Question _current;

        public Question CurrentQuestion
        {
            get
            {
                return _current;
            }
            set
            {
                // value is dereferenced, so null cannot be assigned; the collect button label
                // switches between the remove and add prompts to match the question.
                txtCollect.Text = value.Collected ? "取消收藏" : "收藏试题";
                _current = value;
            }
        }

        private void BtnVideo_Click(object sender, RoutedEventArgs e)
        {
            QuestionHelper.PlayOnline(CurrentQuestion);
        }

        /// <summary>
        /// Tracks whether any menu button is visible; the show/hide button also flips it.
        /// </summary>
        public static readonly DependencyProperty IsShowProperty =
          DependencyProperty.Register("IsShow", typeof(bool), typeof(OperationQuestionMenu));

        public bool IsShow
        {
            get { return (bool)GetValue(IsShowProperty); }
            set { SetValue(IsShowProperty, value); }
        }

        private CustomInfoConfiguration Configuration { get; } = ConfigurationManager.GetSection<CustomInfoConfiguration>();
        private SpecialVersionSectionConfiguration SpecialConfiguration { get; } = ConfigurationManager.GetSection<SpecialVersionSectionConfiguration>();
        private List<Button> _buttons = new List<Button>();

        public OperationQuestionMenu()
        {
            InitializeComponent();
            Config = CreateDefaultConfig();
            IsShow = true;
            this.Loaded += OperationQuestionMenu_Loaded;
        }

        public OperationQuestionMenuConfig Config { get; set; }

        /// <summary>
        /// Also sets the online video button's title from configuration, with a default. Each flag
        /// parses as (!IsShow) == false on a nullable bool: IsShow true gives false == false, so
        /// shown; IsShow false gives true == false, hidden; a missing section gives null == false,
        /// hidden too. ShowAnswer is not set here and keeps its default of true.
        /// </summary>
        private OperationQuestionMenuConfig CreateDefaultConfig()
        {
            BtnOnlineContent.Text = Configuration?.OnlineUrl?.Title ?? "在线视频";
            return new OperationQuestionMenuConfig()
            {
                ShowHelper = !Configuration?.BtnHelper?.IsShow == false,
                ShowNote = !Configuration?.BtnNote?.IsShow == false,
                ShowGrade = !Configuration?.OneQuestionGrade?.IsShow == false,
                ShowCollection = !Configuration?.BtnCollection?.IsShow == false,
                ShowVideo = !Configuration?.OnlineUrl?.IsShow == false,
                ShowAnalyse = !Configuration?.Analyse?.IsShow == false
            };
        }

        /// <summary>
        /// Applies Config to the buttons, while the local video, download and grading-rule buttons
        /// read configuration directly. Everything is skipped if Config was set to null.
        /// </summary>
        private void OperationQuestionMenu_Loaded(object sender, RoutedEventArgs e)
        {
            if (Config == null)
            {
                return;
            }
            BtnOnline.Visibility = Config.ShowVideo ? Visibility.Visible : Visibility.Collapsed;
            btnGrade.Visibility = Config.ShowGrade ? Visibility.Visible : Visibility.Collapsed;
            BtnLocal.Visibility = Configuration?.LocalVideoUrl?.IsShow == true ? Visibility.Visible : Visibility.Collapsed;
            btnHelp.Visibility = Config.ShowHelper ? Visibility.Visible : Visibility.Collapsed;
            btnNote.Visibility = Config.ShowNote ? Visibility.Visible : Visibility.Collapsed;
            bntCollection.Visibility = Config.ShowCollection ? Visibility.Visible : Visibility.Collapsed;
            BtnDown.Visibility = Configuration?.DownloadUrl?.IsShow == true ? Visibility.Visible : Visibility.Collapsed;
            btnAnswer.Visibility = Config.ShowAnswer ? Visibility.Visible : Visibility.Collapsed;
            btnAnalyse.Visibility = Config.ShowAnalyse ? Visibility.Visible : Visibility.Collapsed;
            btnRule.Visibility = ConfigurationManager.GetSection<SpecialVersionSectionConfiguration>("encryptConfig")?.DebugVersion == true ? Visibility.Visible : Visibility.Collapsed;
            // IsShow becomes true as soon as one button in this list is visible, and false only if
            // all ten are collapsed.
            _buttons = new List<Button>() { BtnOnline, btnGrade, BtnLocal, btnHelp, btnNote, bntCollection, BtnDown, btnAnswer, btnAnalyse, btnRule };
            foreach (var btn in _buttons)
            {
                if (btn.Visibility == Visibility.Visible)
                {
                    IsShow = true;
                    return;
                }
            }
            IsShow = false;
        }

        /// <summary>
        /// Per-button visibility flags; all default to false except ShowAnswer.
        /// </summary>
        public class OperationQuestionMenuConfig
        {
            public bool ShowGrade { get; set; }
            public bool ShowHelper { get; set; }
            public bool ShowNote { get; set; }
            public bool ShowCollection { get; set; }
            public bool ShowAnalyse { get; set; }
            public bool ShowVideo { get; set; }
            public bool ShowAnswer { get; set; } = true;
        }

        /// <summary>
        /// Flips IsShow and resizes the strip to 125 pixels when open and 10 when collapsed.
        /// </summary>
        private void ShowBtn_Click(object sender, RoutedEventArgs e)
        {
            IsShow = !IsShow;
            if (IsShow)
            {
                Width = 125;
            }
            else
            {
                Width = 10;
            }
        }

        /// <summary>
        /// With no ExamContext, a null student is passed to ExamHelper.StudentPath.
        /// </summary>
        private string StudentExamPath
        {
            get
            {
                return ExamHelper.StudentPath(ExamContext?.ExamStudent);
            }
        }

        /// <summary>
        /// Disposes the analysis window shared through FrmAnalyse.Instance, if one is still open.
        /// </summary>
        public void CloseAnalyse()
        {
            if (FrmAnalyse.Instance != null && !FrmAnalyse.Instance.IsDisposed)
            {
                FrmAnalyse.Instance.Dispose();
            }
        }
        /// <summary>
        /// Keeps one analysis window: any open one is disposed before a new one is built from
        /// CurrentQuestion.Analyse.
        /// </summary>
        private void btnAnalyse_Click(object sender, RoutedEventArgs e)
        {
            if (FrmAnalyse.Instance != null && !FrmAnalyse.Instance.IsDisposed)
            {
                FrmAnalyse.Instance.Dispose();
            }
            FrmAnalyse.Instance = new FrmAnalyse(CurrentQuestion.Analyse);
            FrmAnalyse.Instance.TopLevel = true;
            FrmAnalyse.Instance.Show();
        }

        private string QuestionPath
        {
            get
            {
                return ExamHelper.QuestionPath(StudentExamPath, CurrentQuestion);
            }
        }
        /// <summary>
        /// Unpacks the question's answer attachment into an answers folder under the question path
        /// and opens that folder through the shell. The folder is first created with an
        /// access-control list read from the application's base directory; if that throws, it is
        /// created with default permissions instead.
        /// </summary>
        private void btnAnswer_Click(object sender, RoutedEventArgs e)
        {
            var destPath = System.IO.Path.Combine(QuestionPath, "answers");
            if (!System.IO.Directory.Exists(destPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(destPath, new DirectorySecurity(AppDomain.CurrentDomain.BaseDirectory, AccessControlSections.All));
                }
                catch
                {
                    System.IO.Directory.CreateDirectory(destPath);
                }
            }
            QuestionHelper.ExtractZip(CurrentQuestion.AnswerAttach, destPath);
            Process.Start(destPath);
        }

        /// <summary>
        /// Raised by the grade button; this control does no grading itself.
        /// </summary>
        public event EventHandler OnGrade;
        private void btnGrade_Click(object sender, RoutedEventArgs e)
        {
            OnGrade?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// After the note dialog returns, the note is copied back and saved only if the dialog
        /// reports a change, through the GlobalVar singleton's database context.
        /// </summary>
        private void bntNote_Click(object sender, RoutedEventArgs e)
        {
            var frm = new NoteFrm(CurrentQuestion.Note);
            FormHelper.ShowTopDialog(frm);
            if (frm.IsModified)
            {
                CurrentQuestion.Note = frm.Note;
                Singleton<GlobalVar>.Instance<GlobalVar>().DbContext.SaveChanges();
            }
        }


        /// <summary>
        /// Toggles the flag, keeps the label in step with it and saves at once through the same
        /// shared context as notes.
        /// </summary>
        private void bntCollection_Click(object sender, RoutedEventArgs e)
        {
            CurrentQuestion.Collected = !CurrentQuestion.Collected;
            txtCollect.Text = CurrentQuestion.Collected ? "取消收藏" : "收藏试题";
            Singleton<GlobalVar>.Instance<GlobalVar>().DbContext.SaveChanges();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens the bundled help page in the docs folder of the startup directory with its
            // default handler.
            Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "docs", "HELP_NCRE.htm"));
        }

        private void btnRule_Click(object sender, RoutedEventArgs e)
        {
            // Grading-rule viewer, visible only with the debug-version setting; shown modally for
            // the current question.
            var form = new GradeRuleForms(CurrentQuestion);
            form.ShowDialog();
        }

        private void BtnDownload_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the video buttons, this passes no question to QuestionHelper.
            QuestionHelper.Dowload();
        }

        private void BtnPlayLocal_Click(object sender, RoutedEventArgs e)
        {
            // Plays the current question's demo file, so CurrentQuestion must be set, as for the
            // online video button.
            QuestionHelper.PlayDemoFile(CurrentQuestion);
        }
    }
}
