/*
 * Shows one graded question at a time. Assigning Questions builds a row of numbered toggle
 * buttons, each tagged with its list index. Checking a button looks the question up by that index
 * and assigns Question, which redraws the title and the message. TotalScore and Score are string
 * dependency properties for the surrounding view to bind. Questions must be set before any button
 * can be checked, because the handler indexes into it.
 */
using Wellazo.Collections.Trees;
using Wellazo.Exams.DataAccess;
using Wellazo.Wpf.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// GradeOperation.xaml 的交互逻辑
    /// </summary>
    public partial class GradeOperation : UserControl
    {
        #region Public Constructors

        public GradeOperation()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Public Properties

        public string TotalScore
        {
            get { return (string)GetValue(TotalScoreProperty); }
            set { SetValue(TotalScoreProperty, value); }
        }
        public string Score
        {
            get { return (string)GetValue(ScoreProperty); }
            set { SetValue(ScoreProperty, value); }
        }
        IList<Question> _questions { get; set; }
        public IList<Question> Questions
        {
            get { return _questions; }
            set
            {
                _questions = value;
                // The number row is shown only for two or more questions. With a single question
                // it stays collapsed, but its one button is still created and checked below.
                spQuesitonNos.Visibility = value.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
                spQuesitonNos.Children.Clear();
                for (int i = 0; i < value.Count; i++)
                {
                    Question q = value[i];
                    QuestionTypeButton btn = new QuestionTypeButton()
                    {
                        Tag = i,
                        Text = q.QuestionNo.ToString(),
                        Style = spQuesitonNos.Resources["qtb"] as Style,
                    };
                    spQuesitonNos.Children.Add(btn);
                    // The handler is attached before the first button is checked below, so
                    // checking that button can reach Qtb_Checked and set Question.
                    btn.Checked += Qtb_Checked;
                }
                if (spQuesitonNos.Children.Count > 0)
                {
                    var qtb = spQuesitonNos.Children[0] as QuestionTypeButton;
                    if (qtb != null)
                    {
                        qtb.IsChecked = true;
                    }
                }
            }
        }
        private void Qtb_Checked(object sender, RoutedEventArgs e)
        {
            // The Tag holds the index given in the Questions setter. For example, the third button
            // has Tag 2 and selects Questions[2].
            Question = Questions[(int)(sender as QuestionTypeButton).Tag];
        }
        Question _question { get; set; }
        public Question Question
        {
            get { return _question; }
            set
            {
                // Clearing the document first leaves only the new question's title in the box.
                rtfTitle.Document.Blocks.Clear();
                RichTextBoxHelper.AppendRichText(rtfTitle, value.Title);
                txtMessage.Text = value.ErrorMessage;
                _question = value;
            }
        }
        #endregion Public Properties

        #region Public Fields

        /// <summary>
        /// TotalScore defaults to null, while Score is registered with no metadata.
        /// </summary>
        public static readonly DependencyProperty TotalScoreProperty = DependencyProperty.Register("TotalScore", typeof(string), typeof(GradeOperation), new PropertyMetadata(null));
        public static DependencyProperty ScoreProperty { get; } = DependencyProperty.Register("Score", typeof(string), typeof(GradeOperation));

        #endregion Public Fields
    }
}
