using System.Windows.Forms;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.UI.Forms
{
    /// <summary>
    /// Debug view (encryptConfig debugVersion): shows the grading rule an operation question
    /// stores as its answer.
    /// </summary>
    public class GradeRuleForms : Form
    {
        public GradeRuleForms(Question question)
        {
            Text = "评分规则";
            Width = 700;
            Height = 500;
            Controls.Add(new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Text = question?.Answer,
            });
        }
    }
}
