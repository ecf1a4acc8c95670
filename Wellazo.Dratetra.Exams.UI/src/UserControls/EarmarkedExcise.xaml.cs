/*
 * Lists the practice sets of each operation-type question type and starts a WinForms exam for a
 * chosen set. Initliaze builds one type button per operation type found in the first solution and
 * checks the first. That button's Checked handler, B_Checked, queries the type's questions, groups
 * them by DefaultSetNo and binds one EarmarkedExciseVO row per set to the grid. Starting a row
 * numbers and scores its questions, hands them to the exam form and reloads the grid; clearing
 * resets the stored counters for the current type. ExamDbContext must be set before Initliaze, and
 * the host supplies either MainForm or MainWindow.
 */
using Wellazo.Collections;
using Wellazo.Data.Entity.Core;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Wpf;
using Wellazo.Wpf.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MessageBox = System.Windows.MessageBox;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// EarmarkedExcise.xaml 的交互逻辑
    /// </summary>
    public partial class EarmarkedExcise : UserControl, IInitliazableControl
    {
        /// <summary>
        /// Backing store for IsActivation; while it is false, every row built by B_Checked is
        /// flagged as needing activation.
        /// </summary>
        public static DependencyProperty IsActivationPorperty { get; } =
            DependencyProperty.Register("IsActivation", typeof(bool), typeof(EarmarkedExcise), new PropertyMetadata(default(bool)));

        /// <summary>
        /// Backing store for UseKeyword, which decides whether rows may show a question's Keyword
        /// and which header the key column gets.
        /// </summary>
        public static DependencyProperty UseKeywordPorperty { get; } =
            DependencyProperty.Register("UseKeyword", typeof(bool), typeof(EarmarkedExcise), new PropertyMetadata(default(bool)));

        public EarmarkedExcise()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WinForms host; when set, it is hidden while an exam runs and shown again when the exam
        /// form closes.
        /// </summary>
        public System.Windows.Forms.Form MainForm { get; set; }
        /// <summary>
        /// Operation types in button order. Left null so that Initliaze loads them; if it is
        /// preset, no buttons are built.
        /// </summary>
        public QuestionType[] QuestionTypes { get; set; }
        private bool InitliazeQuestionTypeButtons { get; set; }
        public ExamDbContext ExamDbContext { get; set; }
        /// <summary>
        /// Button whose type the grid shows; it is passed back to B_Checked to reload the grid
        /// after an exam or a clear.
        /// </summary>
        private QuestionTypeButton CurrentTypeButton { get; set; }
        /// <summary>
        /// Builds the buttons only while QuestionTypes is null and remembers the first one as
        /// current. Checking it raises Checked and so loads the grid through B_Checked. A button
        /// that is already checked raises no Checked, so later calls don't reload the grid.
        /// </summary>
        public void Initliaze()
        {
            if (QuestionTypes == null)
            {
                // The sort key puts Order first and type No second: Order 1 with No 3 gives 10003,
                // and Order 2 with No 1 gives 20001. Distinct then keeps each type at its first
                // position, and only operation types remain.
                QuestionTypes = ExamDbContext.Solutions.FirstOrDefault().SolutionQuestiontypes
                    .OrderBy(o => o.Order * 10000 + o.QuestionType.No).Select(o => o.QuestionType).Distinct().Where(o => o.IsOperationType).ToArray();
                foreach (QuestionType k in QuestionTypes)
                {
                    var b = BuildButton(k);
                    if (CurrentTypeButton == null)
                    {
                        CurrentTypeButton = b as QuestionTypeButton;
                    }
                    b.Style = wpBtnOptions.Resources["qtb"] as Style;
                    wpBtnOptions.Children.Add(b);
                }
            }
            CurrentTypeButton.IsChecked = true;
        }

        /// <summary>
        /// Creates a 120 by 30 button with the type's image and name, wired to B_Checked so that
        /// checking it loads that type's sets.
        /// </summary>
        public RadioButton BuildButton(QuestionType t)
        {
            QuestionTypeButton b = new QuestionTypeButton
            {
                ShowImage = true,
                ImageSource = QuestionTypeGetter.ImageUri(t),
                QuestionType = t,
                Text = t.Name,
                Height = 30,
                Width = 120,
            };
            b.Checked += B_Checked;
            return b;
        }

        /// <summary>
        /// Gets plain text from RTF by loading it into a throwaway RichTextBox and reading the
        /// whole document range.
        /// </summary>
        private string RichToText(string rtf)
        {
            RichTextBox rb = new RichTextBox();
            RichTextBoxHelper.AppendRichText(rb, rtf);
            return new TextRange(rb.Document.ContentStart, rb.Document.ContentEnd).Text;
        }

        public bool IsActivation
        {
            get => (bool)GetValue(IsActivationPorperty);
            set => SetValue(IsActivationPorperty, value);
        }

        public bool UseKeyword
        {
            get => (bool)GetValue(UseKeywordPorperty);
            set => SetValue(UseKeywordPorperty, value);
        }

        public static DependencyProperty UseChoiceNoticePorperty { get; } =
            DependencyProperty.Register("UseChoiceNotice", typeof(bool), typeof(EarmarkedExcise), new PropertyMetadata(default(bool)));

        /// <summary>
        /// The encryptConfig useChoiceNotice setting, handed over by Main like ChapterExcise's
        /// UseNotice.
        /// </summary>
        public bool UseChoiceNotice
        {
            get => (bool)GetValue(UseChoiceNoticePorperty);
            set => SetValue(UseChoiceNoticePorperty, value);
        }

        /// <summary>
        /// Rebuilds the grid for the sender's type, which also becomes current. The event args are
        /// not read, so callers refresh by passing CurrentTypeButton and null.
        /// </summary>
        private void B_Checked(object sender, RoutedEventArgs e)
        {
            Guid tid = (sender as QuestionTypeButton).QuestionType.Id;
            CurrentTypeButton = sender as QuestionTypeButton;
            int order = 0;
            // One group per DefaultSetNo, in ascending set number, so each set becomes one row.
            var q = ExamDbContext.Questions.Where(o => o.QuestionType.Id == tid).GroupBy(o => o.DefaultSetNo).OrderBy(o => o.Key).ToList();
            // The type's total is the sum of all its solution entries' scores, truncated to int
            // for each row's TotalScore.
            float score =
                ExamDbContext.Solutions.FirstOrDefault().SolutionQuestiontypes.Where(o => o.QuestionType.Id == tid).Sum(o => o.Score);

            List<EarmarkedExciseVO> vo = q.Select(x =>
            {
                EarmarkedExciseVO d = new EarmarkedExciseVO { No = x.Key, SetNo = x.Key };
                d.Times = x.Max(y => y.ExtractionTimes);
                // A question's Keyword is shown only when UseKeyword is on, the set holds exactly
                // one question and the keyword is not empty. Otherwise the row gets the type name
                // plus a counter that grows only in this fallback, so sets 1, 2 and 3 with a
                // keyword on set 2 become Name1, the keyword and Name2.
                d.Keywords = this.UseKeyword && x.Count() == 1 && !string.IsNullOrEmpty(x.First().Keyword) ? x.First().Keyword : $"{(sender as QuestionTypeButton).QuestionType.Name}{++order}";
                d.TotalScore = (int)score;
                d.Score = (int)x.Sum(o => o.GradeScore);
                // Flag bit 0x01 marks a new set and bit 0x02 a trial set; one flagged question in
                // the group is enough.
                d.IsNew = x.Any(o => ((int)o.Flag & 0x01) == 0x01);
                d.IsTryUse = x.Any(o => ((int)o.Flag & 0x02) == 0x02);
                d.IsNeedActivation = !IsActivation;
                // SourceNo order is the position order that BtnStart_Click uses for numbering and
                // scoring.
                d.Question = x.OrderBy(o => o.SourceNo).ToList();
                return d;
            }
            ).ToList();
            if (!UseKeyword)
            {
                // Without keywords every row holds a generated name, so the key column gets a name
                // header.
                keyColumn.Header = "名称";
            }
            dgGrid.DataContext = vo;
        }

        public Window MainWindow { get; set; }
        /// <summary>
        /// Prepares the clicked row's questions and opens them as a single-type exam form, then
        /// reloads the grid.
        /// </summary>
        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            // The row whose button was clicked is the set that starts.
            EarmarkedExciseVO vo = (sender as FrameworkElement)?.DataContext as EarmarkedExciseVO;

            List<Question> questions = vo.Question;

            //获取分值
            List<float> score = ExamDbContext.Solutions.FirstOrDefault().SolutionQuestiontypes.Where(o => o.QuestionType.Id == questions.First().QuestionType.Id).
                OrderBy(o => o.Order).Select(o => o.Score).ToList();
            // 设置题序和分值
            for (int k = 0; k < questions.Count; k++)
            {

                // An existing QuestionNo is kept; only 0 is replaced, by the 1-based position.
                if (questions[k].QuestionNo == 0)
                {
                    questions[k].QuestionNo = k + 1;
                }
                // Positions map to the type's solution scores ordered by Order. Scores [5, 5, 10]
                // with four unscored questions give 5, 5, 10 and 0; a score already set (a
                // second start of the set) is kept.
                questions[k].Score = (questions[k].Score == decimal.Zero && k < score.Count) ? (decimal)score[k] : questions[k].Score;
            }
            // The exam form takes questions grouped by type; here a single group holds the whole
            // set.
            GroupDictionary<QuestionType, Question> q_dict = new GroupDictionary<QuestionType, Question>();
            q_dict.Add(questions.First().QuestionType, questions);
            var form = WinFormStartHelper.WinFormStarter.StartSpeicalExamFormWithQuestionType(q_dict, vo.SetNo);
            if (form != null)
            {
                // With a WinForms host, the host stays hidden until the exam form closes, and
                // C_FormClosed then reloads the grid.
                if (this.MainForm != null)
                {
                    this.MainForm?.Hide();
                    form.Show();
                    form.FormClosed += C_FormClosed;
                    return;
                }
                // Without one, the WPF window shows the form and the grid is reloaded at once
                // rather than on close.
                this.MainWindow?.ShowNext(form);
                B_Checked(CurrentTypeButton, null);
                return;
            }

            // No form was created, so the WinForms host is closed with Abort as its result.
            this.MainForm.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.MainForm.Close();
        }

        private void C_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.MainForm?.Show();
            B_Checked(CurrentTypeButton, null);
        }

        /// <summary>
        /// Resets error count, extraction count and grade score for every question of the current
        /// type and saves. It then reloads the grid, so Times and Score read 0, and shows a
        /// confirmation.
        /// </summary>
        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            Guid qit = CurrentTypeButton.QuestionType.Id;
            var q = ExamDbContext.Questions.Where(o => o.QuestionType.Id == qit);
            foreach (Question k in q)
            {
                k.ErrorTimes = 0;
                k.ExtractionTimes = 0;
                k.GradeScore = decimal.Zero;
            }
            ExamDbContext.SaveChanges();
            B_Checked(CurrentTypeButton, e);
            MessageBox.Show("清除数据功成功");
        }
    }
}
