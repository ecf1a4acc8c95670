using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// The video tutorial page of the main window. The tutorial itself is played by the licence
    /// module (Main raises OnTutorialVide), so the page only names it.
    /// </summary>
    public class TutorialVideo : UserControl
    {
        public TutorialVideo()
        {
            Content = new TextBlock { Text = "视频教程", Margin = new Thickness(10) };
        }
    }
}
