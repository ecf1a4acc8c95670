/*
 * Hosts the main navigation shell of the exam client: a row of MainButton tabs, each mapped to a
 * page UserControl, plus title-bar buttons whose clicks are mostly re-raised as events for the
 * hosting window or form. Initliaze runs on the first Loaded event. It reads WorkMode and the
 * CustomInfoConfiguration section to decide which buttons show, hands the shared ExamDbContext and
 * encryption module to the child pages, wires their events and opens the first visible page. After
 * that, Button_Click swaps pages through ButtonControls while SwitchButton tracks the highlighted
 * button, and locked buttons are routed through the encryption module's StartAction. The
 * encryption module lives in a static field, so every Main instance shares it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Wellazo.Configuration;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Dratetra.Exams.UI.Windows;
using Wellazo.Wpf.Attributes;
using Wellazo.Wpf;
using Wellazo.Enums;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// Interaction logic for Main.xaml
    /// </summary>
    public partial class Main : UserControl
    {
        /// <summary>
        /// Handed to ucEarmarkedExcise only inside Initliaze, so it must be set before the first
        /// Loaded event to reach that page.
        /// </summary>
        public System.Windows.Forms.Form MainForm { get; set; }
        /// <summary>
        /// Filled in Initliaze; SwitchButton only makes a button current and highlighted if it
        /// appears in this list.
        /// </summary>
        private IList<MainButton> Buttons { get; set; }
        /// <summary>
        /// Maps each button that owns a page to that page; buttons without an entry trigger actions
        /// instead of page switches.
        /// </summary>
        private IDictionary<MainButton, UserControl> ButtonControls { get; set; }
        /// <summary>
        /// The page now shown; Button_Click collapses it before showing the next one, so every path
        /// that shows a page must update it.
        /// </summary>
        private UserControl CurrentUserControl { get; set; }
        private MainButton CurrentButton { get;  set; }
        /// <summary>
        /// Read once per process from the "encryptConfig" section; a missing section yields a
        /// default instance, so the notice and keyword flags read in Initliaze never come from
        /// null.
        /// </summary>
        private static SpecialVersionSectionConfiguration Configuration { get; } = ConfigurationManager.GetSection<SpecialVersionSectionConfiguration>("encryptConfig")?? new SpecialVersionSectionConfiguration();
        /// <summary>
        /// 切换按钮
        /// </summary>
        /// <param name="btn"></param>
        private void SwitchButton(MainButton btn)
        {
            if (CurrentButton == btn) return;
            // CurrentButton must be non-null here; Initliaze sets it to BtnMyExcises before the
            // first page is opened.
            CurrentButton.IsChoiced = false;
            // Only a button present in Buttons becomes current and highlighted; for any other
            // button the loop ends with the old one deselected and CurrentButton unchanged.
            foreach (var item in this.Buttons)
            {
                if (item == btn)
                {
                    CurrentButton = item;
                    item.IsChoiced = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 顶层窗体
        /// </summary>
        public Window MainWindow { get; set; }

        /// <summary>
        /// 我的练习-笔记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcMyExcises_OnNoteClick(object sender, EventArgs e)
        {
            this.OnMyExciseNoteClick?.Invoke(sender, e);
        }

        /// <summary>
        /// 我的练习-收藏题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcMyExcises_OnMyCollectionClick(object sender, EventArgs e)
        {
            this.OnMyCollectionClick?.Invoke(sender,e);
        }

        /// <summary>
        /// The special-exercise page's events are re-raised unchanged, bool argument included, so
        /// the host handles them rather than Main.
        /// </summary>
        private void UcSpecialExcise_OnOperationDo(object sender, EventArgs<bool> e)
        {
            this.OnSpecialOperationExcise?.Invoke(sender, e);
        }

        private void UcSpecialExcise_OnChoiceDo(object sender, EventArgs<bool> e)
        {
            OnSpecialChoiceExcise?.Invoke(sender, e);
        }

        public event EventHandler OnClose;

        public event EventHandler OnTutorialVide;

        public string HomePage { get; set; }

        private void BtnWeb_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Falls back to a fixed default address when HomePage is null; any exception from
                // Process.Start is swallowed, so a failed launch leaves the click with no visible
                // effect.
                System.Diagnostics.Process.Start(this.HomePage ?? "http://www.examsite.example");
            }
            catch { }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // The WinForms message loops are asked to end first; the encryption module and OnClose
            // subscribers are notified afterwards, still within this handler.
            System.Windows.Forms.Application.ExitThread();
            System.Windows.Forms.Application.Exit();
            this.EncryptModule?.ExitApplication(sender,e);
            OnClose?.Invoke(sender, e);
        }

        private void UcPeople_OnBackClick(object sender, RoutedEventArgs e)
        {
            ucPeople.Visibility = Visibility.Collapsed;
        }

        public void BindExamHistory(IEnumerable<ExamHistoryRecord> records, int setno)
        {
            // Only refreshes the comprehensive-exercise page through its own Initliaze.
            this.ucComprehensiveExcise.Initliaze();
        }

        private void UcMyExcises_OnChartClick(object sender, RoutedEventArgs e)
        {
            // The ability page appears only when the host's handler returns true; with no
            // subscriber the null-conditional yields null, which is not true, so it stays hidden.
            // With several subscribers only the last handler's return value counts.
            if (this.UcMyChartClick?.Invoke(sender,e)==true)
            {
                ucPeople.Visibility = Visibility.Visible;
            }
        }

        private void BtnExamResource_Click(object sender, RoutedEventArgs e)
        {
            // Opens the docs folder beside the executable through the shell.
            System.Diagnostics.Process.Start(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "docs"));
        }

        public void SetAbilityData(IEnumerable<UserExciseGridItem> items)
        {
            ucPeople.ShowData(items);
        }

        private void PanelTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Raised only while the left button is still down; the host performs the actual window
            // move.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                OnDragMove?.Invoke(sender, e);
            }
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            this.OnMin?.Invoke(sender, e);
        }

        private void BtnTutorialVideo_Click(object sender, RoutedEventArgs e)
        {
            this.OnTutorialVide?.Invoke(sender, e);
        }

        public enum ModeTyp
        {
            SpecialExcise,
        }
        public Main()
        {
            InitializeComponent();
            // Initliaze runs from Loaded rather than here, so it reads the values the host set
            // after construction, such as WorkMode, ExamDbContext, EncryptModule and MainForm.
            this.Loaded += Main_Loaded;
        }

        /// <summary>
        /// Registered by hand with a default of false, unlike the attributed properties registered
        /// in the static constructor.
        /// </summary>
        public static DependencyProperty IsActivationedPorperty { get; } =DependencyProperty.Register(nameof(IsActivationed),typeof(bool),typeof(Main),new PropertyMetadata(false));
        public bool IsActivationed { get { return (bool)this.GetValue(IsActivationedPorperty); }set { this.SetValue(IsActivationedPorperty, value); } }
        [DependencyProperty]
        public ModeTyp CurrentMode
        {
            get { return (ModeTyp)this.GetValue(); }
            set { this.SetValue(value); }
        }
        [DependencyProperty]
        public string OtherTitle
        {
            get { return this.GetValue() as string; }
            set { this.SetValue(value); }
        }
        [DependencyProperty]
        public string Subject
        {
            get { return this.GetValue() as string; }
            set { this.SetValue(value); }
        }
        [DependencyProperty]
        public DateTime ExpriseDate
        {
            get { return (DateTime)this.GetValue(); }
            set { this.SetValue(value); }
        }

        static Main()
        {
            // Registers every [DependencyProperty]-attributed property of Main once per type,
            // before any instance is created.
            DependencyPropertyAttribute.RegisterDependencyProperties<Main>();
        }

        [DependencyProperty]
        public string HomeTitle
        {
            get { return this.GetValue() as string; }
            set { this.SetValue(value); }
        }

        public bool ShowLogo { get; set; }

        public string SubTitle
        {
            get { return txtSubTitle.Text; }
            set { txtSubTitle.Text = value; }
        }
        public string Title
        {
            get { return txtTitle.Text; }
            set { txtTitle.Text = value; }
        }

        /// <summary>
        /// Initliaze later sets BtnSearch's visibility from WorkMode, so a value assigned before
        /// the first Loaded is overwritten.
        /// </summary>
        public bool BtnSearchVisible
        {
            get { return BtnSearch.Visibility == System.Windows.Visibility.Visible; }
            set { BtnSearch.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }
        public bool ShowHomePage
        {
            get { return BtnWeb.Visibility == System.Windows.Visibility.Visible; }
            set { BtnWeb.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }

        public bool ShowMyExcise
        {
            get { return BtnMyExcises.Visibility == System.Windows.Visibility.Visible; }
            set { BtnMyExcises.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }

        public bool HideTitle
        {
            // Any assignment, true or false, collapses the title panel, and there is no getter.
            set { PanelTitle.Visibility = System.Windows.Visibility.Collapsed; }
        }
        public bool ShowExamResource
        {
            get { return BtnExamResource.Visibility == System.Windows.Visibility.Visible; }
            set { BtnExamResource.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }

        /// <summary>
        /// 数据上下文
        /// </summary>
        private ExamDbContext examDbContext { get; set; }
        /// <summary>
        /// Static, so one module is shared by every Main instance for the life of the process.
        /// </summary>
        private static IEncryptModuleEntry<ExamDbContext> encryptModeule { get; set; }
        /// <summary>
        /// 加密模块
        /// </summary>
        public IEncryptModuleEntry<ExamDbContext> EncryptModule
        {
            get { return encryptModeule; }
            set
            {
                // Only the first non-null value is stored. Example: assigning module A and then
                // module B keeps A, and both assignments hand A to ucSearch. A null first
                // assignment leaves the slot open for the next one.
                if (encryptModeule == null)
                {
                    encryptModeule = value;
                }
                this.ucSearch.EncryptModule = encryptModeule;
            }
        }

        public ExamDbContext ExamDbContext
        {
            get { return this.examDbContext; }
            set
            {
                // ucSearch receives the context at once, but the other pages get it only in
                // Initliaze, so a context set after the first Loaded reaches ucSearch alone.
                this.ucSearch.ExamDbContext = this.examDbContext = value;
            }
        }

        public bool ShowVirtualExam
        {
            get { return BtnExam.Visibility == System.Windows.Visibility.Visible; }
            set { BtnExam.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }

        public bool ShowQCRImage
        {
            get { return bdQcr.Visibility == System.Windows.Visibility.Visible; }
            // Hidden rather than Collapsed, so bdQcr keeps its layout space when switched off.
            set { bdQcr.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden; }
        }

        /// <summary>
        /// Write-only; Initliaze overwrites btnCustomer's visibility from WorkMode and
        /// configuration when it runs.
        /// </summary>
        public bool ShowCustomerService
        {
            set { btnCustomer.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }

        /// <summary>
        /// Read only in Initliaze; changing it after the first Loaded does not change button
        /// visibility.
        /// </summary>
        public WorkMode WorkMode { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initliaze()
        {
            // Gives SwitchButton a non-null starting button before SelectFirst triggers the first
            // click.
            this.CurrentButton = BtnMyExcises;
            // A missing CustomInfoConfiguration section falls back to
            // CustomInfoConfiguration.Default.
            var config = ConfigurationManager.GetSection<CustomInfoConfiguration>()??CustomInfoConfiguration.Default;
            BtnMyExcises.Visibility = this.WorkMode == WorkMode.PC? Visibility.Visible : Visibility.Collapsed;
            BtnCustomerButton.Visibility = this.WorkMode == WorkMode.PC && (config.CustomButton?.IsShow ?? false) ? Visibility.Visible : Visibility.Collapsed;
            BtnCustomerButton.Text = config.CustomButton.Title;
            // Hidden only when the QCR entry explicitly has IsShow false; a missing entry leaves
            // spQCR visible.
            spQCR.Visibility = config != null && config.QCR?.IsShow == false ? Visibility.Hidden : Visibility.Visible;
            // Outside PC mode the button is always collapsed; in PC mode it is collapsed only when
            // ExamResource.IsShow is explicitly false, so a missing entry shows it.
            BtnExamResource.Visibility = this.WorkMode == WorkMode.PC ? config != null && config.ExamResource?.IsShow == false ? Visibility.Collapsed : Visibility.Visible : Visibility.Collapsed;
            btnCustomer.Visibility = this.WorkMode == WorkMode.PC ? config != null && config.CustomServices?.IsShow == false ? Visibility.Collapsed : Visibility.Visible : Visibility.Collapsed;
            this.ucChapterExciseMain.IsPCMode = this.WorkMode == WorkMode.PC;
            this.BtnChapter.Visibility = this.WorkMode == WorkMode.PC || this.WorkMode == WorkMode.Net ? Visibility.Visible : Visibility.Collapsed;
            txtValidateDate.Visibility = EncryptModule == null ? Visibility.Collapsed : Visibility.Visible;
            // Shown only in PC mode with TutorialVideo.IsShow true; anything else collapses it.
            this.BtnTutorialVideo.Visibility = this.WorkMode == WorkMode.PC && (config?.TutorialVideo.IsShow==true) ? Visibility.Visible : Visibility.Collapsed;
            this.BtnExam.Visibility = this.WorkMode == WorkMode.PC ? Visibility.Visible : Visibility.Collapsed;
            this.ucChapterExcise.UseNotice = ucEarmarkedExcise.UseChoiceNotice = Main.Configuration.UseChoiceNotice;
            this.ucEarmarkedExcise.UseKeyword = Main.Configuration.UseKeywords;
            // Without an encryption module the pages are treated as activated.
            ucEarmarkedExcise.IsActivation = ucComprehensiveExcise.IsActivation= EncryptModule?.IsActivationed ?? true;
            this.ucMyExcise.Visibility = this.WorkMode == WorkMode.PC ? Visibility.Visible : Visibility.Collapsed;
            // All pages share this one context instance.
            this.ucMyExcise.ExamDbContext = this.ucChapterExciseMain.ExamDbConext= this.ucChapterExcise.ExamDbContext = ucEarmarkedExcise.ExamDbContext = this.ucComprehensiveExcise.ExamDbContext= this.examDbContext;
            //练习页面
            this.ucChapterExcise.OnStartExcise += UcChapterExcise_OnStartExcise;
            // These subscriptions are made once, because Main_Loaded calls Initliaze only on the
            // first Loaded.
            this.ucChapterExciseMain.OnBack += UcChapterExciseMain_OnBack;
            this.ucMyExcise.OnExam += UcMyExcise_OnExam;
            this.BtnComprehensive.Visibility = this.WorkMode == WorkMode.PC ||this.WorkMode==WorkMode.Net ? Visibility.Visible : Visibility.Collapsed;
            this.BtnSpecialExcise.Visibility =this.WorkMode==WorkMode.Net|| this.WorkMode == WorkMode.PC ? Visibility.Visible : Visibility.Collapsed;
            this.BtnSearch.Visibility = this.WorkMode == WorkMode.PC ? Visibility.Visible : Visibility.Collapsed;
            this.ucMyExcise.EnrollConfig= config.Enroll;
            ucMyExcise.PrintConfig = config.Print;
            ucMyExcise.SeekGradeConfig = config.Seek;
            ucMyExcise.ExamTime = config.ExamTime;
            ucMyExcise.CerGetTime = config.CerTime;
            ucEarmarkedExcise.MainForm = this.MainForm;
            ucEarmarkedExcise.MainWindow = this.MainWindow;
            this.ucMyExcise.EncryptModule = this.EncryptModule;
            this.ucMyExcise.Initliaze();
            // Candidates for SwitchButton's highlight; BtnCustomerButton is not among them.
            this.Buttons = new List<MainButton>{ btnCustomer, BtnExam, BtnComprehensive, BtnExamResource, BtnMyExcises, BtnSearch, BtnSpecialExcise, BtnChapter,BtnTutorialVideo };
            // BtnExam, BtnTutorialVideo and BtnCustomerButton have no entry here; Button_Click
            // handles them before the page lookup.
            this.ButtonControls = new Dictionary<MainButton, UserControl>
                {
                    {this.BtnMyExcises, this.ucMyExcise},
                    {this.BtnExamResource, this.ucExamResource},
                    {this.BtnChapter, this.ucChapterExcise},
                    {this.BtnSpecialExcise, this.ucEarmarkedExcise},
                    {this.BtnComprehensive, this.ucComprehensiveExcise},
                    {this.btnCustomer, this.ucCustomer},
                    {this.BtnSearch, this.ucSearch},
                };
            //用于生成版本的logo和资源下载图片
            imageLogo.ImageSource=new BitmapImage(new Uri("./ui_images/logo_new.png",UriKind.Relative));
            imgQcr.ImageSource=new BitmapImage(new Uri("./ui_images/2v.png",UriKind.Relative));

            this.ucMyExcise.OnMyCollectionClick += UcMyExcises_OnMyCollectionClick;
            this.ucMyExcise.OnNoteClick += this.UcMyExcises_OnNoteClick;
            this.ucMyExcise.OnChartClick += this.UcMyExcises_OnChartClick;
            // Removing before adding keeps exactly one subscription of this handler even if
            // Initliaze runs again.
            this.ucComprehensiveExcise.OnStartExam-= this.UcComprehensiveExcise_OnStartExam;
            this.ucComprehensiveExcise.OnStartExam += this.UcComprehensiveExcise_OnStartExam;
            // Opens the first visible mapped page. In Net mode BtnMyExcises, BtnExamResource,
            // BtnSearch and btnCustomer are collapsed, so the page comes from BtnChapter,
            // BtnSpecialExcise or BtnComprehensive. The result is null if no mapped button is
            // visible.
            CurrentUserControl = SelectFirst(this.ButtonControls);
            // Replaces the earlier null check: the validity date shows only when a module exists
            // and reports activation, and is otherwise Hidden.
            txtValidateDate.Visibility = this.EncryptModule?.IsActivationed??false ? Visibility.Visible : Visibility.Hidden;
            ucPeople.OnBackClick += UcPeople_OnBackClick;
        }


        /// <summary>
        /// Shadows FrameworkElement.IsLoaded within Main; it becomes true only after Initliaze
        /// completes.
        /// </summary>
        private bool IsLoaded { get; set; }
        private UserControl SelectFirst(IDictionary<MainButton,UserControl> buttons)
        {
            foreach (var item in buttons.Keys)
            {
                if (item.Visibility == Visibility.Visible)
                {
                    // Passing null RoutedEventArgs makes Button_Click take the button from sender.
                    // Button_Click already sets CurrentUserControl, and the return value repeats
                    // it for the caller.
                    this.Button_Click(item, null);
                    return buttons[item];
                }
            }
            return null;
        }

        private void Main_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again each time the control re-enters the visual tree; the flag
            // limits setup and event wiring to a single run.
            if (this.IsLoaded == false)
            {
                this.Initliaze();
                IsLoaded = true;
            }
        }

        private void UcMyExcise_OnExam(object sender, EventArgs<int> e)
        {
            this.OnExam?.Invoke(sender, e);
        }

        /// <summary>
        /// 综合训练开始做题事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcComprehensiveExcise_OnStartExam(object sender, EventArgs<EarmarkedExciseVO> e)
        {
            // Translates the page's EarmarkedExciseVO into SetNoEventArgs, copying its No and
            // IsTryUse.
            this.OnStartExam?.Invoke(sender, new SetNoEventArgs()
            {
                SetNo = e.Argument.No,
                IsTryuse = e.Argument.IsTryUse
            });
        }

        public event EventHandler<SetNoEventArgs> OnStartExam;

        public event EventHandler OnMyExciseNoteClick;

        /// <summary>
        /// 章节练习开始做题事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcChapterExcise_OnStartExcise(object sender, EventArgs<List<Question>> e)
        {
            ucChapterExcise.Visibility = Visibility.Collapsed;
            ucChapterExciseMain.Visibility = Visibility.Visible;
            // CurrentUserControl must follow this swap so the next navigation collapses
            // ucChapterExciseMain rather than the already hidden list page.
            CurrentUserControl = ucChapterExciseMain;
            ucChapterExciseMain.StartExcise(e.Argument);
        }
        private void UcChapterExciseMain_OnBack(object sender, EventArgs e)
        {
            ucChapterExciseMain.Visibility = Visibility.Collapsed;
            ucChapterExcise.Visibility = Visibility.Visible;
            // The list page becomes current again before it is reinitialized.
            CurrentUserControl = ucChapterExcise;
            this.ucChapterExcise.Initliaze();
        }

        public event EventHandlerReturn UcMyChartClick;
        public event EventHandler OnMin;
        public event EventHandler OnMax;
        public event EventHandler OnDragMove;


        public event EventHandler<EventArgs<int>> OnExam;
        public event EventHandler<EventArgs<bool>> OnSpecialChoiceExcise;
        public event EventHandler<EventArgs<bool>> OnSpecialOperationExcise;
        public event EventHandler OnMyCollectionClick;

        public void UpdateMyExcise()
        {
            ucMyExcise.Initliaze();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // One handler serves many buttons. The routed event's OriginalSource is preferred, and
            // sender covers direct calls such as SelectFirst's, which pass null arguments.
            MainButton btn = (e?.OriginalSource as MainButton) ?? (sender as MainButton);
            // Wrapped in an action so a button with CanUse false can hand the same work to the
            // encryption module.
            Action func = new Action(() =>
             {
                 if (btn.Equals(BtnExam))
                 {
                     // BtnExam has no page; it asks the host to start an exam with argument 0.
                     OnExam?.Invoke(sender, new EventArgs<int>(0));
                     return;
                 }
                 // The tutorial and the custom button have no page either: their own handlers answer them.
                 if (btn.Equals(BtnTutorialVideo)) { BtnTutorialVideo_Click(sender, e); return; }
                 if (btn.Equals(BtnCustomerButton)) { BtnCustomerButton_Click(sender, e); return; }
                 SwitchButton(btn);
                 // Buttons without a page stop after the highlight change.
                 if (this.ButtonControls.ContainsKey(btn))
                 {
                     if (this.CurrentUserControl != null)
                         this.CurrentUserControl.Visibility = Visibility.Collapsed;
                     this.CurrentUserControl = this.ButtonControls[btn];
                     // Pages implementing IInitliazableControl are reinitialized every time they
                     // are shown.
                     var a = this.CurrentUserControl as IInitliazableControl;
                     a?.Initliaze();
                     this.CurrentUserControl.Visibility = Visibility.Visible;
                 }
             });
            // For a button with CanUse false, the action is passed to EncryptModule.StartAction
            // instead of being invoked here.
            if (btn.CanUse == false)
            {
                this.EncryptModule.StartAction(func);
                return;
            }
            func.Invoke();
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            // With MainWindow set, its state is switched between Normal and Maximized here;
            // otherwise the host is asked through OnMax.
            if (this.MainWindow != null)
                this.MainWindow.WindowState = this.MainWindow.WindowState.Switch(WindowState.Normal, WindowState.Maximized);
            else
                this.OnMax?.Invoke(sender, e);
        }

        private void BtnCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Rereads the configuration on every click; any exception, including one caused by
                // a missing section, is swallowed.
                System.Diagnostics.Process.Start(ConfigurationManager.GetSection<CustomInfoConfiguration>()?.CustomButton.Url);
            }
            catch { }
        }
    }
}
