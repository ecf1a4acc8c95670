using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra.UI.Forms
{
    /// <summary>
    /// Shows a question's analysis (RTF). One window at a time, kept in Instance.
    /// </summary>
    public class FrmAnalyse : Form
    {
        public static FrmAnalyse Instance { get; set; }

        private readonly RichTextBox richAnalyse = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None };

        public FrmAnalyse(string analyse)
        {
            Text = "试题解析";
            Width = 600;
            Height = 400;
            Controls.Add(richAnalyse);
            if (!string.IsNullOrEmpty(analyse))
            {
                // Analyses are RTF; plain text is shown as it is.
                if (analyse.StartsWith(@"{\rtf"))
                    richAnalyse.Rtf = analyse;
                else
                    richAnalyse.Text = analyse;
            }
        }
    }
}
