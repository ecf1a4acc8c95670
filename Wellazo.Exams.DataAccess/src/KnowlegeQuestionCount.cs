/*
 * Holds six integer counts: three Total values paired with matching plain counts for questions,
 * Excise and Error.
 */
namespace Wellazo.Exams.DataAccess
{
    public class KnowlegeQuestionCount
    {
        public int TotalCount { get; set; }
        public int TotalExciseCount { get; set; }
        public int TotalErrorCount { get; set; }
        public int Count { get; set; }
        public int ExciseCount { get; set; }
        public int ErrorCount { get; set; }       
    }
}
