/*
 * A dashboard for mock-exam history: a summary score, a numbered list of past exams and a chart,
 * all read from ExamDbContext.ExamHistory rows whose VirtualExam flag is set. Initliaze does the
 * loading and needs ExamDbContext to be assigned before it is called. The clear-data button
 * deletes those rows and calls Initliaze again to refresh the view. Clicks on notes, collection,
 * chart and a row's start button are passed out through events, and the start event carries that
 * row's SetNo.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Wpf;
using Wellazo.Wpf.Attributes;
using Wellazo.Dratetra.Exam.Configuration;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// MyExcise.xaml 的交互逻辑
    /// </summary>
    public partial class MyExcise : UserControl,IInitliazableControl
    {
        #region 依赖属性

        [DependencyProperty]
        public string Score
        { 
            get { return DependencyObjectHelper.GetValue(this, "Score", null) as string; }
            set { DependencyObjectHelper.SetValue(this, "Score", value, null); }
        }

        [DependencyProperty]
        public MenuConfigruationElement EnrollConfig
        {
            get { return DependencyObjectHelper.GetValue(this, "EnrollConfig", null) as MenuConfigruationElement; }
            set { DependencyObjectHelper.SetValue(this, "EnrollConfig", value, null); }
        }

        [DependencyProperty]
        public MenuConfigruationElement PrintConfig
        {
            get { return DependencyObjectHelper.GetValue(this, "PrintConfig", null) as MenuConfigruationElement; }
            set { DependencyObjectHelper.SetValue(this, "PrintConfig", value, null); }
        }

        [DependencyProperty]
        public MenuConfigruationElement ExamTime
        {
            get { return DependencyObjectHelper.GetValue(this, "ExamTime", null) as MenuConfigruationElement; }
            set { DependencyObjectHelper.SetValue(this, "ExamTime", value, null); }
        }

        [DependencyProperty]
        public MenuConfigruationElement CerGetTime
        {
            get { return DependencyObjectHelper.GetValue(this, "CerGetTime", null) as MenuConfigruationElement; }
            set { DependencyObjectHelper.SetValue(this, "CerGetTime", value, null); }
        }


        [DependencyProperty]
        public MenuConfigruationElement SeekGradeConfig
        {
            get { return DependencyObjectHelper.GetValue(this, "SeekGradeConfig", null) as MenuConfigruationElement; }
            set { DependencyObjectHelper.SetValue(this, "SeekGradeConfig", value, null); }
        }


        #endregion
        static MyExcise()
        {
            DependencyPropertyAttribute.RegisterDependencyProperties<MyExcise>();
        }
        /// <summary>
        /// 笔记事件
        /// </summary>
        public event EventHandler OnNoteClick;
        /// <summary>
        /// 我的收藏事件
        /// </summary>
        public event EventHandler OnMyCollectionClick;
        /// <summary>
        /// 开始考试事件
        /// </summary>
        public event EventHandler<EventArgs<int>> OnExam;

        /// <summary>
        /// 折线图触发事件
        /// </summary>
        public event EventHandler<RoutedEventArgs> OnChartClick;


        public Wellazo.Exams.Dratetra.IEncryptModuleEntry<Wellazo.Exams.DataAccess.Contexts.ExamDbContext> EncryptModule
        {
            get;
            set;
        }

        public Wellazo.Exams.DataAccess.Contexts.ExamDbContext ExamDbContext
        {
            get; set;
        }



        /// <summary>
        /// 构造函数
        /// </summary>
        public MyExcise()
        {
            InitializeComponent();
        }
        public void Initliaze()
        {
            // Takes the five most recent virtual exams, then sorts them back into ascending time
            // order so they run from oldest to newest.
            var items = ExamDbContext.ExamHistory.Where(o => o.VirtualExam).OrderByDescending(o => o.LastExamTime).Take(5).OrderBy(o=>o.LastExamTime).ToArray();
            // If fewer than four recent results exist, "-" is shown. Otherwise the average is
            // truncated: for example, 70, 80, 90 and 85 average 81.25 and show as 81.
            if (items.Count() < 4)
            {
                this.Score = "-";
            }
            else
            {
                this.Score = ((int)items.Average(o => o.LastScore)).ToString();
            }
            int no = 0;
            // ToList runs the query first, so the ++no counter and the grade logic execute in
            // memory. Rows keep the order the database returns and are numbered from 1.
            var vos = ExamDbContext.ExamHistory.Where(v => v.VirtualExam).ToList().Select(v => new EarmarkedExciseVO
            {
                No = ++no,
                Score = v.LastScore,
                Time = v.LastExamTime,
                Keywords = $"综合模考卷{v.SetNo}",
                SetNo = v.SetNo,
                GradeLavel = v.LastScore >= 80 ? 1 : (v.LastScore >= 60 ? 2 : 3),
            }).ToList();
            this.dgGrid.DataContext = vos;


            // Passes the same five ordered rows used for the score, with the time and score member
            // names given as strings.
            this.ucBarChart.SetData(items, "LastExamTime", "LastScore");
        }

        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            if (OnMyCollectionClick != null)
                OnMyCollectionClick(sender, e);
        }

        private void BtnNote_Click(object sender, RoutedEventArgs e)
        {
            if (OnNoteClick != null)
                OnNoteClick(sender, e);
        }

        private void BtnChart_Click(object sender, RoutedEventArgs e)
        {
            OnChartClick?.Invoke(sender, e);
        }

        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            // The row whose button was clicked; nothing happens outside a history row.
            var selectedItem = (sender as FrameworkElement)?.DataContext as EarmarkedExciseVO;
            if (selectedItem == null)
                return;
            var setNo = selectedItem.SetNo;
            if (OnExam != null)
                OnExam(sender, new EventArgs<int>(setNo));
        }

        private void BtnClearData_Click(object sender, RoutedEventArgs e)
        {            
            this.EncryptModule.StartAction(() =>
            {
                // Removes every virtual exam record, not only the five used for the score and
                // chart.
                var searchedVos = this.ExamDbContext.ExamHistory.Where(o => o.VirtualExam);
                this.ExamDbContext.ExamHistory.RemoveRange(searchedVos);
                // SaveChanges comes before Initliaze because Initliaze queries the database again,
                // which would still return rows that are only marked for removal. The refresh then
                // resets the score, the grid and the chart.
                this.ExamDbContext.SaveChanges();
                this.Initliaze();
                MessageBox.Show("清空数据成功！");
            });
        }

        private void btnNotice_Click(object sender, RoutedEventArgs e)
        {

        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// This overload taking ExecutedRoutedEventArgs is empty; the RoutedEventArgs overload
        /// below does the work.
        /// </summary>
        private void HyperLink_Click(object sender, ExecutedRoutedEventArgs e)
        {

        }

        private void HyperLink_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Documents.Hyperlink link = sender as System.Windows.Documents.Hyperlink;
            // Links without a target are ignored. Any exception from Process.Start is swallowed,
            // so a target that cannot be opened makes the click do nothing.
            if (link.NavigateUri == null || string.IsNullOrEmpty(link.NavigateUri.ToString()))
            {
                return;
            }
            try
            {
                System.Diagnostics.Process.Start(link.NavigateUri.ToString());
            }
            catch { }
        }
    }
}
