using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra.Scores;
using Wellazo.Exams.Dratetra.UI.Controls;

namespace Wellazo.Dratetra.Exams.Client
{
    /// <summary>
    /// 开始作答 of a type that is not an operation type: its questions in their display controllers,
    /// fill-in questions (those ScoreFactory grades with FillPingAdapter) in QuestionByWebBrowser,
    /// the others in ChoiceQuestionControl. 交卷 takes the answers and grades them: a choice
    /// question gets its full score when it is correct, else 0; a fill-in question goes through the
    /// exam bar's Commit. The bank is saved and the form closes with OK.
    /// </summary>
    public class AnswerForm : Form
    {
        public AnswerForm(ExamBar bar, IEnumerable<Question> questions)
        {
            Text = questions.First().QuestionType.Name;
            Width = 800;
            Height = 600;
            StartPosition = FormStartPosition.CenterScreen;
            var panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            // The questions are of one type, so its grader decides the display for all of them.
            var fill = ScoreFactory.Instance<ScoreFactory>().Create(questions.First().QuestionType, bar.StudentExamPath) is FillPingAdapter;
            var controllers = questions.Select((q, i) => fill ? (IQuestionDisplayController)new QuestionByWebBrowser(q) : new ChoiceQuestionControl(q, i)).ToList();
            // Controls docked to the top lay out from the last added, so the first question goes in last.
            foreach (var control in controllers.Cast<Control>().Reverse())
            {
                control.Dock = DockStyle.Top;
                panel.Controls.Add(control);
            }
            var commit = new Button { Text = "交卷", Dock = DockStyle.Bottom, Height = 36 };
            commit.Click += (s, e) =>
            {
                foreach (var controller in controllers)
                {
                    controller.UpdateAnswer();
                    // Only the fill-in display uses a grade button: it is graded by its grader.
                    if (controller.UseGradeButton) bar.Commit(controller.Question);
                    else
                    {
                        controller.Question.GradeScore = controller.IsCorrect ? controller.Question.Score : decimal.Zero;
                        bar.Count(controller.Question);
                    }
                }
                bar.Save();
                DialogResult = DialogResult.OK;
            };
            Controls.Add(panel);
            Controls.Add(commit);
        }
    }
}
