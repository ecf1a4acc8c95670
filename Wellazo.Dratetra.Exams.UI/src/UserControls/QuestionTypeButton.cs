using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// A radio button for one question type (or one question number): its Text, with the type's
    /// icon before it when ShowImage is set. Buttons in one panel exclude one another.
    /// </summary>
    public class QuestionTypeButton : RadioButton
    {
        private string text;
        private bool showImage;
        private Uri imageSource;

        public QuestionType QuestionType { get; set; }

        public string Text
        {
            get => text;
            set { text = value; UpdateContent(); }
        }

        public bool ShowImage
        {
            get => showImage;
            set { showImage = value; UpdateContent(); }
        }

        public Uri ImageSource
        {
            get => imageSource;
            set { imageSource = value; UpdateContent(); }
        }

        private void UpdateContent()
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            if (ShowImage && ImageSource != null)
                panel.Children.Add(new Image { Source = new BitmapImage(ImageSource), Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0) });
            panel.Children.Add(new TextBlock { Text = Text, VerticalAlignment = VerticalAlignment.Center });
            Content = panel;
        }
    }
}
