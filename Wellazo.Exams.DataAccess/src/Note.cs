/*
 * Groups a titled note's content, creation date and a count; as an entity-framework complex type
 * it is stored in its owner's columns.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    [ComplexType]
    public class Note
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime CreateDate { get; set; }
        public int Times { get; set; }
    }
}
