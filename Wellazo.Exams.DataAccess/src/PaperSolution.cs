/*
 * Describes an exam solution: its name, duration, product and subject codes, and the question
 * types it uses. The two question-type arrays split those types into operation and non-operation
 * types, each ordered by its Order value and with repeats removed. Each array is computed on first
 * read and cached, so question types added to SolutionQuestiontypes afterwards do not appear in an
 * array already read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wellazo.Data.Entity.Core;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    [Table("PaperSolutions")]
    public class PaperSolution : BaseObject<Guid>
    {
        public int ExamTimeSpan { get; set; }
        public string Name { get; set; }
        public Guid ProductId { get; set; }
        public string SubjectCode { get; set; }

        public string StudentExamNo { get; set; }

        public System.Collections.Generic.IList<SolutionQuestionType> SolutionQuestiontypes { get; } = new List<SolutionQuestionType>();
        private QuestionType[] _WithoutAttachmentQuestionType { get; set; } = null;
        private QuestionType[] _WithAttachmentQuestionType { get; set; } = null;
        public QuestionType[] WithoutAttachmentQuestionType
        {
            get
            {
                // Orders first and then removes repeats, while WithAttachmentQuestionType removes
                // repeats before ordering; both results are ascending by Order.
                return _WithoutAttachmentQuestionType
                    = _WithoutAttachmentQuestionType ?? (from o in SolutionQuestiontypes
                                                         where !o.QuestionType.IsOperationType
                                                         select o.QuestionType).OrderBy(o => o.Order).Distinct().ToArray();
            }
        }

        public QuestionType[] WithAttachmentQuestionType
        {
            get
            {
                return _WithAttachmentQuestionType
                    = _WithAttachmentQuestionType ?? (from o in SolutionQuestiontypes
                                                      where o.QuestionType.IsOperationType
                                                      select o.QuestionType).Distinct().OrderBy(o => o.Order).ToArray();
            }
        }
    }
}
