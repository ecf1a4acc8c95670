using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// State of a question on the answer sheet.
    /// </summary>
    public enum QuestionStatus
    {
        NoDo,
        Correct,
        Error
    }

    /// <summary>
    /// One question number on the answer sheet: green when correct, red when wrong, plain when
    /// not done (and always plain in recite mode); bold while it is the current question. Click
    /// reports the question number.
    /// </summary>
    public class SheetButton : Button
    {
        public static readonly DependencyProperty IsReciteModeProperty = DependencyProperty.Register(
            "IsReciteMode", typeof(bool), typeof(SheetButton), new PropertyMetadata(false, (d, e) => ((SheetButton)d).UpdateLook()));

        private int questionNo;
        private QuestionStatus status;
        private bool isCurrent;

        public SheetButton()
        {
            Margin = new Thickness(2);
            base.Click += (s, e) => Click?.Invoke(this, new EventArgs<int>(QuestionNo));
            UpdateLook();
        }

        public new event EventHandler<EventArgs<int>> Click;

        public int QuestionNo
        {
            get => questionNo;
            set { questionNo = value; Content = value.ToString(); }
        }

        public QuestionStatus Status
        {
            get => status;
            set { status = value; UpdateLook(); }
        }

        public bool IsCurrent
        {
            get => isCurrent;
            set { isCurrent = value; UpdateLook(); }
        }

        public bool IsReciteMode
        {
            get => (bool)GetValue(IsReciteModeProperty);
            set => SetValue(IsReciteModeProperty, value);
        }

        private void UpdateLook()
        {
            var showStatus = !IsReciteMode;
            Background = showStatus && Status == QuestionStatus.Correct ? Brushes.LightGreen
                : showStatus && Status == QuestionStatus.Error ? Brushes.LightCoral
                : Brushes.White;
            FontWeight = IsCurrent ? FontWeights.Bold : FontWeights.Normal;
            BorderThickness = new Thickness(IsCurrent ? 2 : 1);
        }
    }
}
