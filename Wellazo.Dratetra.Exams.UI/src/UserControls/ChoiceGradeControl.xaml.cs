/*
 * Shows graded choice questions in a grid and, for the selected row, the question text with
 * lettered options and its analysis. UpdateQuestions turns each Question into a QuestionViewModel,
 * binds the list to the grid and selects the first row. The selection handler then clears and
 * refills the two rich text boxes from that row's Question.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Wpf.Controls;
using Wellazo.Dratetra.Exams.UI.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// ChoiceGradeControl.xaml 的交互逻辑
    /// </summary>
    public partial class ChoiceGradeControl : UserControl
    {

        /// <summary>
        /// Score and TotalScore are string dependency properties that default to null so XAML can
        /// bind to them; this class never sets them.
        /// </summary>
        public static readonly DependencyProperty ScoreProperty = DependencyProperty.Register(
            "Score", typeof(string), typeof(ChoiceGradeControl), new PropertyMetadata(default(string)));

        public ChoiceGradeControl()
        {
            InitializeComponent();
        }

        public void UpdateQuestions(List<Question> questions)
        {
            // Select is deferred, so each enumeration by the grid builds fresh view models.
            // GradeScore and Score are truncated to int. Answer and a non-null StudentAnswer must
            // parse as integers or int.Parse throws, and a null StudentAnswer shows as an empty
            // string.
            var models = questions.Select(o => new QuestionViewModel
            {
                No = o.QuestionNo,
                Score = (int)o.GradeScore,
                TotalScore = (int)o.Score,
                Answer = QuestionHelper.IntAnswerToChar(int.Parse(o.Answer)).ToString(),                
                StudentAnswer = o.StudentAnswer == null ? "" : QuestionHelper.IntAnswerToChar(int.Parse(o.StudentAnswer)).ToString(),
                Question = o,
            });
            this.dg.DataContext = models;
            dg.SelectedIndex = 0;
        }

        public string Score
        {
            get { return (string)GetValue(ScoreProperty); }
            set { SetValue(ScoreProperty, value); }
        }



        public static readonly DependencyProperty TotalScoreProperty = DependencyProperty.Register(
            "TotalScore", typeof(string), typeof(ChoiceGradeControl), new PropertyMetadata(default(string)));

        public string TotalScore
        {
            get { return (string)GetValue(TotalScoreProperty); }
            set { SetValue(TotalScoreProperty, value); }
        }

        private void ShowQuestion(Question q)
        {
            this.rtfTitle.AppendText(string.Format("{0}、", q.QuestionNo));
            RichTextBoxHelper.AppendRichText(this.rtfTitle, q.Title);
            var choice = ChoiceItem.ParseFrom(q.SourceAttach);
            for (int i = 0; i < choice.Items.Count; i++)
            {
                // Options are lettered by offset from 'A', e.g. index 2 gives 'C'.
                char c = (char)(System.Convert.ToInt32('A') + i);
                this.rtfTitle.AppendText(string.Format("{0}、", c));
                RichTextBoxHelper.AppendRichText(this.rtfTitle, choice.Items[i].Content);
            }
        }

        private void dg_SelectionChanged(object sender, System.EventArgs e)
        {
            var q = (dg.SelectedItem as QuestionViewModel)?.Question;
            if (q != null)
            {
                // Both boxes are cleared first because the helpers only append, so without this
                // the previous question's text would stay above the new one.
                this.rtfAnalyse.Document.Blocks.Clear();
                this.rtfTitle.Document.Blocks.Clear();
                RichTextBoxHelper.AppendRichText(rtfAnalyse, q.Analyse);
                ShowQuestion(q);
            }
        }
    }
}
