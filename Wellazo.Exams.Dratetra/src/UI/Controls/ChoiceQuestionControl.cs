/*
 * Shows one single-choice question as a read-only rich-text stem followed by a radio button and a
 * rich-text line for each option, and keeps the Question's StudentAnswer, IsDone and IsMarked in
 * step with the user. Each option's button is tagged with a one-bit mask. The mask's decimal text
 * is what is stored as the answer and compared with Answer in IsCorrect.
 */
using System;
using System.Linq;
using Wellazo.Exams.DataAccess;
using Wellazo.Windows.Forms;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra.UI.Controls
{
    public partial class ChoiceQuestionControl : UserControl, IQuestionDisplayController
    {
        public ChoiceQuestionControl()
        {
            this.InitializeComponent();
            this.richTextTitle.ContentsResized += this.RichTextBox_ContentsResized;
            this.RadionButtonGroup.Changed += RadionButtonGroup_Changed;
            this.lblQuestNo.ClickHandler += lblQuestNo_Click;
        }

        public event EventHandler OnAnswerChnanged;
        public event EventHandler QuestionMarked;
        public Question Question { get; private set; }
        /// <summary>
        /// The initializer runs before the parameterless constructor body, so its Changed event can
        /// already be subscribed there.
        /// </summary>
        public RadioButtonGroup RadionButtonGroup { get; private set; } = new RadioButtonGroup();

        public ChoiceQuestionControl(Question question, int index) : this()
        {
            Question = question;
            this.richTextTitle.Rtf = question.Title;
            this.richTextTitle.SelectionChanged += this.Rich_SelectionChanged;
            // index is zero-based, so the badge shows index + 1.
            this.lblQuestNo.No = index + 1;
            this.lblQuestNo.IsShowLine = question.IsMarked;
            // Without SourceAttach only the stem is shown, and no options or saved answer are
            // loaded.
            if (question.SourceAttach != null)
            {
                var opt = ChoiceItem.ParseFrom(question.SourceAttach);
                for (int i = 0; i < opt.Items.Count; i++)
                {
                    var panelOption = new Panel() { Dock = DockStyle.Top, AutoSize = true };
                    this.MainPanel.Controls.Add(panelOption);
                    // Child index 0 docks last, so each new Top-docked option panel lands below
                    // the title and below earlier options, keeping option order.
                    this.MainPanel.Controls.SetChildIndex(panelOption, 0);
                    // Tag is the option's bit: option 0 gets 1 and option 2 gets 4, and its
                    // ToString text becomes the stored answer.
                    var rgButton = new RadioButton()
                    {
                        Location = new System.Drawing.Point(14, 0),
                        Margin = new Padding(3),
                        Name = question.QuestionNo.ToString(),
                        Tag = 0x01 << i,
                        Anchor = AnchorStyles.Top | AnchorStyles.Right,
                        Size = new System.Drawing.Size(34, 24),
                    };
                    RadionButtonGroup.Add(rgButton);
                    var panelRadio = new Panel() { Dock = DockStyle.Left, Size = new System.Drawing.Size(35, 27) };
                    panelRadio.Controls.Add(rgButton);
                    panelOption.Controls.Add(panelRadio);
                    panelOption.Controls.SetChildIndex(panelRadio, 0);
                    var rich = new RichTextBox()
                    {
                        Dock = DockStyle.Top,
                        DetectUrls = false,
                        Anchor = AnchorStyles.Top | AnchorStyles.Left,
                        ReadOnly = true,
                        Rtf = opt.Items[i].Content,
                        BackColor = System.Drawing.Color.White,
                        BorderStyle = BorderStyle.None,
                        Size = new System.Drawing.Size(0, 27),
                    };
                    rich.ContentsResized += this.RichTextBox_ContentsResized;
                    rich.AppendText("\t");
                    panelOption.Controls.Add(rich);
                    rich.AutoSize = true;
                    panelOption.AutoSize = true;
                    // Moving rich to index 0 after panelRadio makes the Left-docked radio panel
                    // dock first, so the text takes the rest of the row.
                    panelOption.Controls.SetChildIndex(rich, 0);
                    rich.SelectionChanged += this.Rich_SelectionChanged;
                }
                var ans = 0;
                // Only a numeric, nonzero saved answer is restored; empty, non-numeric or "0"
                // leaves every button unchecked.
                if (int.TryParse(question.StudentAnswer, out ans) && ans != 0)
                    this.RadionButtonGroup[ByteHelper.FindFirstOne(ans)].Checked = true;
            }
        }

        //判断连续的选择题，避免题目出来的时候，富文本框中的文字选中度会跳动
        private void Rich_SelectionChanged(object sender, System.EventArgs e)
        {
            var rich = sender as RichTextBox;
            // The check ends the cycle: Select(0, 0) raises SelectionChanged again, which then
            // finds an empty selection and does nothing.
            if (rich.SelectionStart != 0 || rich.SelectionLength != 0) rich.Select(0, 0);
        }

        /// <summary>
        /// Toggles the mark on both the badge and Question.IsMarked, then passes the badge's sender
        /// on to QuestionMarked listeners.
        /// </summary>
        void lblQuestNo_Click(object sender, System.EventArgs e)
        {
            var value = this.lblQuestNo.IsShowLine;
            this.lblQuestNo.IsShowLine = Question.IsMarked = !value;
            this.QuestionMarked?.Invoke(sender, e);
        }

        //选项，大题目题干，高度重置
        private void RichTextBox_ContentsResized(object sender, System.Windows.Forms.ContentsResizedEventArgs e)
        {
            (sender as RichTextBox).Height = e.NewRectangle.Height + 10;
        }

        void RadionButtonGroup_Changed(object sender, ChangedEventArgs<RadioButton> e)
        {
            // Stores the chosen bit, e.g. "4" for the third option, and marks the question done
            // before notifying listeners.
            this.Question.StudentAnswer = e.Value.Tag.ToString();
            this.Question.IsDone = true;
            this.OnAnswerChnanged?.Invoke(this, new EventArgs());
        }

        public bool UseGradeButton { get => false; }

        /// <summary>
        /// Rereads the checked button and stores null when none is checked; unlike the Changed
        /// handler, it neither sets IsDone nor raises OnAnswerChnanged.
        /// </summary>
        public void UpdateAnswer() 
        {
            Question.StudentAnswer = RadionButtonGroup.Checked?.Tag?.ToString();
        }

        public bool IsCorrect 
        { 
            get
            {
                int ans;
                // Compares as integers, so Answer must parse as an int and "04" equals "4"; a
                // missing or non-numeric StudentAnswer yields false.
                return int.TryParse(Question.StudentAnswer, out ans) && ans == int.Parse(Question.Answer);
            }
        }
    }
}
