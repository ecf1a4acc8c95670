/*
 * Loads the first paper solution, the per-entry total counts and every set record from the
 * database context, and wires them into one ExtractQuestionAlgorithm built in the constructor.
 */
namespace  Wellazo.Exams
{
    using System.Collections.Generic;
    using System.Linq;
    using Wellazo.Exams.DataAccess;
    using Wellazo.Exams.DataAccess.Contexts;
    using Wellazo.Exams.Dratetra;
    using System.Data.Entity;

    public class QuestionBankContext
    {
        public int MaxSetCount { get; private set; }

        public ExtractQuestionAlgorithm ExtractQuestionAlgorithm { get; private set; }

        public Dictionary<SolutionQuestionType, int> QuestionTypeCount { get; private set; } = new Dictionary<SolutionQuestionType, int>();
        public ExamDbContext ExamDbContext { get; private set; }
        public PaperSolution PaperSolution { get; private set; }

        private ExtractQuestionAlgorithm CreateExatractAlgorithm()
        {
            ExtractQuestionAlgorithm alg = new ExtractQuestionAlgorithm();
            // MaxSetCount is filled here rather than in the constructor body.
            alg.MaxSetNo = this.MaxSetCount = this.ExamDbContext.MaxSetNo;
            alg.QuestionTypeQuestionCount = this.QuestionTypeCount;
            // Loads every set record with its question's type and subject, since the algorithm
            // filters on those Ids in memory.
            alg.SetInfos = this.ExamDbContext.SetInfos.Include(o => o.Question.QuestionType).Include(o => o.Question.Subject).ToList();
            alg.PaperSolution = this.PaperSolution;
            return alg;
        }

        public QuestionBankContext(ExamDbContext dbContext)
        {
            this.ExamDbContext = dbContext;          
            // Null if no solution row exists; Extract would then throw a NullReferenceException.
            this.PaperSolution = this.ExamDbContext.Solutions.Include(o => o.SolutionQuestiontypes.Select(x => x.QuestionType)).Include(o => o.SolutionQuestiontypes.Select(x => x.Subject)).FirstOrDefault();
            // Extract looks this up with each PaperSolution entry, so a missing key throws
            // KeyNotFoundException.
            this.QuestionTypeCount = this.ExamDbContext.Set<SolutionQuestionType>().ToDictionary(o => o, o => o.TotalCount);

            // Must run last: it reads PaperSolution and QuestionTypeCount set above.
            this.ExtractQuestionAlgorithm = CreateExatractAlgorithm();           
        }
    }
}
