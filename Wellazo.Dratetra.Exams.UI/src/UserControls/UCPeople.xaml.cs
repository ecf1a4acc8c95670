/*
 * Shows per-item practice statistics. ShowData binds the items to the grid, sums their counts into
 * a pie chart and three totals, and passes them to a bar chart. The back button is forwarded to
 * subscribers through OnBackClick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCPeople.xaml 的交互逻辑
    /// </summary>
    public partial class UCPeople : UserControl
    {
        public UCPeople()
        {
            InitializeComponent();
        }

        public void ShowData(IEnumerable<UserExciseGridItem> datas)
        {
            dgDatas.DataContext = datas;

            // Not-done per item is TotalCount minus TotalExcisedCount; items (10 total, 8 done, 3
            // wrong) and (5, 5, 0) give right 10, wrong 3 and not done 2.
            ucPie.SetData(datas.Sum(o => o.CorrectCount), datas.Sum(o => o.TotalErrorCount), datas.Sum(o => o.TotalCount - o.TotalExcisedCount));
            txtError.Text = datas.Sum(o => o.TotalErrorCount).ToString();
            txtNoDo.Text = datas.Sum(o => o.TotalCount - o.TotalExcisedCount).ToString();
            txtRight.Text = datas.Sum(o => o.CorrectCount).ToString();

            // These strings name UserExciseGridItem properties, so they must match those property
            // names.
            ucBarChart.SetData(datas, "Name", "Consolidation");

        }

        public event EventHandler<RoutedEventArgs> OnBackClick;

        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            if (OnBackClick != null)
            {
                OnBackClick(sender, e);
            }
        }
    }
}
