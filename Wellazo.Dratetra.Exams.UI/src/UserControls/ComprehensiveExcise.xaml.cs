/*
 * Lists the practice papers in a grid with each paper's flags and latest result. Initliaze builds
 * one row per set number from 1 to MaxSetNo, flags each row from the operation-type questions in
 * that set, then merges the newest non-virtual exam history for score, attempt count and grade
 * level. It runs again whenever the control becomes visible, after a start and after clearing.
 * Starting raises OnStartExam with the clicked row; clearing deletes all non-virtual history.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// 综合练习
    /// </summary>
    public partial class ComprehensiveExcise : UserControl, IInitliazableControl
    {
        public static DependencyProperty IsActivationPorperty { get; } = DependencyProperty.Register("IsActivation", typeof(bool), typeof(ComprehensiveExcise), new PropertyMetadata(false));
        public ComprehensiveExcise()
        {
            InitializeComponent();
            // Rebuilding on each show makes history recorded elsewhere appear.
            this.IsVisibleChanged += (sender, e) =>
            {
                if ((bool)e.NewValue)
                {
                    this.Initliaze();
                }
            };
        }

        /// <summary>
        /// 是否已经激活
        /// </summary>
        public bool IsActivation
        {
            get => (bool)GetValue(IsActivationPorperty);
            set => this.SetValue(IsActivationPorperty, value);
        }

        /// <summary>
        /// 数据库
        /// </summary>
        public ExamDbContext ExamDbContext { get; set; }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Initliaze()
        {
            IList<EarmarkedExciseVO> ds = new List<EarmarkedExciseVO>();
            // Without a context nothing loads and the grid keeps its previous DataContext.
            if (ExamDbContext == null)
                return;

            // Groups non-virtual history by set, keeping the newest record by LastExamTime and the
            // number of attempts; the database is read once at the first ToList, and the loop
            // below re-runs only the in-memory projection.
            var exams = this.ExamDbContext.ExamHistory.Where(v => v.VirtualExam == false).GroupBy(v => v.SetNo).ToList()
                .Select(o => new { Value = o.OrderByDescending(q => q.LastExamTime).FirstOrDefault(), Count = o.Count() })
                .ToList().Select(o => new EarmarkedExciseVO { Score = o.Value.LastScore, No = o.Value.SetNo, Times = o.Count, TotalScore = 100 });

            if (ExamDbContext == null)
                return;

            // MaxSetNo sets the number of rows, numbered 1 to count.
            var count = this.ExamDbContext.MaxSetNo;
            var questions = this.ExamDbContext.Questions.Where(o => o.QuestionType.IsOperationType).ToList();

            for (int i = 0; i < count; i++)
            {
                // IsNew needs any question of the set flagged New; IsTryUse needs all of them
                // flagged TryUse, so a set with no operation questions counts as trial.
                EarmarkedExciseVO ed = new EarmarkedExciseVO()
                {
                    No = i + 1,
                    SetNo = i + 1,
                    Keywords = $"上机考试真题卷{i + 1}",
                    TotalScore = 100,
                    Score = 0,
                    IsNew = questions.Any(o => o.Flag.HasFlag(QuestionFlag.New) && o.DefaultSetNo == i + 1),
                    IsTryUse = questions.Where(o => o.DefaultSetNo == i + 1).All(o => o.Flag.HasFlag(QuestionFlag.TryUse)),
                    IsNeedActivation = !this.IsActivation
                };

                ds.Add(ed);
            }

            foreach (EarmarkedExciseVO paper in ds)
            {
                bool found = false;
                foreach (var item in exams)
                {
                    if (item.No == paper.No)
                    {
                        paper.Score = item.Score;
                        paper.Times = item.Times;
                        // Grade 1 is 80 or more, 2 is 60 to 79, 3 is below 60, e.g. 75 gives 2; 0
                        // marks a set never taken.
                        paper.GradeLavel = item.Score >= 80 ? 1 : item.Score >= 60 ? 2 : 3;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    paper.GradeLavel = 0;
                }
            }

            this.dgGrid.DataContext = ds;
        }

        public event EventHandler<EventArgs<EarmarkedExciseVO>> OnStartExam;

        /// <summary>
        /// 开始考试
        /// </summary>
        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            // The row whose button was clicked is the paper that starts.
            this.OnStartExam?.Invoke(sender, new EventArgs<EarmarkedExciseVO>((sender as FrameworkElement)?.DataContext as EarmarkedExciseVO));
            // Rebuilt after the event so anything the handler recorded is shown.
            this.Initliaze();
        }

        /// <summary>
        /// 清除
        /// </summary>
        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            // Only non-virtual history is removed; virtual exam records stay.
            var exams = this.ExamDbContext.ExamHistory.Where(v => v.VirtualExam == false);
            ExamDbContext.ExamHistory.RemoveRange(exams);
            ExamDbContext.SaveChanges();
            this.Initliaze();
            MessageBox.Show("清除数据成功！");
        }
    }
}
