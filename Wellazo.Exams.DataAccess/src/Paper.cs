/*
 * Stores a paper whose structure is described by XML, with its creation time and a usage count
 * starting at zero.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Wellazo.Data.Entity.Core;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    ///  试题
    /// </summary>
    [Table("papers")]
    public class Paper : BaseObject<Guid>
    {

        /// <summary>
        ///  定义试题组成的XML
        /// </summary>
        public string PaperDefine { get; set; }

        public DateTime Create { get; set; }
        /// <summary>
        ///  试题使用的次数
        /// </summary>
        public int UserTimes { get; set; } = 0;
    }
}
