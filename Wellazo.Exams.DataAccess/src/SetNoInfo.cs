/*
 * Entity stored in SetNoInfos that links a question to a sequence number within a set, with a
 * separate Order value for ordering.
 */
using Wellazo.Data.Entity.Core;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    [Table("SetNoInfos")]
    public class SetNoInfo : BaseObject<Guid>
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int No { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// 题目
        /// </summary>
        public Question Question { get; set; }
    }
}
