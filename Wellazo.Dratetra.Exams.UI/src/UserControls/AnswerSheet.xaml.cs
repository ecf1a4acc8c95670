/*
 * A WPF answer-sheet control that shows one numbered button per question, laid out five to a row,
 * and marks each as correct, wrong or not done. InitLiaze must run first: it stores the question
 * list, numbers the questions from 1 and builds the buttons. A button's position in the grid is
 * always its QuestionNo minus one, and Current, SetQuestionStatus and the click handler all find
 * buttons that way. Status changes move one count between the ErrorCount, CorrectCount and
 * UndoCount dependency properties. Clearing the sheet resets the questions, their knowledge-point
 * counts, the buttons and the counters, then raises ClearAnswer.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;
using Wellazo.Exams.DataAccess;
using System.Windows.Data;
using System.Windows;
using Wellazo.ORM;
using Wellazo.Exams.Dratetra;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// AnswerSheet.xaml 的交互逻辑
    /// </summary>
    public partial class AnswerSheet : UserControl
    {

        /// <summary>
        /// Backing field for Current, the highlighted question; its QuestionNo is used to find the
        /// button to unhighlight when the selection moves.
        /// </summary>
        private Question current;

        public AnswerSheet()
        {
            InitializeComponent();
        }
        public static DependencyProperty ErrorCountPorperty { get; } = DependencyProperty.Register("ErrorCount", typeof(Int32), typeof(AnswerSheet), new PropertyMetadata(0));
        public int ErrorCount
        {
            get { return (Int32)GetValue(ErrorCountPorperty); }
            set { SetValue(ErrorCountPorperty, value); }
        }
        public static DependencyProperty CorrectCountPorperty { get; } = DependencyProperty.Register("CorrectCount", typeof(Int32), typeof(AnswerSheet), new PropertyMetadata(0));
        public int CorrectCount
        {
            get { return (Int32)GetValue(CorrectCountPorperty); }
            set { SetValue(CorrectCountPorperty, value); }
        }
        public static DependencyProperty UndoCountPorperty { get; } = DependencyProperty.Register("UndoCount", typeof(Int32), typeof(AnswerSheet), new PropertyMetadata(0));
        public int UndoCount
        {
            get { return (Int32)GetValue(UndoCountPorperty); }
            set { SetValue(UndoCountPorperty, value); }
        }
        public static DependencyProperty IsReciteModePorperty { get; set; } = DependencyProperty.Register("IsReciteMode", typeof(Boolean), typeof(AnswerSheet), new PropertyMetadata(false));
        public bool IsReciteMode
        {
            get { return (bool)GetValue(IsReciteModePorperty); }
            set { SetValue(IsReciteModePorperty, value); }
        }
        public static DependencyProperty IsCollectedProperty { get; set; } = DependencyProperty.Register("IsCollected", typeof(Boolean), typeof(AnswerSheet), new PropertyMetadata(false));
        public bool IsCollected
        {
            get { return (bool)GetValue(IsCollectedProperty); }
            set { SetValue(IsCollectedProperty, value); }
        }
        private List<Question> Questions { get; set; }
        public void InitLiaze(List<Question> questions)
        {
            this.Questions = questions;
            wpButtons.Children.Clear();
            // 每行5
            this.wpButtons.Rows = (Questions.Count - 1) / 5 + 1;
            for (int i = 0; i < questions.Count; i++)
            {
                // QuestionNo is rewritten here so it matches the button index that the other
                // methods rely on.
                questions[i].QuestionNo = i + 1;
                // A question whose answer equals the student's answer is Correct; otherwise it is
                // Error if it has been drawn at least once, and NoDo if not.
                var button = new SheetButton()
                {
                    QuestionNo = i + 1,
                    Status = questions[i].Answer == questions[i].StudentAnswer ? QuestionStatus.Correct : questions[i].ExtractionTimes > 0 ? QuestionStatus.Error : QuestionStatus.NoDo,
                };
                // Each button is bound to this control's IsReciteMode, so changing the property on
                // the sheet updates every button.
                button.SetBinding(SheetButton.IsReciteModeProperty, new Binding("IsReciteMode") { Source = this });
                wpButtons.Children.Add(button);
                button.Click += Btn_Click;
            }
        }
        public event EventHandler<EventArgs<Question>> QuestionButtonClick;
        /// <summary>
        /// e.Argument is the clicked button's 1-based question number, so subtracting one gives the
        /// question's index in Questions.
        /// </summary>
        void Btn_Click(object sender, EventArgs<Int32> e)
        {
            if (QuestionButtonClick != null)
                QuestionButtonClick(sender, new EventArgs<Question>(Questions[e.Argument - 1]));
        } 
        public Question Current
        {
            get
            {
                return current;
            }
            set
            {
                // Setting null only forgets the current question; the previously highlighted
                // button keeps its IsCurrent flag.
                if (value == null)
                {
                    current = null;
                    return;
                }
                // The old button is unhighlighted before current is replaced, because afterwards
                // its number is no longer known.
                if (current != null)
                    (wpButtons.Children[current.QuestionNo - 1] as SheetButton).IsCurrent = false;
                current = value;
                (wpButtons.Children[Current.QuestionNo - 1] as SheetButton).IsCurrent = true;
            }
        }

        /// <summary>
        /// Moves one count from the button's old status counter to the new one. Example: Error to
        /// Correct lowers ErrorCount by one and raises CorrectCount by one.
        /// </summary>
        public void SetQuestionStatus(Question q, QuestionStatus status)
        {
            SheetButton btn = wpButtons.Children[q.QuestionNo - 1] as SheetButton;
            // Returning early on an unchanged status keeps the counters from being shifted twice
            // for the same question.
            if (status == btn.Status)
                return;
            var old = btn.Status;
            switch (old)
            {
                case QuestionStatus.Error:
                    this.ErrorCount--;
                    break;
                case QuestionStatus.Correct:
                    this.CorrectCount--;
                    break;
                case QuestionStatus.NoDo:
                    this.UndoCount--;
                    break;
                default:
                    break;
            }
            btn.Status = status;
            switch (btn.Status)
            {
                case QuestionStatus.Error:
                    this.ErrorCount++;
                    break;
                case QuestionStatus.Correct:
                    this.CorrectCount++;
                    break;
                default:
                    break;
            }
        }
        public event EventHandler ClearAnswer;
        private void BtnClearAnswer_Click(object sender, RoutedEventArgs e)
        {
            foreach (Question q in Questions)
            {
                q.StudentAnswer = "";
                // Each question takes back what it added to its knowledge point's counts: one
                // practised when it was drawn, one error while it is counted wrong. Must run
                // before ExtractionTimes and ErrorTimes are reset below.
                if (q.ExtractionTimes > 0) q.Knowledge.TotalCountOfQuestion[q.QuestionType].ExciseCount--;
                if (q.ErrorTimes > 0) q.Knowledge.TotalCountOfQuestion[q.QuestionType].ErrorCount--;
                q.ExamScore = 0;
                // This null overwrites the empty string set at the top of the loop.
                q.StudentAnswer = null;
                q.ExtractionTimes = 0;
                q.ErrorTimes = 0;
            }
            // Every button goes back to NoDo, matching the questions reset above.
            foreach (var btn in this.wpButtons.Children)
                (btn as SheetButton).Status = QuestionStatus.NoDo;
            ErrorCount = CorrectCount = 0;
            // With all buttons at NoDo, every question counts as not done.
            UndoCount = Questions.Count;
            // Raised last so that handlers see the sheet and its questions already reset.
            if (this.ClearAnswer != null)
                this.ClearAnswer(sender, e);
        }
    }
    /// <summary>
    /// Carries a Code string together with a QuestionType as one value.
    /// </summary>
    public class BtnQuestionTypeParamter
    {
        public String Code { get; set; }
        public QuestionType QuestionType { get; set; }
    }
    /// <summary>
    /// Carries a ChoiceQuestionMode together with a Knowledge as one value.
    /// </summary>
    public class ChapterExciseParamter
    {
        public ChoiceQuestionMode Mode { get; set; }
        public Knowledge Knowledge { get; set; }
    }
}
