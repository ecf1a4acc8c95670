using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Exams;
using System.Diagnostics;
using System.IO;
using Wellazo.Collections;
using System.Collections;
using Wellazo.Dratetra.Exams.UI.Windows;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UserControls;
using Wellazo.Windows;
using System.ComponentModel;
using Wellazo.Exams.DataAccess;
using System.Drawing;
using Wellazo.Exams.Dratetra.Helpers;
using Wellazo.IO;
using Wellazo.Windows.SDKs;
namespace Wellazo.Exams.UI.Forms.UserControls
{
    /// <summary>
    /// Hosts two WPF controls through ElementHost: elementHost1 holds the question menu to the
    /// right of the title, and elementHost2 holds the panel controller at the right end of the type
    /// strip.
    /// </summary>
    public class UCOperation : UserControl
    {
        public ExamStatus ExamStatus { get; set; }

        /// <summary>
        /// Exposes the designer-created question menu; OnLoad gives it an ExamContext through this
        /// property, and SwitchButton reads its IsShow to decide whether the menu host is visible.
        /// </summary>
        public Wellazo.Dratetra.Exams.UI.UserControls.OperationQuestionMenu Menu
        {
            get { return operationQuestionMenu1; }
        }

        public bool ShowOperationButton
        {
            get { return flPanelStart.Visible; }
            // One flag drives both the start button row and the materials button.
            set { flPanelStart.Visible = BtnResource.Visible = value; }
        }

        /// <summary>
        /// SwitchButton overwrites this visibility with Menu.IsShow each time a type is selected,
        /// so a value set here lasts only until the next type change.
        /// </summary>
        public bool ShowOperationMenu
        {
            get { return elementHost1.Visible; }
            set { elementHost1.Visible = value; }
        }

        /// <summary>
        /// When true, ShowQuestion never unpacks a question's attachment into its folder.
        /// </summary>
        public bool ExtractAll { get; set; }

        /// <summary>
        /// Root folder of the candidate. ShowQuestion substitutes it for [%USER%] in the title, and
        /// QuestionPath, the launchers and the file check before grading are all resolved from it;
        /// it must be set before ShowQuestion, which calls Replace on it.
        /// </summary>
        public string StudentExamPath { get; set; }

        /// <summary>
        /// Backing field for CurrentQuestionType; it stays null until the first type is selected,
        /// which SwitchButton checks before resetting the other buttons.
        /// </summary>
        QuestionType _currentQuestionType;

        /// <summary>
        /// Last process started from the *IE launcher; BtnStart_Click starts another only when this
        /// is null or has exited.
        /// </summary>
        Process IE;

        /// <summary>
        /// Last process started from the *OE launcher, tracked the same way as IE.
        /// </summary>
        Process OE;

        /// <summary>
        /// Makes b the selected type button: it highlights b, resets every other button to the
        /// strip's background, then selects b's type. b must be a key of ButtonQuestionMap, or the
        /// dictionary lookup throws.
        /// </summary>
        void SwitchButton(Button b)
        {
            // The clicked button is highlighted only if it is not already the current type.
            if (ButtonQuestionMap[b] != CurrentQuestionType)
            {
                b.BackColor = Color.FromArgb(200, 200, 255);
            }
            foreach (var item in ButtonQuestionMap.Keys)
            {
                if (b != item)
                {
                    // On the first selection there is no current type yet, so the other buttons
                    // keep their colours.
                    if (CurrentQuestionType != null)
                    {
                        item.BackColor = b.Parent.BackColor;
                    }
                }
            }
            // Assigning the type also toggles the panels, so this must come after the colour
            // updates that compare against the old type.
            CurrentQuestionType = ButtonQuestionMap[b];
            elementHost1.Visible = Menu.IsShow;
        }

        void B_MouseLeave(object sender, EventArgs e)
        {
            var b = sender as Button;
            // The selected type's button keeps its highlight when the pointer leaves or hovers.
            if (ButtonQuestionMap[b] != CurrentQuestionType) { b.BackColor = b.Parent.BackColor; }
        }

        void B_MouseHover(object sender, EventArgs e)
        {
            var b = sender as Button;
            if (ButtonQuestionMap[b] != CurrentQuestionType)
            {
                b.BackColor = Color.FromArgb(200, 200, 255);
            }
        }

        /// <summary>
        /// Holds the shown question; QuestionPath and the launchers read this field directly rather
        /// than through Question.
        /// </summary>
        private Question _currentQuestion { get; set; }
        /// <summary>
        /// Readable from outside but assigned only by ShowQuestion.
        /// </summary>
        public Question Question
        {
            get
            {
                return _currentQuestion;
            }
            private set
            {
                // Also pushes the question into the menu so both stay in step.
                _currentQuestion = operationQuestionMenu1.CurrentQuestion = value;
            }
        }

        /// <summary>
        /// allow defaults to false, so a call with no argument disables the start button and shows
        /// the cannot-re-enter text.
        /// </summary>
        public void SetEnterChoice(bool allow = false)
        {
            // Marshals onto the UI thread, so it can be called from other threads, but only once
            // the control's handle exists.
            this.Invoke(new Action(() =>
            {
                BtnStartExam.Enabled = allow;
                BtnStartExam.Text = allow ? "开始作答" : "不能再次进入";
            }));
        }

        /// <summary>
        /// Raised at the end of ShowQuestion, after the title, badges and files have been updated.
        /// </summary>
        public event QuestionEventHandler QuestionChanged;
        /// <summary>
        /// Renders q as the current question: marks it done, fills the title, embeds an image of
        /// its number badge, unpacks materials for operation types, recolours the badges and raises
        /// QuestionChanged. A null q returns before anything changes.
        /// </summary>
        public void ShowQuestion(Question q)
        {
            if (q == null) return;
            // IsDone is set on every call, so any question that has been shown once keeps IsDone
            // true.
            q.IsDone = true;
            richTitle.DetectUrls = false;
            Question = q;
            var buttonText = q.QuestionType.ExamStartButtomText;

            panelStart.Visible = q.QuestionType.IsOperationType;
            // The title is RTF, where a backslash starts a control word, so each backslash is
            // doubled before substitution. For example, C:\exam becomes C:\\exam in the markup and
            // shows as C:\exam.
            var dir = StudentExamPath.Replace("\\", "\\\\");

            richTitle.Rtf = q.Title.Replace("[%USER%]", dir);
            richTitle.SelectionChanged += RichTitle_SelectionChanged;
            richTitle.HideSelection = true;
            ucQuestionNo1.No = q.QuestionNo;

            //插入图像
            using (var image = new UCQuestionNo() { No = q.QuestionNo, IconSize = IconSize.Small, Visible = true, ForeColor = Color.Black })
            {
                // The temporary badge is parented to PanelNotIncludeTail only between Add and
                // Remove while its image is captured; the using block then disposes it.
                PanelNotIncludeTail.Controls.Add(image);
                image.DisplayMode = DisplayMode.Default;
                using (var i = image.SaveImage())
                {
                    // The box is made writable only for the insert and is read-only again straight
                    // after. The image goes in at character offset 2 of the title.
                    richTitle.ReadOnly = false;
                    richTitle.Select(2, 0);
                    Wellazo.Windows.Text.RichTextHelper.InsertImage(richTitle, i);
                    richTitle.ReadOnly = true;
                }
                PanelNotIncludeTail.Controls.Remove(image);
            }
            if (q.QuestionType.IsOperationType)
            {
                // The file panel is emptied on each operation question, so it never carries
                // entries from the previous question.
                PanelFiles.Controls.Clear();
                if (!ExtractAll)
                {
                    // Extraction is skipped when ExtractAll is set, or for type code "14" at any
                    // difficulty other than 1. A null or empty attachment is also skipped.
                    if ((q.QuestionType.OldCode == "14" && q.QuestionType.Difficulty != 1) == false)
                    {
                        if (q.SourceAttach != null && q.SourceAttach.Length > 0)
                        {
                            // QuestionPath is resolved from _currentQuestion, so this only targets
                            // the right folder because Question was assigned above.
                            q.FileNames = QuestionHelper.ExtractZip(q.SourceAttach, QuestionPath);
                        }
                    }
                }
                // Turns on both the start row and the materials button.
                ShowOperationButton = true;
            }
            else
            {
                PanelResouce.Visible = false;
            }

            // Only the shown question's badge uses Default. Every other badge is set to Fail.
            foreach (var item in QuestionNoMapping)
            {
                item.Key.DisplayMode = item.Value == q ? DisplayMode.Default : DisplayMode.Fail;
            }
            if (QuestionChanged != null) QuestionChanged(this, new QuestionEventArgs { Question = q });
        }

        /// <summary>
        /// While the title is read-only, any caret move or selection is collapsed back to the
        /// start, so the text cannot be selected. The ReadOnly check lets the Select(2, 0) in
        /// ShowQuestion stand while the box is briefly writable for the image insert.
        /// </summary>
        private void RichTitle_SelectionChanged(object sender, EventArgs e)
        {
            if (richTitle.ReadOnly == true && (richTitle.SelectionStart != 0 || richTitle.SelectionLength != 0))
                richTitle.Select(0, 0);
         
        }

        /// <summary>
        /// AutoSize is switched off first because BuildQuestionTypeButtons creates the buttons with
        /// AutoSize on, and the width set below only takes effect without it.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (var item in flowPanelQuestionType.Controls)
            {
                var b = item as Button;
                if (b == null) continue;
                b.AutoSize = false;
                // Space left beside the custom control is shared equally among all child controls
                // and capped at 110 px. For example, (845 - 127) / 4 = 179 gives 110, while (845 -
                // 127) / 8 = 89 gives 89.
                var width = (flowPanelQuestionType.Width - elementHost2.Width) / flowPanelQuestionType.Controls.Count;
                b.Width = width > 110 ? 110 : width;
            }
        }

        void RichTitle_GotFocus(object sender, EventArgs e)
        {

            richTitle.Select(0, 0);
        }

        /// <summary>
        /// Maps each badge built by InitQuestionNos to its question; ShowQuestion recolours through
        /// it and BtnResource_Click extracts materials from it.
        /// </summary>
        private IDictionary<UCQuestionNo, Question> QuestionNoMapping
        {
            get;
        } = new Dictionary<UCQuestionNo, Question>();

        /// <summary>
        /// sender must be a badge built by InitQuestionNos, because the question is looked up in
        /// QuestionNoMapping by that badge.
        /// </summary>
        void Ucq_ClickHandler(object sender, EventArgs e)
        {
            var ucq = sender as UCQuestionNo;
            // The type is switched first so the panels match the question before it is rendered.
            SetQuestionType(ucq.Question.QuestionType);
            ShowQuestion(QuestionNoMapping[sender as UCQuestionNo]);
        }

        /// <summary>
        /// Builds one badge per question and a lookup by QuestionNo. A repeated QuestionNo makes
        /// Dictionary.Add throw. Prev/Next and the enable checks depend on this lookup.
        /// </summary>
        public void InitQuestionNos(IEnumerable<Question> questions)
        {
            PanelQuestionNo.Controls.Clear();
            QuestionNoMapping.Clear();
            QuestionOfNos = new Dictionary<int, Question>();
            foreach (var item in questions)
            {
                // Every badge starts in Fail mode; ShowQuestion later switches the shown one to
                // Default.
                var n = new UCQuestionNo { Margin = new Padding(10), No = item.QuestionNo, DisplayMode = DisplayMode.Fail, IconSize = Dratetra.UserControls.IconSize.Small, Question = item };
                PanelQuestionNo.Controls.Add(n);
                n.ClickHandler += Ucq_ClickHandler;
                QuestionNoMapping.Add(n, item);
                QuestionOfNos.Add(item.QuestionNo, item);
            }
        }
        /// <summary>
        /// Stored on the menu rather than in this control; OnLoad reads it for the placeholder
        /// context and to collapse the menu in 方案重现 mode.
        /// </summary>
        public ExamMode ExamMode
        {
            get { return operationQuestionMenu1.ExamMode; }
            set { operationQuestionMenu1.ExamMode = value; }
        }

#pragma warning disable CS0067
        /// <summary>
        /// Raised by BtnStartExam_Click with a null sender and null arguments.
        /// </summary>
        public event Dratetra.QuestionTypeEventHandler StartExam;
        /// <summary>
        /// Supplies the type-button images and the default program path used by BtnStart_Click;
        /// callers can replace it before building buttons.
        /// </summary>
        public IQuestionFileHelper QuestionFileHelper { get; set; } = new QuestionFileHelper();

        /// <summary>
        /// Maps each type button created by BuildQuestionTypeButtons to its type; lookups by any
        /// other button throw.
        /// </summary>
        IDictionary<Button, QuestionType> ButtonQuestionMap = new Dictionary<Button, QuestionType>();

        /// <summary>
        /// Display name of a program menu entry mapped to its launch tag, which is either a program
        /// path or a launcher name beginning with "*".
        /// </summary>
        IDictionary<string, string> ExecuteMenuItemMappings { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// When false, BuildQuestionExecuteButtons adds nothing, so a multi-type build ends with an
        /// empty program menu and a hidden toolbox button.
        /// </summary>
        public bool BuildAllExeButton { get; set; } = true;
        /// <summary>
        /// The comment panel starts hidden; grading requests from the menu go to
        /// OperationQuestionMenu1_OnGrade, and the temp-folder cleanup is tied to Disposed.
        /// </summary>
        public UCOperation()
        {
            InitializeComponent();

            PanelNoOperationComment.Visible = false;
            operationQuestionMenu1.OnGrade += OperationQuestionMenu1_OnGrade;
            this.Disposed += UCOperation_Disposed;
        }

        /// <summary>
        /// The setter uses ParentForm, so it may be set only once the control sits on a form.
        /// </summary>
        public bool ShowCustomControl
        {
            get { return elementHost2.Visible; }
            set
            {
                elementHost2.Visible = value;
                // The form's control box is hidden while the custom control is visible.
                this.ParentForm.ControlBox = value == false;
                if (!value)
                {

                    // Hiding the custom control restores a sizable 800x600 window centred on the
                    // primary working area. For example, a 1920x1040 area gives Left 560 and Top
                    // 220.
                    this.ParentForm.Width = 800;
                    this.ParentForm.Height = 600;
                    this.ParentForm.WindowState = FormWindowState.Normal;
                    this.ParentForm.FormBorderStyle = FormBorderStyle.Sizable;
                    this.ParentForm.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.ParentForm.Width) / 2;
                    this.ParentForm.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.ParentForm.Height) / 2;
                    this.ParentForm.ControlBox = true;

                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // When no context was supplied, a placeholder context with an empty Student is created
            // so the menu always has one.
            if (operationQuestionMenu1.ExamContext == null)
            {
                Menu.ExamContext = new ExamContext { ExamStudent = new Student(), ExamMode = this.ExamMode };

            }
            if (!this.DesignMode)
            {
                // The controller gets a callback instead of a fixed height, so it reads the exam
                // bar's current state each time it asks.
                operationPannelUserController1.Form = this.FindForm();
                operationPannelUserController1.ExamBarHeight = () =>
                {
                    // Reports height 0 when there is no exam bar or it auto-hides.
                    var h = ExamBar?.AutoHide ?? true;
                    if (!h)
                    {
                        return ExamBar.Height;
                    }
                    return 0;
                };
            }
            // In 方案重现 mode the question menu is collapsed inside its host rather than the host
            // being hidden.
            if (ExamMode == ExamMode.方案重现)
            {
                Menu.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 考试导航控位
        /// </summary>
        public Wellazo.Dratetra.Exams.UI.Forms.IExamBarFrm ExamBar { get; set; }

        /// <summary>
        /// Checks the candidate folder with a FileChecker rooted at the same StudentExamPath and
        /// returns whether grading may go on.
        /// </summary>
        private bool NotifyForceCloseFile()
        {
          
            var f = new FileChecker { StudentPath = StudentExamPath };
            
var fs = f.CheckFile(StudentExamPath);

            // With no files reported, grading proceeds. Otherwise the candidate must confirm the
            // close dialog with OK.
            var isForceClose = fs.Count == 0 ? true : new FrmNoticeClose(fs).ShowDialog() == DialogResult.OK;
            return isForceClose;
        }

        /// <summary>
        /// ExamBar must be set before grading is requested, because it is used without a null check
        /// once the file check passes.
        /// </summary>
        void OperationQuestionMenu1_OnGrade(object sender, EventArgs e)
        {
            if (!NotifyForceCloseFile())
            {
                return;
            }
            // The form stays hidden for the whole Commit call and is shown again afterwards.
            this.ParentForm.Hide();
            ExamBar.Commit(this.Question);
            this.ParentForm.Show();
        }

        public event EventHandler OnAfterCommit;
         

        /// <summary>
        /// TempPath is set back to null after deletion, so running this again does nothing.
        /// </summary>
        void UCOperation_Disposed(object sender, EventArgs e)
        {
            // Removes the extracted-materials folder created by BtnResource_Click when the control
            // is disposed.
            if (this.TempPath != null)
            {
                var d = new DirectoryInfo(this.TempPath);
                d.DeleteForce(null);
                this.TempPath = null;
            }
            base.Dispose();
        }
        QuestionType CurrentQuestionType
        {
            get { return _currentQuestionType; }
            set
            {
                // value must be non-null, because its IsOperationType is read at once. Operation
                // types show the start bar, number strip and main panel, and all other types show
                // the start-exam notice instead.
                _currentQuestionType = value;
                PanelNoOperationComment.Visible = value.IsOperationType == false;
                BtnStartExam.Visible = value.IsOperationType == false;

                panelStart.Visible = PanelQuestionNo.Visible = PanelMain.Visible = value.IsOperationType;
            }
        }
        /// <summary>
        /// Handles every program menu item. The item's Tag holds either a launcher name starting
        /// with "*" or a program path; a null Tag becomes an empty path, which matches neither
        /// launcher and goes to the else branch.
        /// </summary>
        void BtnStart_Click(object sender, EventArgs e)
        {
            var tsi = sender as ToolStripMenuItem;
            var v = tsi.Tag ?? "";
            var path = v.ToString();
            if (path.StartsWith("*"))
            {
                // Tags starting with "*" name launchers from the application folder, not installed
                // programs. Each launcher is tracked separately, and a new process starts only
                // when none is running. A missing launcher file returns without any message.
                if (path == "*IE")
                {
                    if (IE == null || IE.HasExited)
                    {
                        var launcher = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ie.exe");
                        if (!File.Exists(launcher)) return;
                        // The launcher gets two arguments: the website folder under the question
                        // path, then the question path itself.
                        var arguments = Path.Combine(Dratetra.ExamHelper.QuestionPath(StudentExamPath, _currentQuestion), "101H00202_WEBSITE") + " " + Dratetra.ExamHelper.QuestionPath(StudentExamPath, _currentQuestion);
                        IE = Process.Start(launcher, arguments);
                    }
                }
                else if (path == "*OE")
                {
                    if (OE == null || OE.HasExited)
                    {
                        var launcher = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oe.exe");
                        if (!File.Exists(launcher)) return;
                        OE = Process.Start(launcher, Dratetra.ExamHelper.QuestionPath(StudentExamPath, _currentQuestion));
                    }
                }
            }
            else
            {

                // Strips the "%1" placeholder, " -SHELL" and all quotes from the default command.
                // For example, "C:\x\a.exe" "%1" becomes C:\x\a.exe followed by a space. When no
                // default path exists, the menu tag is started instead.
                var exef = this.QuestionFileHelper.ExeDefaultPath(this.CurrentQuestionType)?.Replace("\"%1\"", "")?.Replace(" -SHELL", "")?.Replace("\"", "");
                try
                {
                    Process.Start((exef) ?? path);

                }
                catch (Exception)
                {
                    // Any launch failure shows a message naming the menu tag.
                    MessageBox.Show("未找到" + tsi.Tag.ToString() + ",请安装相关软件到默认路径。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// Adds one button per type to the strip and rebuilds the program menu from the types'
        /// execute entries. Returns the first button when selectFirst is true, otherwise null.
        /// Clearing the menu also drops the two designer-made items, so afterwards it holds only
        /// mapped entries.
        /// </summary>
        public Button BuildQuestionTypeButtons(IEnumerable<QuestionType> types, bool onlyOperation = false, bool selectFirst = true)
        {
            Button selectTypeButton = null;
            contextMenuProgram.Items.Clear();
            ExecuteMenuItemMappings.Clear();

            foreach (var type in types)
            {
                // Overwrites ExeFileName on the passed-in type object itself, not on a copy made
                // here.
                if (type.OldCode == "44" || type.OldCode == "25")
                {
                    type.ExeFileName = "VCExpress.exe";
                }

                var qs = type;
                // A type filtered out here gets no button and no menu entries, but the ExeFileName
                // overwrite above has already been applied to it.
                if (qs.IsOperationType == false && onlyOperation) continue;

                var new_button = new Button
                {
                    BackColor = Color.Transparent,
                    FlatStyle = FlatStyle.Flat,
                    Margin = new Padding(0, 0, 0, 0),
                    Text = type.Name,
                    TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText,
                    Font = new Font("宋体", 9, FontStyle.Bold),
                    ForeColor = Color.White,
                    UseVisualStyleBackColor = false,
                    Height = 48,
                    Width = 99,
                    AutoSizeMode = AutoSizeMode.GrowOnly,
                    AutoSize = true
                };
                new_button.FlatAppearance.BorderSize = 0;
                new_button.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 149, 237);
                // Only the first button built gets the selected-state icon, and only when
                // selectFirst is true.
                new_button.Image = this.QuestionFileHelper.Query(qs, selectTypeButton == null && selectFirst, false);

                new_button.Click += Button_Click;
                ButtonQuestionMap.Add(new_button, qs);
                flowPanelQuestionType.Controls.Add(new_button);

                if (selectFirst)
                    selectTypeButton = selectTypeButton ?? new_button;
                // Only collects entries into ExecuteMenuItemMappings; the menu items themselves
                // are created after the loop.
                BuildQuestionExecuteButtons(type);
            }
            // ExecuteMenuItemMappings is keyed by display name, so the first type that supplies a
            // name wins.
            foreach (var exeButton in ExecuteMenuItemMappings)
            {
                var tsi = new ToolStripMenuItem { Tag = exeButton.Value, Text = exeButton.Key };
                tsi.Click += BtnStart_Click;
                contextMenuProgram.Items.Add(tsi);
            }
            // Paging buttons appear only when more than one type is passed, counted before
            // onlyOperation filtering.
            panel4.Visible = BtnPrev.Visible = BtnNext.Visible = types.Count() > 1;
            // The toolbox button is shown only when at least one named entry was collected.
            BtnExecute.Visible = ExecuteMenuItemMappings.Count > 0;
            return selectTypeButton;
        }

        /// <summary>
        /// Removes every control in the start row, including the designer's Prev, Next, toolbox and
        /// folder buttons.
        /// </summary>
        public void ClearExecuteButtons()
        {
            flPanelStart.Controls.Clear();
        }

        /// <summary>
        /// Lists every execute entry of qs, with no name filtering, duplicate check or
        /// operation-type check; it hides paging and always shows the toolbox button.
        /// </summary>
        public void BuildQuestionTypeExecuteButtonOnlyOneQuestionType(QuestionType qs)
        {
            contextMenuProgram.Items.Clear();
            ExecuteMenuItemMappings.Clear();
            foreach (var item in QuestionTypeHeper.GetExecuteButtons(qs))
            {

                var tsi = new ToolStripMenuItem { Tag = item.Value, Text = item.Name };
                tsi.Click += BtnStart_Click;
                contextMenuProgram.Items.Add(tsi);

            }
            panel4.Visible= BtnPrev.Visible = BtnNext.Visible = false;
            BtnExecute.Visible = true;

        }

        /// <summary>
        /// Adds the named execute entries of qs to ExecuteMenuItemMappings, but only for operation
        /// types and only while BuildAllExeButton is true; it does not rebuild the menu.
        /// </summary>
        public void BuildQuestionExecuteButtons(QuestionType qs)
        {
            foreach (var item in QuestionTypeHeper.GetExecuteButtons(qs))
            {
                if (qs.IsOperationType)
                {
                    if (BuildAllExeButton == true)
                    {
                        // Entries with an empty name, or a name already present, are skipped.
                        if (string.IsNullOrEmpty(item.Name) == false && ExecuteMenuItemMappings.ContainsKey(item.Name) == false)
                        {
                            ExecuteMenuItemMappings.Add(item.Name, item.Value);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Returns false only for a null solution, and true otherwise even when no button was
        /// selected. Assigning CurrentQuestionType directly skips SwitchButton, so the first button
        /// keeps the colours it was built with.
        /// </summary>
        public bool BuildQuestionTypeButtons(PaperSolution papersolution, bool onlyOperation = false, bool selectfirst = true)
        {
            if (papersolution == null)
            {
                return false;
            }
            // Sorting by Order and keeping the first entry per QuestionType yields distinct types
            // in first-appearance order. For example, orders 1:A, 2:B, 3:A produce A, B.
            var questiontypes = papersolution.SolutionQuestiontypes
              .OrderBy(v => v.Order)//题目顺序并不保证试卷中题目顺序
              .GroupBy(v => v.QuestionType)
              .Select(k => k.FirstOrDefault()).ToList();//去重复题目类型

            var button = BuildQuestionTypeButtons(questiontypes.Select(o => o.QuestionType).ToList(), onlyOperation, selectfirst);
            PanelNoOperationComment.Visible = false;
            if (button != null)
                CurrentQuestionType = ButtonQuestionMap[button];
            return true;
        }

        /// <summary>
        /// Builds from the group keys in their enumeration order, with no null check and no
        /// reordering, unlike the paper-solution overload.
        /// </summary>
        public bool BuildQuestionTypeButtons(GroupDictionary<QuestionType, Question> questions, bool onlyOperation = false, bool selectfirst = true)
        {
            var button = BuildQuestionTypeButtons(questions.Keys.ToList(), onlyOperation, selectfirst);
            PanelNoOperationComment.Visible = false;
            if (button != null)
                CurrentQuestionType = ButtonQuestionMap[button];
            return true;
        }
        /// <summary>
        /// A type with no mapped button leaves the selection unchanged.
        /// </summary>
        public void SetQuestionType(QuestionType qt)
        {
            foreach (var item in ButtonQuestionMap)
            {
                if (item.Value == qt)
                {
                    // Runs the full click path for every button mapped to qt, just as a user click
                    // would.
                    Button_Click(item.Key, null);
                }
            }
        }

        /// <summary>
        /// Shows the buttons hidden by HideOtherQuestionTypeButton but keeps the transparent
        /// background and black text it gave them.
        /// </summary>
        public void ShowAllTypes()
        {
            foreach (Control item in flowPanelQuestionType.Controls)
            {
                item.Visible = true;
            }
        }





        /// <summary>
        /// Recomputed on every read from StudentExamPath and _currentQuestion, so it follows the
        /// question as soon as Question is assigned.
        /// </summary>
        string QuestionPath
        {
            get
            {
                return Dratetra.ExamHelper.QuestionPath(StudentExamPath, _currentQuestion);
            }
        }
        /// <summary>
        /// Opens the current question's folder in the shell, creating the folder first if it is
        /// absent.
        /// </summary>
        void BtnOpenExamFolder_Click(object sender, EventArgs e)
        {

            try
            {
                if (!Directory.Exists(QuestionPath))
                {
                    try
                    {
                        // First tries to create the folder with the security sections read from
                        // the application folder. If that throws, it falls back to a plain create.
                        Directory.CreateDirectory(QuestionPath, new System.Security.AccessControl.DirectorySecurity(AppDomain.CurrentDomain.BaseDirectory, System.Security.AccessControl.AccessControlSections.All));
                    }
                    catch
                    {
                        Directory.CreateDirectory(QuestionPath);
                    }
                }
                // A Win32Exception from opening the folder is ignored. Other exceptions still
                // propagate.
                Process.Start(QuestionPath);
            }
            catch (Win32Exception)
            {
            }
        }

        public bool IsHideOtherQuestionTypeButton { get; set; }

        /// <summary>
        /// Hides every type button except b; b itself is left untouched.
        /// </summary>
        public void HideOtherQuestionTypeButton(Button b)
        {
            // Hidden buttons are also reset to transparent with black text.
            foreach (var item in flowPanelQuestionType.Controls)
            {
                var button = item as Button;
                if (button != null && button != b)
                {
                    button.Visible = false;
                    button.BackColor = Color.Transparent;
                    button.ForeColor = Color.Black;
                }
            }
        }
        #region 事件区
        /// <summary>
        /// 题型改变
        /// </summary>
        public event Dratetra.QuestionTypeEventHandler QuestionTypeChange;
        /// <summary>
        /// Shared click path for type buttons and SetQuestionType, which passes a null e.
        /// QuestionTypeChange is raised after the panels have been switched for the new type.
        /// </summary>
        void Button_Click(object sender, EventArgs e)
        {
            var b = sender as Button;

            SwitchButton(b);

            PanelNoOperationComment.Visible = CurrentQuestionType.IsOperationType == false;
            if (QuestionTypeChange != null)
                QuestionTypeChange(sender, new Dratetra.QuestionTypeEventArgs() { QuestionType = CurrentQuestionType, Button = b });
            BtnStartExam.Visible = CurrentQuestionType.IsOperationType == false;
            if (Question != null)
            {
                // Max and Min need QuestionOfNos, so InitQuestionNos must have run with at least
                // one question before a question is shown.
                BtnNext.Enabled = button2.Enabled= (Question.QuestionNo < QuestionOfNos.Max(o => o.Key));
                BtnPrev.Enabled = button1.Enabled= (Question.QuestionNo > QuestionOfNos.Min(o => o.Key));
            }
        }

        private void BtnStartExam_Click(object sender, EventArgs e)
        {
            StartExam?.Invoke(null, null);
        }

        /// <summary>
        /// Has the same effect as SetEnterChoice(false) but without Invoke, so it must be called on
        /// the UI thread.
        /// </summary>
        public void DisableEnterExam()
        {
            BtnStartExam.Enabled = false;
            BtnStartExam.Text = "不能再次进入";
        }
        #endregion
        static string GetIEPath()
        {
            // Reads the default value of the App Paths entry and returns null when the key is
            // absent.
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE"))
            {
                if (key == null)
                {
                    return null;
                }

                return key.GetValue(null).ToString();
            }
        }

        private void 启动InternetExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A null path makes Process.Start throw InvalidOperationException, so a missing
                // registration and a failed launch end in the same message.
                Process.Start(GetIEPath());
            }
            catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException)
            {
                MessageBox.Show("无法启动IE浏览器，请确认是否已正确安装IE浏览器？", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }





        /// <summary>
        /// QuestionNo mapped to its question; it stays null until InitQuestionNos runs, and
        /// Prev/Next and Button_Click need it by then.
        /// </summary>
        private IDictionary<int, Question> QuestionOfNos { get; set; }
        private void BtnPrev_Click(object sender, EventArgs e)
        {

            // Moves by QuestionNo minus 1. A gap in the numbering stops navigation at the gap.
            // Both button pairs (BtnPrev/button1, BtnNext/button2) are kept in step.
            var no = (Question.QuestionNo - 1);
            var q = QuestionOfNos.ContainsKey(no) ? QuestionOfNos[no] : null;
            if (q == null) return;
            // The type is switched first so the panels match the question before it is rendered.
            SetQuestionType(q.QuestionType);
            ShowQuestion(q);

            // The enable checks compare the target number no, which after ShowQuestion equals the
            // number of the shown question.
            BtnNext.Enabled = button2.Enabled =(no < QuestionOfNos.Max(o => o.Key));
            BtnPrev.Enabled = button1.Enabled= (no > QuestionOfNos.Min(o => o.Key));
           
        }

        private void BtnExecute_Click(object sender, EventArgs e)
        {
            // With the designer layout, the toolbox button at (155, 1) inside flPanelStart and
            // tableLayoutPanel1, both at (0, 0), gives (155, 1 + 33) = (155, 34) relative to this
            // control.
            var b = sender as Button;
            // Adds the offsets of the button and its two nearest containers, plus the button
            // height, so the menu opens just below the button's bottom edge.
            var p = new Point(b.Location.X + b.Parent.Location.X + b.Parent.Parent.Location.X, b.Location.Y + b.Parent.Location.Y + b.Parent.Parent.Location.Y + b.Height);
            var p1 = this.PointToScreen(p);

            // The current work area is saved into lastSetting first so it can be restored after
            // the menu opens.
            NativeMethods.RECT lastSetting = new NativeMethods.RECT();
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_GETWORKAREA, 0, ref lastSetting, 0);
            NativeMethods.RECT newSetting = new NativeMethods.RECT();
            newSetting.Left = this.ParentForm.Left;
            newSetting.Bottom = this.ParentForm.Bottom;
            newSetting.Right = this.ParentForm.Right;
            newSetting.Top = this.ParentForm.Top;
            // Narrows the system work area to the parent form's bounds while the menu is shown, so
            // the menu is placed against the form's edges rather than the whole screen. The saved
            // area is put back on the next line, so the two calls must stay paired around Show.
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETWORKAREA, 0, ref newSetting, 0);
            contextMenuProgram.Show(p1);
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETWORKAREA, 0, ref lastSetting, 0);
        }

        /// <summary>
        /// Temp folder for extracted materials, created on the first BtnResource_Click and deleted
        /// in UCOperation_Disposed.
        /// </summary>
        string TempPath { get; set; }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            // Same as BtnPrev_Click but one number forward.
            var no = (Question.QuestionNo + 1);
            var q = QuestionOfNos.ContainsKey(no) ? QuestionOfNos[no] : null;
            if (q == null) return;
            SetQuestionType(q.QuestionType);
            ShowQuestion(q);
            BtnNext.Enabled = button2.Enabled = (no < QuestionOfNos.Max(o => o.Key));
            BtnPrev.Enabled = button1.Enabled = (no > QuestionOfNos.Min(o => o.Key));

        }

        /// <summary>
        /// On hover the start button takes the same colour as the type buttons' MouseOverBackColor;
        /// MouseLeave restores the designer's RoyalBlue.
        /// </summary>
        private void BtnStartExam_MouseEnter(object sender, EventArgs e)
        {
            this.BtnStartExam.BackColor = Color.FromArgb(100, 149, 237);
        }

        private void BtnStartExam_MouseLeave(object sender, EventArgs e)
        {
            this.BtnStartExam.BackColor = Color.RoyalBlue;
        }

        private void BtnResource_Click(object sender, EventArgs e)
        {
            // One temp folder with a GUID name is created per control and reused by later clicks.
            // It is deleted on dispose.
            if (this.TempPath == null)
            {
                this.TempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
            }
            // Extraction runs again on every click into the same folder, so files from earlier
            // clicks stay there alongside the new ones.
            var fileDescs = new List<FileDescription>();

            foreach (var item in QuestionNoMapping)
            {
                if (item.Value.QuestionType.IsOperationType && item.Value.SourceAttach != null)
                {
                    // With UseQuestionNoPath, each question's materials go in a subfolder named
                    // after its badge number. Otherwise they all share one folder.
                    QuestionHelper.ExtractZip(item.Value.SourceAttach
                        , Dratetra.ExamHelper.UseQuestionNoPath ? Path.Combine(TempPath, item.Key.No.ToString()) : TempPath);
                }
            }
            // Size uses integer division by 1000, so a 1999-byte file shows as " 1K" and any file
            // under 1000 bytes as " 0K".
            var fileDesc = System.IO.Directory.EnumerateFiles(this.TempPath).Select(fe => new { file = new FileInfo(fe) })
                .Select(a => new FileDescription
                {
                    FullName = a.file.FullName,
                    IsFolder = false,
                    ExtName = a.file.Extension,
                    Name = a.file.Name,
                    Size = string.Format(" {0}K", a.file.Length / 1000)
                });
            foreach (var item in fileDesc)
            {
                fileDescs.Add(item);
            }
            var folderDesc =
            System.IO.Directory.EnumerateDirectories(this.TempPath).Select(fe => new { file = new DirectoryInfo(fe) })
            .Select(a => new FileDescription
            {
                FullName = a.file.FullName,
                IsFolder = true,
                ExtName = "文件夹",
                Name = a.file.Name,
                Size = null
            });
            // Files are listed before folders.
            foreach (var item in folderDesc)
            {
                fileDescs.Add(item);
            }



            if (Dratetra.ExamHelper.UseQuestionNoPath)
            {
                var fileMapping = new Dictionary<string, List<FileDescription>>();
                // folderDesc is a lazy query, so the directory listing is read again here. Each
                // subfolder's contents are keyed by the folder name.
                foreach (var item in folderDesc)
                {
                    var mappingFds = new List<FileDescription>();
                    var mappingFileDesc = System.IO.Directory.EnumerateFiles(System.IO.Path.Combine(this.TempPath, item.Name)).Select(fe => new { file = new FileInfo(fe) })
                    .Select(a => new FileDescription
                    {
                        FullName = a.file.FullName,
                        IsFolder = false,
                        ExtName = a.file.Extension,
                        Name = a.file.Name,
                        Size = string.Format(" {0}K", a.file.Length / 1000)
                    });
                    foreach (var fd in mappingFileDesc)
                    {
                        mappingFds.Add(fd);
                    }
                    var folderDescs =
                    System.IO.Directory.EnumerateDirectories(System.IO.Path.Combine(this.TempPath, item.Name)).Select(fe => new { file = new DirectoryInfo(fe) })
                    .Select(a => new FileDescription
                    {
                        FullName = a.file.FullName,
                        IsFolder = true,
                        ExtName = "文件夹",
                        Name = a.file.Name,
                        Size = null
                    });
                    foreach (var fta in folderDescs)
                    {
                        mappingFds.Add(fta);
                    }
                    fileMapping.Add(item.Name, mappingFds);
                }
                // With per-number folders, the dialog gets both the map of each subfolder's
                // contents and the top-level list.
                RawResource w = new RawResource(fileMapping, fileDescs)
                {
                    Topmost = true
                };
                w.ShowDialog();

            }
            else
            {
                // Without per-number folders, the dialog gets only the flat list of files and
                // folders.
                RawResource w = new RawResource(fileDescs)
                {
                    Topmost = true
                };
                w.ShowDialog();
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns contextMenuProgram, which was created with it, so disposing the
            // container disposes the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the type strip (panel1) is docked at the top, panelStart below it,
        /// and PanelMain fills the rest with the title, the menu host on the right and the badge
        /// strip (panel3) at the bottom. button1 and button2 in panel3 share the Prev/Next handlers
        /// with BtnPrev and BtnNext. PaneBottom is not docked and sits at a fixed position inside
        /// PanelMain.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelNotIncludeTail = new System.Windows.Forms.Panel();
            this.PanelNoOperationComment = new System.Windows.Forms.Panel();
            this.BtnStartExam = new System.Windows.Forms.Button();
            this.lblNoOperationComment = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ucQuestionNo1 = new Wellazo.Exams.Dratetra.UserControls.UCQuestionNo();
            this.PanelMain = new System.Windows.Forms.Panel();
            this.richTitle = new System.Windows.Forms.RichTextBox();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.operationQuestionMenu1 = new Wellazo.Dratetra.Exams.UI.UserControls.OperationQuestionMenu();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.PanelQuestionNo = new System.Windows.Forms.FlowLayoutPanel();
            this.PaneBottom = new System.Windows.Forms.Panel();
            this.PanelResouce = new System.Windows.Forms.Panel();
            this.PanelFiles = new System.Windows.Forms.Panel();
            this.PanelList = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelStart = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flPanelStart = new System.Windows.Forms.FlowLayoutPanel();
            this.BtnPrev = new System.Windows.Forms.Button();
            this.BtnNext = new System.Windows.Forms.Button();
            this.BtnExecute = new System.Windows.Forms.Button();
            this.BtnFolder = new System.Windows.Forms.Button();
            this.BtnResource = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.operationPannelUserController1 = new Wellazo.Dratetra.Exams.UI.UserControls.OperationPannelUserController();
            this.flowPanelQuestionType = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuProgram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.启动OutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.启动InternetExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelNotIncludeTail.SuspendLayout();
            this.PanelNoOperationComment.SuspendLayout();
            this.PanelMain.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.PaneBottom.SuspendLayout();
            this.PanelResouce.SuspendLayout();
            this.PanelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelStart.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flPanelStart.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuProgram.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelNotIncludeTail
            // 
            this.PanelNotIncludeTail.BackColor = System.Drawing.Color.White;
            this.PanelNotIncludeTail.Controls.Add(this.PanelNoOperationComment);
            this.PanelNotIncludeTail.Controls.Add(this.ucQuestionNo1);
            this.PanelNotIncludeTail.Controls.Add(this.PanelMain);
            this.PanelNotIncludeTail.Controls.Add(this.panelStart);
            this.PanelNotIncludeTail.Controls.Add(this.panel1);
            this.PanelNotIncludeTail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelNotIncludeTail.Location = new System.Drawing.Point(0, 0);
            this.PanelNotIncludeTail.Name = "PanelNotIncludeTail";
            this.PanelNotIncludeTail.Size = new System.Drawing.Size(845, 571);
            this.PanelNotIncludeTail.TabIndex = 8;
            // 
            // PanelNoOperationComment
            // 
            this.PanelNoOperationComment.Controls.Add(this.BtnStartExam);
            this.PanelNoOperationComment.Controls.Add(this.lblNoOperationComment);
            this.PanelNoOperationComment.Controls.Add(this.label2);
            this.PanelNoOperationComment.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelNoOperationComment.Location = new System.Drawing.Point(0, 86);
            this.PanelNoOperationComment.Name = "PanelNoOperationComment";
            this.PanelNoOperationComment.Size = new System.Drawing.Size(845, 246);
            this.PanelNoOperationComment.TabIndex = 9;
            this.PanelNoOperationComment.Visible = false;
            // 
            // BtnStartExam
            // 
            this.BtnStartExam.BackColor = System.Drawing.Color.RoyalBlue;
            this.BtnStartExam.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnStartExam.ForeColor = System.Drawing.Color.White;
            this.BtnStartExam.Location = new System.Drawing.Point(218, 92);
            this.BtnStartExam.Name = "BtnStartExam";
            this.BtnStartExam.Size = new System.Drawing.Size(123, 44);
            this.BtnStartExam.TabIndex = 4;
            this.BtnStartExam.Text = "开始作答";
            this.BtnStartExam.UseVisualStyleBackColor = false;
            this.BtnStartExam.Visible = false;
            this.BtnStartExam.Click += new System.EventHandler(this.BtnStartExam_Click);
            this.BtnStartExam.MouseEnter += new System.EventHandler(this.BtnStartExam_MouseEnter);
            this.BtnStartExam.MouseLeave += new System.EventHandler(this.BtnStartExam_MouseLeave);
            // 
            // lblNoOperationComment
            // 
            this.lblNoOperationComment.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNoOperationComment.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNoOperationComment.Location = new System.Drawing.Point(0, 0);
            this.lblNoOperationComment.Margin = new System.Windows.Forms.Padding(3, 50, 3, 0);
            this.lblNoOperationComment.Name = "lblNoOperationComment";
            this.lblNoOperationComment.Padding = new System.Windows.Forms.Padding(15, 30, 0, 0);
            this.lblNoOperationComment.Size = new System.Drawing.Size(845, 89);
            this.lblNoOperationComment.TabIndex = 7;
            this.lblNoOperationComment.Text = "      请点击【开始作答】按钮，启动选择题测试程序，按照题目上的内容进行答题。\r\n\r\n";
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(20, 150, 0, 0);
            this.label2.Size = new System.Drawing.Size(845, 246);
            this.label2.TabIndex = 8;
            this.label2.Text = "      作答选择题时键盘被封锁，使用键盘无效，考生须使用鼠标答题。\r\n\r\n      选择题部分只能进入一次，退出后不能再次进入。\r\n\r\n      选择题部分不单独计时。\r\n";
            // 
            // ucQuestionNo1
            // 
            this.ucQuestionNo1.BackColor = System.Drawing.Color.Transparent;
            this.ucQuestionNo1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ucQuestionNo1.DisplayMode = DisplayMode.Fail;
            this.ucQuestionNo1.Font = new System.Drawing.Font("宋体", 9F);
            this.ucQuestionNo1.IconSize = IconSize.Small;
            this.ucQuestionNo1.IsShowLine = false;
            this.ucQuestionNo1.Location = new System.Drawing.Point(412, 275);
            this.ucQuestionNo1.Margin = new System.Windows.Forms.Padding(0);
            this.ucQuestionNo1.Name = "ucQuestionNo1";
            this.ucQuestionNo1.No = 1;
            this.ucQuestionNo1.Question = null;
            this.ucQuestionNo1.Size = new System.Drawing.Size(30, 30);
            this.ucQuestionNo1.TabIndex = 7;
            this.ucQuestionNo1.Visible = false;
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.richTitle);
            this.PanelMain.Controls.Add(this.elementHost1);
            this.PanelMain.Controls.Add(this.panel3);
            this.PanelMain.Controls.Add(this.PaneBottom);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 86);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new System.Drawing.Size(845, 485);
            this.PanelMain.TabIndex = 5;
            // 
            // richTitle
            // 
            this.richTitle.BackColor = System.Drawing.Color.White;
            this.richTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTitle.DetectUrls = false;
            this.richTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTitle.Location = new System.Drawing.Point(0, 0);
            this.richTitle.Name = "richTitle";
            this.richTitle.ReadOnly = true;
            this.richTitle.Size = new System.Drawing.Size(734, 435);
            this.richTitle.TabIndex = 11;
            this.richTitle.Text = "";
            // 
            // elementHost1
            // 
            this.elementHost1.AutoSize = true;
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Right;
            this.elementHost1.Location = new System.Drawing.Point(734, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(111, 435);
            this.elementHost1.TabIndex = 10;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.operationQuestionMenu1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.PanelQuestionNo);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 435);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(845, 50);
            this.panel3.TabIndex = 7;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.button1);
            this.panel4.Controls.Add(this.button2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(675, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(170, 50);
            this.panel4.TabIndex = 7;
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.Image = UCOperationResource._2;
            this.button1.Location = new System.Drawing.Point(12, 8);
            this.button1.Margin = new System.Windows.Forms.Padding(1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 33);
            this.button1.TabIndex = 9;
            this.button1.Text = "上一题";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.BtnPrev_Click);
            // 
            // button2
            // 
            this.button2.AutoSize = true;
            this.button2.Image = UCOperationResource._4;
            this.button2.Location = new System.Drawing.Point(89, 8);
            this.button2.Margin = new System.Windows.Forms.Padding(1);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 33);
            this.button2.TabIndex = 10;
            this.button2.Text = "下一题";
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // PanelQuestionNo
            // 
            this.PanelQuestionNo.BackColor = System.Drawing.Color.LightGray;
            this.PanelQuestionNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelQuestionNo.Location = new System.Drawing.Point(0, 0);
            this.PanelQuestionNo.Name = "PanelQuestionNo";
            this.PanelQuestionNo.Size = new System.Drawing.Size(845, 50);
            this.PanelQuestionNo.TabIndex = 6;
            // 
            // PaneBottom
            // 
            this.PaneBottom.Controls.Add(this.PanelResouce);
            this.PaneBottom.Controls.Add(this.panel7);
            this.PaneBottom.Location = new System.Drawing.Point(118, 265);
            this.PaneBottom.Name = "PaneBottom";
            this.PaneBottom.Size = new System.Drawing.Size(602, 49);
            this.PaneBottom.TabIndex = 6;
            // 
            // PanelResouce
            // 
            this.PanelResouce.AutoSize = true;
            this.PanelResouce.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelResouce.Controls.Add(this.PanelFiles);
            this.PanelResouce.Controls.Add(this.PanelList);
            this.PanelResouce.Location = new System.Drawing.Point(10, 0);
            this.PanelResouce.Name = "PanelResouce";
            this.PanelResouce.Size = new System.Drawing.Size(475, 46);
            this.PanelResouce.TabIndex = 1;
            this.PanelResouce.Visible = false;
            // 
            // PanelFiles
            // 
            this.PanelFiles.AutoSize = true;
            this.PanelFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelFiles.Location = new System.Drawing.Point(0, 32);
            this.PanelFiles.Name = "PanelFiles";
            this.PanelFiles.Size = new System.Drawing.Size(473, 12);
            this.PanelFiles.TabIndex = 0;
            // 
            // PanelList
            // 
            this.PanelList.BackColor = System.Drawing.Color.FromArgb(136, 198, 245);
            this.PanelList.Controls.Add(this.label1);
            this.PanelList.Controls.Add(this.pictureBox1);
            this.PanelList.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelList.Location = new System.Drawing.Point(0, 0);
            this.PanelList.Name = "PanelList";
            this.PanelList.Size = new System.Drawing.Size(473, 32);
            this.PanelList.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(22, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 32);
            this.label1.TabIndex = 1;
            this.label1.Text = "素材列表";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(10, 49);
            this.panel7.TabIndex = 0;
            // 
            // panelStart
            // 
            this.panelStart.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.panelStart.Controls.Add(this.tableLayoutPanel1);
            this.panelStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStart.Location = new System.Drawing.Point(0, 48);
            this.panelStart.Name = "panelStart";
            this.panelStart.Size = new System.Drawing.Size(845, 38);
            this.panelStart.TabIndex = 4;
            this.panelStart.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 78.10651F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.89349F));
            this.tableLayoutPanel1.Controls.Add(this.flPanelStart, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.BtnResource, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(845, 38);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // flPanelStart
            // 
            this.flPanelStart.Controls.Add(this.BtnPrev);
            this.flPanelStart.Controls.Add(this.BtnNext);
            this.flPanelStart.Controls.Add(this.BtnExecute);
            this.flPanelStart.Controls.Add(this.BtnFolder);
            this.flPanelStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flPanelStart.Location = new System.Drawing.Point(0, 0);
            this.flPanelStart.Margin = new System.Windows.Forms.Padding(0);
            this.flPanelStart.Name = "flPanelStart";
            this.flPanelStart.Size = new System.Drawing.Size(660, 38);
            this.flPanelStart.TabIndex = 1;
            // 
            // BtnPrev
            // 
            this.BtnPrev.AutoSize = true;
            this.BtnPrev.Image = UCOperationResource._2;
            this.BtnPrev.Location = new System.Drawing.Point(1, 1);
            this.BtnPrev.Margin = new System.Windows.Forms.Padding(1);
            this.BtnPrev.Name = "BtnPrev";
            this.BtnPrev.Size = new System.Drawing.Size(75, 33);
            this.BtnPrev.TabIndex = 0;
            this.BtnPrev.Text = "上一题";
            this.BtnPrev.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnPrev.UseVisualStyleBackColor = true;
            this.BtnPrev.Click += new System.EventHandler(this.BtnPrev_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.AutoSize = true;
            this.BtnNext.Image = UCOperationResource._4;
            this.BtnNext.Location = new System.Drawing.Point(78, 1);
            this.BtnNext.Margin = new System.Windows.Forms.Padding(1);
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(75, 33);
            this.BtnNext.TabIndex = 6;
            this.BtnNext.Text = "下一题";
            this.BtnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.BtnNext.UseVisualStyleBackColor = true;
            this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // BtnExecute
            // 
            this.BtnExecute.AutoSize = true;
            this.BtnExecute.Image = UCOperationResource.工具箱;
            this.BtnExecute.Location = new System.Drawing.Point(155, 1);
            this.BtnExecute.Margin = new System.Windows.Forms.Padding(1);
            this.BtnExecute.Name = "BtnExecute";
            this.BtnExecute.Size = new System.Drawing.Size(75, 33);
            this.BtnExecute.TabIndex = 7;
            this.BtnExecute.Text = "工具箱";
            this.BtnExecute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnExecute.UseVisualStyleBackColor = true;
            this.BtnExecute.Click += new System.EventHandler(this.BtnExecute_Click);
            // 
            // BtnFolder
            // 
            this.BtnFolder.AutoSize = true;
            this.BtnFolder.Image = UCOperationResource.考生文件夹;
            this.BtnFolder.Location = new System.Drawing.Point(232, 1);
            this.BtnFolder.Margin = new System.Windows.Forms.Padding(1);
            this.BtnFolder.Name = "BtnFolder";
            this.BtnFolder.Size = new System.Drawing.Size(89, 33);
            this.BtnFolder.TabIndex = 8;
            this.BtnFolder.Text = "考生文件夹";
            this.BtnFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnFolder.UseVisualStyleBackColor = true;
            this.BtnFolder.Click += new System.EventHandler(this.BtnOpenExamFolder_Click);
            // 
            // BtnResource
            // 
            this.BtnResource.AutoSize = true;
            this.BtnResource.Dock = System.Windows.Forms.DockStyle.Right;
            this.BtnResource.Image = UCOperationResource.原始素材;
            this.BtnResource.Location = new System.Drawing.Point(746, 1);
            this.BtnResource.Margin = new System.Windows.Forms.Padding(1);
            this.BtnResource.Name = "BtnResource";
            this.BtnResource.Size = new System.Drawing.Size(98, 36);
            this.BtnResource.TabIndex = 11;
            this.BtnResource.Text = "查看原始素材";
            this.BtnResource.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnResource.UseVisualStyleBackColor = true;
            this.BtnResource.Click += new System.EventHandler(this.BtnResource_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(11, 145, 234);
            this.panel1.Controls.Add(this.elementHost2);
            this.panel1.Controls.Add(this.flowPanelQuestionType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(845, 48);
            this.panel1.TabIndex = 3;
            // 
            // elementHost2
            // 
            this.elementHost2.Dock = System.Windows.Forms.DockStyle.Right;
            this.elementHost2.Location = new System.Drawing.Point(718, 0);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(127, 48);
            this.elementHost2.TabIndex = 1;
            this.elementHost2.Text = "elementHost2";
            this.elementHost2.Child = this.operationPannelUserController1;
            // 
            // flowPanelQuestionType
            // 
            this.flowPanelQuestionType.BackColor = System.Drawing.Color.FromArgb(11, 145, 234);
            this.flowPanelQuestionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanelQuestionType.Location = new System.Drawing.Point(0, 0);
            this.flowPanelQuestionType.Name = "flowPanelQuestionType";
            this.flowPanelQuestionType.Size = new System.Drawing.Size(845, 48);
            // 
            // contextMenuProgram
            // 
            this.contextMenuProgram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.启动OutlookToolStripMenuItem,
            this.启动InternetExplorerToolStripMenuItem});
            this.contextMenuProgram.Name = "contextMenuStrip1";
            this.contextMenuProgram.Size = new System.Drawing.Size(240, 48);
            // 
            // 启动OutlookToolStripMenuItem
            // 
            this.启动OutlookToolStripMenuItem.Name = "启动OutlookToolStripMenuItem";
            this.启动OutlookToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.启动OutlookToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.启动OutlookToolStripMenuItem.Text = "启动Outlook";
            // 
            // 启动InternetExplorerToolStripMenuItem
            // 
            this.启动InternetExplorerToolStripMenuItem.Name = "启动InternetExplorerToolStripMenuItem";
            this.启动InternetExplorerToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I;
            this.启动InternetExplorerToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.启动InternetExplorerToolStripMenuItem.Text = "启动Internet Explorer";
            this.启动InternetExplorerToolStripMenuItem.Click += new System.EventHandler(this.启动InternetExplorerToolStripMenuItem_Click);
            // 
            // UCOperation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelNotIncludeTail);
            this.Name = "UCOperation";
            this.Size = new System.Drawing.Size(845, 571);
            this.PanelNotIncludeTail.ResumeLayout(false);
            this.PanelNoOperationComment.ResumeLayout(false);
            this.PanelMain.ResumeLayout(false);
            this.PanelMain.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.PaneBottom.ResumeLayout(false);
            this.PaneBottom.PerformLayout();
            this.PanelResouce.ResumeLayout(false);
            this.PanelResouce.PerformLayout();
            this.PanelList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelStart.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flPanelStart.ResumeLayout(false);
            this.flPanelStart.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.contextMenuProgram.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel PanelNotIncludeTail;
        private System.Windows.Forms.Panel panelStart;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowPanelQuestionType;
        private System.Windows.Forms.Panel PanelMain;
        private System.Windows.Forms.Button BtnStartExam;
        /// <summary>
        /// Hidden designer badge whose number ShowQuestion keeps in step with the shown question.
        /// </summary>
        private Wellazo.Exams.Dratetra.UserControls.UCQuestionNo ucQuestionNo1;
        /// <summary>
        /// Program menu that BuildQuestionTypeButtons rebuilds and BtnExecute_Click opens below the
        /// toolbox button.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuProgram;
        private System.Windows.Forms.ToolStripMenuItem 启动OutlookToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 启动InternetExplorerToolStripMenuItem;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Second Prev/Next pair in the badge strip; every enable check updates it together with
        /// BtnPrev and BtnNext.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.FlowLayoutPanel PanelQuestionNo;
        private System.Windows.Forms.Panel PanelNoOperationComment;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblNoOperationComment;
        private System.Windows.Forms.Panel PaneBottom;
        private System.Windows.Forms.Panel PanelResouce;
        private System.Windows.Forms.Panel PanelFiles;
        private System.Windows.Forms.Panel PanelList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flPanelStart;
        private System.Windows.Forms.Button BtnPrev;
        private System.Windows.Forms.Button BtnNext;
        private System.Windows.Forms.Button BtnExecute;
        private System.Windows.Forms.Button BtnFolder;
        private System.Windows.Forms.Button BtnResource;
        private System.Windows.Forms.RichTextBox richTitle;
        /// <summary>
        /// Hosts operationQuestionMenu1; ShowOperationMenu and SwitchButton control its visibility.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private Wellazo.Dratetra.Exams.UI.UserControls.OperationQuestionMenu operationQuestionMenu1;
        /// <summary>
        /// Hosts the panel controller; OnResize subtracts its width before sharing the strip among
        /// the type buttons, and ShowCustomControl toggles it.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost2;
        private Wellazo.Dratetra.Exams.UI.UserControls.OperationPannelUserController operationPannelUserController1;
    }


}
