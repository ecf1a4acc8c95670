/*
 * Entity mapped to the Historys table with a Guid key from BaseObject, holding one Question's exam
 * record: set number, attempt count, last time, total and last score, and a VirtualExam flag.
 */
namespace Wellazo.Exams.DataAccess
{
    using Wellazo.Data.Entity.Core;
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("Historys")]
    public class ExamHistory : BaseObject<Guid>
    {
        public int SetNo { get; set; }
        public int ExamTimes { get; set; }
        public DateTime LastExamTime { get; set; }
        public int TotalScore { get; set; }
        public int LastScore { get; set; }
        public bool VirtualExam { get; set; }

        public Question Question { get; set; }
    }
}
