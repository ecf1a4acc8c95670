using System.Windows;
using System.Windows.Controls;
using Wellazo.Exams.DataAccess;
using Wellazo.Wpf.Controls;

namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// Shows the analysis (RTF) of a graded question.
    /// </summary>
    public class AnalyseWindow : Window
    {
        private readonly RichTextBox rtfAnalyse = new RichTextBox { IsReadOnly = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };

        public AnalyseWindow()
        {
            Title = "试题解析";
            Width = 600;
            Height = 400;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Content = rtfAnalyse;
        }

        public void ShowQuestiion(Question question)
        {
            if (!string.IsNullOrEmpty(question?.Analyse))
                rtfAnalyse.SetRichText(question.Analyse);
        }
    }
}
