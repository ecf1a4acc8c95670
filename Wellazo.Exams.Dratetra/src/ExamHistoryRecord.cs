using System;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// One set's exam history as the history grids show it, built from the bank's ExamHistory
    /// row. LastTime stays DateTime.MinValue for a set never taken.
    /// </summary>
    public class ExamHistoryRecord
    {
        public ExamHistoryRecord()
        {
        }

        public ExamHistoryRecord(ExamHistory history)
        {
            SetNo = history.SetNo;
            Times = history.ExamTimes;
            LastTime = history.LastExamTime;
            Score = history.LastScore;
            TotalScore = history.TotalScore;
        }

        public int SetNo { get; set; }

        public int Times { get; set; }

        public DateTime LastTime { get; set; }

        public int Score { get; set; }

        public int TotalScore { get; set; }
    }
}
