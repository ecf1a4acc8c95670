/*
 * Entity stored in the subjects table with a subject's name, old code, display order and the root
 * of its knowledge tree; DatabaseName is NotMapped, so it is never saved.
 */
using Wellazo.Data.Entity.Core;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    [Table("subjects")]
    public class Subject : BaseObject<Guid>
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 老编号
        /// </summary>
        public string OldCode { get; set; }

        [NotMapped]
        public string DatabaseName { get; set; }

        /// <summary>
        /// 所属知识点树的根
        /// </summary>
        public Knowledge Root { get; set; }

        /// <summary>
        /// 次序
        /// </summary>
        public int Order { get; set; }
    }
}
