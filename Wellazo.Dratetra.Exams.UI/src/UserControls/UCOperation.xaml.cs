/*
 * Drives an operation-practice panel. BuildQuestionType shows the menu buttons that match the
 * given question types, stores each type in its button's Tag, and selects the first match.
 * Selecting a button restyles the whole menu and raises QuestionTypeClick with that type.
 * BindExamHistory turns history records into the grid's display rows, and BtnSet_Click reports the
 * int held in a clicked button's Tag through OnQuestionClick. Title drags and closing are
 * forwarded as events; the only state kept is the code-to-button map filled in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCOperation.xaml 的交互逻辑
    /// </summary>
    public partial class UCOperation : UserControl
    {
        public event EventHandler OnDragMove;
        public event EventHandler<EventArgs<QuestionType>> QuestionTypeClick;

        public event EventHandler OnClosed;

        public string ExamMonth
        {
            get { return txtMonth.Text; }
            set { txtMonth.Text = value; }
        }

        public string Title
        {
            get { return TxtTitle.Text; }
            set { TxtTitle.Text = value; }
        }

        /// <summary>
        /// Keys are either a type's own OldCode or a "group_difficulty" code built in
        /// BuildQuestionType. Several keys share one button (BtnBaseOperation answers to 1_1, 12
        /// and 70), so for a shared button the last matching type processed ends up in its Tag.
        /// </summary>
        private IDictionary<string, Button> QuestionMapButtons { get; } = new Dictionary<string, Button>();

        public event EventHandler<EventArgs<int>> OnQuestionClick;

        public UCOperation(bool showtiny = false)
        {
            InitializeComponent();
            QuestionMapButtons.Add("10", BtnWord);
            QuestionMapButtons.Add("11", BtnExcel);
            QuestionMapButtons.Add("18", BtnPowerPoint);
            QuestionMapButtons.Add("1_1", BtnBaseOperation);
            QuestionMapButtons.Add("1_2", BtnSimpleApplication);
            QuestionMapButtons.Add("1_3", BtnComprehensive);
            QuestionMapButtons.Add("2_1", BtnFill);
            QuestionMapButtons.Add("2_2", BtnModify);
            QuestionMapButtons.Add("2_3", BtnDesign);
            QuestionMapButtons.Add("13", BtnWeb);
            QuestionMapButtons.Add("12", BtnBaseOperation);
            QuestionMapButtons.Add("70", BtnBaseOperation);
            QuestionMapButtons.Add("71", BtnSimpleApplication);
            QuestionMapButtons.Add("78", BtnComprehensive);
        }

        /// <summary>
        /// Makes one row per record in input order, with SetNo as the 1-based position. A LastTime
        /// of DateTime.MinValue marks a set not yet practised: it shows dashes, zero times and the
        /// 练  习 label. Other records show date, score, times and 再次练习. TotalScore is shown in both
        /// cases; for example, records [practised, unpractised] give rows with SetNo 1 and 2.
        /// </summary>
        public void BindExamHistory(IEnumerable<ExamHistoryRecord> records)
        {
            var datas = new System.Collections.ObjectModel.ObservableCollection<ExamHistoryRecordString>();
            var list = records.ToList();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].LastTime != DateTime.MinValue)
                {
                    datas.Add(new ExamHistoryRecordString()
                    {
                        LastTime = list[i].LastTime.ToString("yyyy-MM-dd"),
                        Score = list[i].Score.ToString(),
                        SetNo = i + 1,
                        Times = list[i].Times,
                        TotalScore = list[i].TotalScore.ToString(),
                        Operation = "再次练习"
                    });
                }
                else
                {
                    datas.Add(new ExamHistoryRecordString()
                    {
                        LastTime = "-",
                        Score = "-",
                        SetNo = i + 1,
                        Times = 0,
                        TotalScore = list[i].TotalScore.ToString(),
                        Operation = "练  习"
                    });
                }

            }

            dataGrid.DataContext = datas;
        }

        public void BuildQuestionType(IList<SolutionQuestionType> questionTypes)
        {
            Button button = null;
            var types = questionTypes.Select(o => o.QuestionType);
            foreach (var item in types)
            {
                if (item.IsOperationType)
                {
                    // Types that differ by subject are keyed by their own OldCode. Others are
                    // grouped by whether OldCode is one of the five listed codes (group 1) or not
                    // (group 2), followed by difficulty. For example, OldCode "28" with Difficulty
                    // 2 gives "1_2" (BtnSimpleApplication), and OldCode "30" with Difficulty 3
                    // gives "2_3" (BtnDesign).
                    var key = item.DifferentBySubjet ? item.OldCode : ((new[] { "25", "28", "21", "14", "45" }).Contains(item.OldCode) ? $"1_{item.Difficulty}" : $"2_{item.Difficulty}");
                    // A key with no button, such as one with a difficulty outside 1 to 3, leaves
                    // that type with no menu entry.
                    if (QuestionMapButtons.ContainsKey(key))
                    {
                        QuestionMapButtons[key].Visibility = Visibility.Visible;
                        QuestionMapButtons[key].Tag = item;
                        // Only the first matched button is kept, so it becomes the initial
                        // selection.
                        button = button ?? QuestionMapButtons[key];
                    }
                }
            }

            // The count includes non-operation types. If none matched, button stays null: every
            // menu button gets the UnChoice style and no event is raised.
            if (questionTypes.Count > 0)
            {
                QuestionTypeChange(button);
            }

        }


        private void QuestionTypeChange(Button btn)
        {
            // Every child of PanelMenu is cast to Button, so a child of any other type throws
            // InvalidCastException. Buttons that are not visible are restyled as well.
            foreach (Button item in PanelMenu.Children)
            {
                if (item == btn)
                {
                    item.Style = PanelMenu.Resources["Choice"] as Style;
                }
                else
                {
                    item.Style = PanelMenu.Resources["UnChoice"] as Style;
                }
            }

            if (btn != null)
            {
                // Tag holds the QuestionType stored by BuildQuestionType; a button that was never
                // given one passes null in the event args.
                var item = btn.Tag as QuestionType;
                QuestionTypeClick?.Invoke(this, new EventArgs<QuestionType>(item));
            }
        }

        private void PanelTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The event is forwarded only while the left button is still down, which is the state
            // the host needs to move the window with it.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                OnDragMove?.Invoke(sender, e);
            }
        }

        private void QuestionType_Click(object sender, RoutedEventArgs e)
        {
            var source = e.Source as Button;
            QuestionTypeChange(source);

            // After a type switch the grid scrolls back to its first row; the count check avoids
            // indexing Items[0] on an empty grid.
            if (dataGrid.Items.Count > 0)
            {
                dataGrid.ScrollIntoView(dataGrid.Items[0]);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            OnClosed?.Invoke(sender, e);
        }

        public void BtnSet_Click(object sender, RoutedEventArgs e)
        {
            var btn = e.Source as Button;
            // Tag must hold a boxed int, or the cast throws. The original sender is passed on, not
            // this control.
            OnQuestionClick?.Invoke(sender, new EventArgs<int>((int)btn.Tag));
        }

    }
}
