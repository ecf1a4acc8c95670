using Wellazo.Data.Entity.Core;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// One row per question type and subject within a paper solution.
    /// </summary>
    [Table("SolutionQuestionTypes")]
    public class SolutionQuestionType : BaseObject<Guid>
    {
        /// <summary>
        /// Navigation to the owning solution; the name drops the Paper prefix.
        /// </summary>
        public PaperSolution Solution { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public QuestionType QuestionType { get; set; }

        /// <summary>
        /// 学科
        /// </summary>
        public Subject Subject { get; set; }

        /// <summary>
        /// Position of this type within the solution.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 分值
        /// </summary>
        public float Score { get; set; }

        /// <summary>
        /// 抽数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 题目总数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 难度
        /// </summary>
        public int Difficulty { get; set; }
    }
}
