/*
 * Runs a practice session over a list of questions and keeps the answer sheet, the question view
 * and the database in step. StartExcise stores the list, seeds the answer sheet's counters and
 * shows the first question. Every move (previous, next, the answer sheet's question buttons,
 * clearing, auto-advance) goes through ShowQuestion, which rebuilds the title, the option radio
 * buttons and the analysis. Rb_Checked records a choice, updates the knowledge point's counters
 * and the sheet status, and saves. ExamDbConext and StartExcise must be set before any navigation,
 * because every one of these paths reads Questions and saves through the context.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// 章节练习
    /// </summary>
    public partial class ChapterExciseMain : UserControl
    {
        #region 属性

        /// <summary>
        /// Registered under the same names as the CLR wrappers below, so XAML bindings can observe
        /// IsShowAnswer, CurrentQuestion and IsReciteMode; the defaults are false, null and false.
        /// </summary>
        public static DependencyProperty IsShowAnswerPorperty { get; } = DependencyProperty.Register("IsShowAnswer", typeof(bool), typeof(ChapterExciseMain), new PropertyMetadata(false));
        public static DependencyProperty CurrentQuestionPorperty { get; } = DependencyProperty.Register("CurrentQuestion", typeof(Question), typeof(ChapterExciseMain), new PropertyMetadata(null));
        public static DependencyProperty IsReciteModePorperty { get; set; } = DependencyProperty.Register("IsReciteMode", typeof(bool), typeof(ChapterExciseMain), new PropertyMetadata(false));

        /// <summary>
        /// 知识点信息
        /// </summary>
        public Knowledge Knowledge { get; set; }

        /// <summary>
        /// 数据库链接
        /// </summary>
        public ExamDbContext ExamDbConext { get; set; }
        #endregion

        public ChapterExciseMain()
        {
            InitializeComponent();
            // Start in practice mode, where the user's own earlier choice is shown rather than the
            // correct one.
            this.IsReciteMode = false;

            // The answer sheet drives navigation too: a question button and clearing both end in
            // ShowQuestion.
            this.ucAnswerSheet.QuestionButtonClick += UcAnswerSheet_QuestionButtonClick;
            this.ucAnswerSheet.ClearAnswer += UcAnswerSheet_ClearAnswer;
        }

        /// <summary>
        /// 是否练习模式
        /// </summary>
        public bool IsPCMode
        {
            // No stored value: the mode is read back from the visibility of the collect/note
            // panel, so the XAML's initial visibility is the initial mode.
            get => this.wpCollectNote.Visibility == Visibility.Visible;
            set => this.wpCollectNote.Visibility = value ? Visibility.Visible : Visibility.Collapsed;

        }

        /// <summary>
        /// 清除全部做题记录
        /// </summary>
        private void UcAnswerSheet_ClearAnswer(object sender, EventArgs e)
        {
            // After clearing, return to the first question of the list set by StartExcise.
            this.ShowQuestion(Questions.FirstOrDefault());
        }

        /// <summary>
        /// 快捷方式直接响应题目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcAnswerSheet_QuestionButtonClick(object sender, EventArgs<Question> e)
        {
            this.ShowQuestion(e.Argument);
        }

        /// <summary>
        /// 展示答案
        /// </summary>
        public bool IsShowAnswer
        {
            get { return (bool)GetValue(IsShowAnswerPorperty); }
            set { this.SetValue(IsShowAnswerPorperty, value); }
        }

        /// <summary>
        /// 当前题目
        /// </summary>
        public Question CurrentQuestion
        {
            get { return (Question)GetValue(CurrentQuestionPorperty); }
            set { this.SetValue(CurrentQuestionPorperty, value); }
        }

        /// <summary>
        /// 是否是背题模式
        /// </summary>
        public bool IsReciteMode
        {
            get { return (bool)GetValue(IsReciteModePorperty); }
            set { this.SetValue(IsReciteModePorperty, value); }
        }

        /// <summary>
        /// 切换模式
        /// </summary>
        private void SwitchMode_Click(object sender, RoutedEventArgs e)
        {
            this.IsReciteMode = !this.IsReciteMode;
        }

        /// <summary>
        /// 返回事件
        /// </summary>
        public event EventHandler OnBack;

        /// <summary>
        /// 返回
        /// </summary>
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            OnBack?.Invoke(sender, e);
        }

        /// <summary>
        /// 本次练习所有题目
        /// </summary>
        private List<Question> Questions { get; set; }

        /// <summary>
        /// 展示题目
        /// </summary>
        private void ShowQuestion(Question q)
        {
            // Building options sets IsChecked on new radio buttons, which fires Rb_Checked; with
            // this flag false that handler records the choice but does not auto-advance.
            this.Excising = false;

            // A question left without any answer is marked not done on the sheet before moving
            // away.
            if (this.CurrentQuestion != null)
            {
                if (string.IsNullOrEmpty(this.CurrentQuestion.StudentAnswer))
                {
                    this.ucAnswerSheet.SetQuestionStatus(this.CurrentQuestion, QuestionStatus.NoDo);
                }
            }

            this.IsShowAnswer = false;
            // The control and the answer sheet both track the same current question.
            this.ucAnswerSheet.Current = this.CurrentQuestion = q;

            this.rtfTitile.Document.Blocks.Clear();
            // QuestionNo is 1-based and equals position + 1 in Questions, so with 10 questions,
            // question 1 disables Prev and question 10 disables Next.
            this.BtnPrev.IsEnabled = q.QuestionNo > 1;
            this.BtnNext.IsEnabled = q.QuestionNo < this.Questions.Count;

            this.rtfTitile.AppendText($"{q.QuestionNo}、");
            Wellazo.Wpf.Controls.RichTextBoxHelper.AppendRichText(this.rtfTitile, this.CurrentQuestion.Title);
            var item = ChoiceItem.ParseFrom(q.SourceAttach);
            int studentAnswer;
            // StudentAnswer holds the chosen option as a power of two; empty or non-numeric means
            // unanswered, so the shown answer is cleared.
            var hasAnswer = int.TryParse(q.StudentAnswer, out studentAnswer);
            if (!hasAnswer)
            {
                this.txtMyAnswer.Text = null;
            }
            stChoiceItems.Children.Clear();
            // Answer uses the same power-of-two encoding: "1" shows A, "2" B, "4" C, and any other
            // value shows D.
            txtAnswer.Text = q.Answer == "1" ? "A" : q.Answer == "2" ? "B" : q.Answer == "4" ? "C" : "D";
            for (int i = 0; i < item.Items.Count; i++)
            {
                var rtf = new RichTextBox { Focusable = false };
                char changeItem;
                // The option letter comes from the index, e.g. i = 2 gives 'C'.
                changeItem = Convert.ToChar(Convert.ToInt32('A') + i);
                rtf.AppendText($"{changeItem}、");
                string rtftoAppend = item.Items[i].Content;
                Wellazo.Wpf.Controls.RichTextBoxHelper.AppendRichText(rtf, rtftoAppend);
                var rb = new RadioButton
                {
                    Content = rtf,
                    Tag = i,
                    Style = this.stChoiceItems.Resources["rbChoice"] as Style
                };
                rb.Checked += this.Rb_Checked;
                // In practice mode the earlier choice is re-checked (stored "4" checks i = 2, C);
                // in recite mode the correct option is checked instead.
                if (hasAnswer && studentAnswer == Math.Pow(2, i) && !this.IsReciteMode)
                {
                    this.txtMyAnswer.Text = changeItem.ToString();
                    rb.IsChecked = true;
                }
                else
                {
                    if (int.TryParse(q.Answer, out int answer) && answer == Math.Pow(2, i) && this.IsReciteMode)
                    {
                        rb.IsChecked = true;
                    }
                }

                this.stChoiceItems.Children.Add(rb);
                // The collect caption follows Collected; it is set inside the loop, so with no
                // options it keeps the previous question's text.
                this.txtBtnCollect.Text = q.Collected ? "取消收藏" : "收藏";
            }

            rtfAnalyse.Document.Blocks.Clear();
            Wellazo.Wpf.Controls.RichTextBoxHelper.AppendRichText(rtfAnalyse, this.CurrentQuestion.Analyse);
            // Persists whatever Rb_Checked changed while options were re-checked above.
            this.ExamDbConext.SaveChanges();
            // Only from here can a correct choice jump to the next question.
            this.Excising = true;
        }

        /// <summary>
        /// 是否做题
        /// </summary>
        private bool Excising { get; set; }

        /// <summary>
        /// 选择
        /// </summary>
        private void Rb_Checked(object sender, RoutedEventArgs e)
        {
            // In recite mode a check only shows the correct answer, so nothing is recorded or
            // counted.
            if (!this.IsReciteMode)
            {
                var rb = sender as RadioButton;
                char changeItem;

                changeItem = Convert.ToChar(Convert.ToInt32('A') + (int)rb.Tag);


                this.txtMyAnswer.Text = changeItem.ToString();
                // The Tag index i is stored as 2^i, e.g. option B (Tag 1) becomes "2", matching
                // how Answer is encoded.
                this.CurrentQuestion.StudentAnswer = ((int)Math.Pow(2, (int)rb.Tag)).ToString();
                // ExtractionTimes marks the question as attempted; the knowledge point's practice
                // count for this question type rises only on the first attempt.
                if (this.CurrentQuestion.ExtractionTimes <= 0)
                {
                    this.CurrentQuestion.Knowledge.TotalCountOfQuestion[this.CurrentQuestion.QuestionType].ExciseCount++;
                    this.CurrentQuestion.ExtractionTimes++;
                }


                // Correctness is decided by comparing the shown letters, not the stored numbers.
                if (this.txtMyAnswer.Text == this.txtAnswer.Text)
                {
                    this.ucAnswerSheet.SetQuestionStatus(this.CurrentQuestion, QuestionStatus.Correct);

                    // A question counted as wrong before is taken off the error count, and
                    // ErrorTimes goes to -1 so the check in the wrong branch lets a later mistake
                    // count it again.
                    if (this.CurrentQuestion.ErrorTimes > 0)
                    {
                        this.CurrentQuestion.Knowledge.TotalCountOfQuestion[this.CurrentQuestion.QuestionType].ErrorCount--;
                        this.CurrentQuestion.ErrorTimes = -1;
                    }

                    // Questions[QuestionNo] is the next question because numbers are 1-based;
                    // there is no advance from the last question or while ShowQuestion is
                    // rebuilding.
                    if (CurrentQuestion.QuestionNo < this.Questions.Count && this.Excising)
                    {
                        this.ShowQuestion(this.Questions[CurrentQuestion.QuestionNo]);
                    }
                }
                else
                {
                    // While ErrorTimes stays positive, repeated wrong choices add nothing more to
                    // the error count.
                    if (this.CurrentQuestion.ErrorTimes <= 0)
                    {
                        this.CurrentQuestion.Knowledge.TotalCountOfQuestion[this.CurrentQuestion.QuestionType].ErrorCount++;
                        this.CurrentQuestion.ErrorTimes = 1;
                    }

                    this.ucAnswerSheet.SetQuestionStatus(this.CurrentQuestion, QuestionStatus.Error);
                }

                this.ExamDbConext.SaveChanges();
            }
        }

        /// <summary>
        /// 开始知识点练习
        /// </summary>
        /// <param name="questions"></param>
        public void StartExcise(List<Question> questions)
        {
            this.Questions = questions;
            // The answer sheet gets the same list, so statuses set later refer to these question
            // objects.
            this.ucAnswerSheet.InitLiaze(this.Questions);

            // Counters come from stored history, e.g. 20 questions, 12 attempted and 3 with errors
            // give 8 undone and 9 correct.
            this.ucAnswerSheet.ErrorCount = Questions.Count(o => o.ErrorTimes > 0);
            this.ucAnswerSheet.UndoCount = Questions.Count - Questions.Count(o => o.ExtractionTimes > 0);
            this.ucAnswerSheet.CorrectCount = Questions.Count(o => o.ExtractionTimes > 0) - Questions.Count(o => o.ErrorTimes > 0);
            // Cleared so ShowQuestion does not mark a question from an earlier session as not done
            // on the new sheet.
            this.CurrentQuestion = this.ucAnswerSheet.Current = null;
            // The list must hold at least one question, since First throws on an empty list.
            this.ShowQuestion(this.Questions.First());
        }

        /// <summary>
        /// 收藏
        /// </summary>
        private void BtnCollect_Click(object sender, RoutedEventArgs e)
        {
            // The toggle is saved at once; the caption then follows the saved value.
            this.CurrentQuestion.Collected = !this.CurrentQuestion.Collected;
            this.ExamDbConext.SaveChanges();
            this.txtBtnCollect.Text = this.CurrentQuestion.Collected ? "取消收藏" : "收藏";
        }

        /// <summary>
        /// 添加笔记
        /// </summary>
        private void BtnNote_Click(object sender, RoutedEventArgs e)
        {
            WinFormStartHelper.WinFormStarter.StartNoteForm(this.CurrentQuestion);
        }

        /// <summary>
        /// 上一题
        /// </summary>
        private void BtnPrev_Click(object sender, RoutedEventArgs e)
        {
            // QuestionNo - 2 is the previous question's index, e.g. question 5 opens Questions[3],
            // question 4; the disabled Prev button keeps question 1 out of here.
            this.ShowQuestion(this.Questions[this.CurrentQuestion.QuestionNo - 2]);
        }

        /// <summary>
        /// 下一题
        /// </summary>
        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            // QuestionNo itself is the next question's index, because numbering starts at 1.
            this.ShowQuestion(this.Questions[this.CurrentQuestion.QuestionNo]);
        }

        /// <summary>
        /// 显示答题
        /// </summary>
        private void BtnShowAnswer_Click(object sender, RoutedEventArgs e)
        {
            // Only sets the flag; the XAML bound to IsShowAnswer decides what appears.
            this.IsShowAnswer = true;
        }

        /// <summary>
        /// Checks the option whose power of two equals Answer and stops at the first match; Answer
        /// must be numeric here, since int.Parse throws otherwise.
        /// </summary>
        private void chMode_Checked(object sender, RoutedEventArgs e)
        {
            for (var i = 0; i < stChoiceItems.Children.Count; i++)
            {
                if (Math.Pow(2, i) == int.Parse(CurrentQuestion.Answer))
                {
                    ((stChoiceItems.Children[i] as RadioButton)).IsChecked = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Restores the student's own choice, or unchecks every option when no numeric answer is
        /// stored.
        /// </summary>
        private void chMode_UnChecked(object sender, RoutedEventArgs e)
        {
            for (var i = 0; i < stChoiceItems.Children.Count; i++)
            {
                if (int.TryParse(CurrentQuestion.StudentAnswer, out int answer))
                {
                    (stChoiceItems.Children[i] as RadioButton).IsChecked = Math.Pow(2, i) == answer;
                }
                else
                {
                    (stChoiceItems.Children[i] as RadioButton).IsChecked = false;
                }
            }
        }
    }
}
