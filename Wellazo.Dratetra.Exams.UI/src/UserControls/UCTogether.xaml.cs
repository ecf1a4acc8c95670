/*
 * Lists practice history for numbered exam sets and starts a set on request. BindExamHistory
 * builds one string-typed row per set, from 1 to setno, filling sets that have a history record
 * and giving the rest placeholders. Each row's button raises OnStartExam with the set number read
 * from its Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.IO;
using Wellazo.Exams.UI;
using System.Collections.ObjectModel;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCTogether.xaml 的交互逻辑
    /// </summary>
    public partial class UCTogether : UserControl
    {

        public event EventHandler<SetNoEventArgs> OnStartExam;

        public UCTogether()
        {
            InitializeComponent();
        }

        public void BindExamHistory(IEnumerable<ExamHistoryRecord> records, int setno)
        {
            var list = new ObservableCollection<ExamHistoryRecordString>();
            // ToDictionary throws ArgumentException if two records share a SetNo; records whose
            // SetNo falls outside 1 to setno are never read.
            var dic = records.ToDictionary(o => o.SetNo);

            for (var i = 0; i < setno; i++)
            {
                // A record whose LastTime is still the DateTime default counts as not taken. With
                // setno 3 and a dated record only for set 2, rows 1 and 3 show "-" with zero
                // Times, and row 2 shows its date, score and the other Operation label.
                if (dic.ContainsKey(i + 1) && dic[i + 1].LastTime != default(DateTime))
                {
                    list.Add(new ExamHistoryRecordString { LastTime = dic[i + 1].LastTime.ToString("yyyy-MM-dd"), Score = dic[i + 1].Score.ToString(), SetNo = i + 1, Times = dic[i + 1].Times, TotalScore = dic[i + 1].TotalScore.ToString(), Operation = "再次练习" });
                }
                else
                {
                    list.Add(new ExamHistoryRecordString { LastTime = "-", Score = "-", SetNo = i + 1, Times = 0, TotalScore = "-", Operation = "练  习" });
                }
            }

            dataGrid.DataContext = list;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag must hold a boxed int, or the cast to int throws.
            var setno = ((sender as Button).Tag);
            var arg = new SetNoEventArgs { SetNo = (int)setno };
            if (OnStartExam != null)
            {
                OnStartExam(sender, arg);
            }
        }
    }

    /// <summary>
    /// All values are strings so that "-" placeholders and real values share the same grid columns.
    /// </summary>
    internal class ExamHistoryRecordString
    {
        public int SetNo { get; set; }

        public int Times { get; set; }

        public string Score { get; set; }

        public string LastTime { get; set; }

        public string TotalScore { get; set; }

        public string Operation { get; set; }
    }
}
