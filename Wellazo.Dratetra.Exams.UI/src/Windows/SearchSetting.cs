using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// Chooses the question types the search looks in: one check box per type, showing its
    /// IsChecked. OK writes the boxes back to the types and gives them in SelectQuestionTypes
    /// (DialogResult true); cancelling changes nothing and leaves SelectQuestionTypes null.
    /// </summary>
    public class SearchSetting : Window
    {
        private readonly List<QuestionType> questionTypes;
        private readonly List<CheckBox> boxes;

        public SearchSetting(List<QuestionType> questionTypes)
        {
            this.questionTypes = questionTypes;
            Title = "题型设置";
            Width = 320;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            boxes = questionTypes.Select(o => new CheckBox { Content = o.Name, IsChecked = o.IsChecked, Margin = new Thickness(4) }).ToList();
            var panel = new StackPanel { Margin = new Thickness(8) };
            foreach (var box in boxes)
                panel.Children.Add(box);
            var ok = new Button { Content = "确定", IsDefault = true, Width = 80, Margin = new Thickness(4), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += Ok_Click;
            panel.Children.Add(ok);
            Content = panel;
        }

        public List<QuestionType> SelectQuestionTypes { get; private set; }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < questionTypes.Count; i++)
                questionTypes[i].IsChecked = boxes[i].IsChecked == true;
            SelectQuestionTypes = questionTypes;
            DialogResult = true;
        }
    }
}
