/*
 * Plain holder that maps each question type to a question count.
 */
using System.Collections.Generic;

namespace Wellazo.Exams.DataAccess
{
    public class QuestionTypeCount
    {
        public IDictionary<QuestionType, int> QuestionCount { get; set; }
    }
}
