/*
 * Shows exam results per question type and forwards back and exit clicks to the host. Setting
 * QuestionList rebuilds one button per type, labelled with the sum of its questions' GradeScore.
 * Checking a button sends that type's questions to ucGradeOptions for operation types, or to
 * ucChoiceGrade otherwise, and sets IsOperation to match. Update checks the first button and
 * refreshes the labels, so it belongs after QuestionList is set. The analysis and exam-folder
 * buttons use ucGradeOptions.Question and Student.
 */
using Wellazo.Collections;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// GradeControl.xaml 的交互逻辑
    /// </summary>
    public partial class GradeControl : UserControl
    {
        /// <summary>
        /// TotalScore and Score are registered without metadata, so they start at 0 like any int
        /// property.
        /// </summary>
        public static DependencyProperty TotalScoreProperty { get; } =
            DependencyProperty.Register("TotalScore", typeof(int), typeof(GradeControl));
        public static DependencyProperty ScoreProperty { get; } =
            DependencyProperty.Register("Score", typeof(int), typeof(GradeControl));
        public static DependencyProperty ExamTimeProperty { get; } =
            DependencyProperty.Register(nameof(ExamTime), typeof(string), typeof(GradeControl));
        public static DependencyProperty CanBackPorperty { get; } =
            DependencyProperty.Register(nameof(CanBack), typeof(bool), typeof(GradeControl), new PropertyMetadata(default(bool)));
        public static DependencyProperty CanExitPorperty { get; } =
            DependencyProperty.Register(nameof(CanExit), typeof(bool), typeof(GradeControl), new PropertyMetadata(default(bool)));

        public bool CanBack
        {
            get => (bool)GetValue(CanBackPorperty);
            set => SetValue(CanBackPorperty, value);
        }
        public bool CanExit
        {
            get => (bool)GetValue(CanExitPorperty);
            set => SetValue(CanExitPorperty, value);
        }
        /// <summary>
        /// Follows whether the checked type is an operation type; UpdateQuestionTypeScore sets it.
        /// </summary>
        public bool IsOperation
        {
            get => (bool)GetValue(IsOperationProperty);
            set => SetValue(IsOperationProperty, value);
        }

        public int TotalScore
        {
            get => (int)(GetValue(TotalScoreProperty));
            set => SetValue(TotalScoreProperty, value);
        }
        public int Score
        {
            get => (int)(GetValue(ScoreProperty));
            set => SetValue(ScoreProperty, value);
        }
        public string ExamTime
        {
            get => (string)(GetValue(ExamTimeProperty));
            set => SetValue(ExamTimeProperty, value);
        }

        public static readonly DependencyProperty IsOperationProperty = DependencyProperty.Register("IsOperation", typeof(bool), typeof(GradeControl), new PropertyMetadata(default(bool)));
        public GradeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing store read by UpdateScore and UpdateQuestionTypeScore; every button's type must
        /// be a key in it.
        /// </summary>
        private GroupDictionary<QuestionType, Question> questionList { get; set; }
        public GroupDictionary<QuestionType, Question> QuestionList
        {
            get => questionList;
            // The panel is cleared first, so a new list replaces the old buttons. A label reads
            // the name and then the score sum: grade scores of 8 and 4.5 give Name（12.5分）.
            set
            {
                questionList = value;
                this.wpQuestionTypeButtons.Children.Clear();
                foreach (QuestionType t in value.Keys)
                {
                    QuestionTypeButton q = new QuestionTypeButton
                    {
                        QuestionType = t,
                        Text = string.Format("{0}（{1}分）", t.Name, value[t].Sum(o => o.GradeScore)),
                        ShowImage = false
                    };
                    q.Style = this.wpQuestionTypeButtons.Resources["qtb"] as Style;
                    q.Checked += Qtb_Checked;
                    this.wpQuestionTypeButtons.Children.Add(q);
                }
            }
        }

        /// <summary>
        /// Rewrites every label from the current grade scores, which may change after the buttons
        /// are built; each panel child is treated as a QuestionTypeButton.
        /// </summary>
        private void UpdateScore()
        {
            foreach (var o in this.wpQuestionTypeButtons.Children)
            {
                QuestionTypeButton button = o as QuestionTypeButton;
                button.Text = string.Format("{0}（{1}分）", button.QuestionType.Name, questionList[button.QuestionType].Sum(x => x.GradeScore));
            }
        }

        private QuestionType CurrentQuestionType { get; set; }
        private void Qtb_Checked(object sender, RoutedEventArgs e)
        {
            CurrentQuestionType = (sender as QuestionTypeButton).QuestionType;
            UpdateQuestionTypeScore(CurrentQuestionType);
        }

        /// <summary>
        /// Expects CurrentQuestionType to equal qt already, as Qtb_Checked arranges. Operation
        /// types fill ucGradeOptions, and other types go to ucChoiceGrade through UpdateQuestions.
        /// </summary>
        private void UpdateQuestionTypeScore(QuestionType qt)
        {
            this.IsOperation = qt.IsOperationType;
            if (CurrentQuestionType.IsOperationType)
            {
                this.ucGradeOptions.Questions = questionList[CurrentQuestionType].ToList();
                return;
            }
            var q = questionList[CurrentQuestionType].ToList();
            this.ucChoiceGrade.UpdateQuestions(q);
        }

        /// <summary>
        /// If the first button is already checked, no Checked event fires and the question view is
        /// not redrawn; only the labels are refreshed. An empty panel checks nothing.
        /// </summary>
        public void Update()
        {
            if (wpQuestionTypeButtons.Children.Count > 0)
            {
                (wpQuestionTypeButtons.Children[0] as QuestionTypeButton).IsChecked = true;
            }
            UpdateScore();
        }
        /// <summary>
        /// Raised with the clicked button as sender; the control itself neither navigates nor
        /// closes.
        /// </summary>
        public event EventHandler OnBackClick;
        public event EventHandler OnExitClick;
        /// <summary>
        /// Opens a modal analysis window for ucGradeOptions.Question.
        /// </summary>
        private void btnAnalyse_Click(object sender, RoutedEventArgs e)
        {
            Windows.AnalyseWindow win = new Windows.AnalyseWindow();
            win.ShowQuestiion(this.ucGradeOptions.Question);
            win.ShowDialog();
        }

        /// <summary>
        /// Student whose exam folder btnExamFolder_Click opens; the host sets it.
        /// </summary>
        public Student Student { get; set; }

        private void btnExamFolder_Click(object sender, RoutedEventArgs e)
        {
            ExamPathHelper.OpenExamPath(Student);
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            this.OnExitClick?.Invoke(sender, e);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            this.OnBackClick?.Invoke(sender, e);
        }
    }
}
