/*
 * Entity stored in QuestionSets that pairs a set number with question ids held as one string.
 */
using Wellazo.Data.Entity.Core;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    [Table("QuestionSets")]
    public class QuestionSet : BaseObject<Guid>
    {
        public string QuestionIds { get; set; }

        public int SetNo { get; set; }
    }
}
