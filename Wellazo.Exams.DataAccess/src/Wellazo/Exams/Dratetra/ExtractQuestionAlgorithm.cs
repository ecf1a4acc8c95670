/*
 * Picks a paper's questions from stored sets: each PaperSolution entry maps the set number to one
 * of the sets for its question type and subject, takes Count questions in set order, tops up from
 * the next set if short, and groups them by QuestionType. MaxSetNo, SetInfos, PaperSolution and
 * QuestionTypeQuestionCount must be set before Extract.
 */
namespace Wellazo.Exams.Dratetra
{
    using Wellazo.Exams.DataAccess;
    using Wellazo.Collections;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ExtractQuestionAlgorithm
    {
        public int MaxSetNo { get; set; }

        public IList<SetNoInfo> SetInfos { get; set; }
        public PaperSolution PaperSolution { get; set; }

        public Dictionary<SolutionQuestionType, int> QuestionTypeQuestionCount { get; set; }

        /// <summary>
        /// Questions placed on the current paper; Extract(int) resets it, and fills skip them.
        /// </summary>
        private HashSet<Question> usedQuestions = new HashSet<Question>();

        public GroupDictionary<QuestionType, Question> Extract(
            out int setno)
        {
            Dictionary<QuestionType, List<Question>> data = new Dictionary<QuestionType, List<Question>>();

            Random rn = new Random(DateTime.Now.Millisecond);
            // setno falls in 1..MaxSetNo, since Next(MaxSetNo) yields 0..MaxSetNo-1.
            setno = rn.Next(this.MaxSetNo) + 1;

            return this.Extract(setno);
        }

        public GroupDictionary<QuestionType, Question> Extract(int setno, QuestionType[] qt)
        {
            GroupDictionary<QuestionType, Question> data = new GroupDictionary<QuestionType, Question>();

            // Keeps only the listed types' groups from a full extraction.
            GroupDictionary<QuestionType, Question> dx = Extract(setno);
            for (int i = 0; i < qt.Length; i++)
            {
                data.Add(qt[i], dx[qt[i]]);
            }

            return data;
        }

        private int fillSetNo(QuestionType qt, Subject subject, int setno)
        {
            // Returns the setno-th smallest distinct set number for this type and subject: with
            // {3, 5, 9}, setno 2 gives 5 and setno 4 gives 0, which matches no set.
            return this.SetInfos.Where(o => o.Question.QuestionType.Id == qt.Id && o.Question.Subject.Id == subject.Id).Select(o => o.No).Distinct().OrderBy(o => o).Skip(setno - 1).FirstOrDefault();
        }

        private void FillQuestion(IList<Question> q, SolutionQuestionType r, int setno, int less)
        {
            // Next set position, wrapping to 1 at the entry's configured count; the added
            // questions are marked used by the caller.
            int qtSetNo = fillSetNo(r.QuestionType, r.Subject, setno == QuestionTypeQuestionCount[r] ? 1 : setno + 1);

            foreach (var qs in this.SetInfos.Where(o => o.Question.QuestionType.Id == r.QuestionType.Id && o.No == qtSetNo && o.Question.Subject.Id == r.Subject.Id).Select(o => o.Question).Where(o => !this.usedQuestions.Contains(o)).OrderBy(o => o.Id).Take(less).ToList())
            {
                q.Add(qs);
            }
        }



        public GroupDictionary<QuestionType, Question> Extract(
           int setno)
        {
            GroupDictionary<QuestionType, Question> data = new GroupDictionary<QuestionType, Question>();

            Dictionary<SolutionQuestionType, float> points = PaperSolution.SolutionQuestiontypes.ToDictionary(o => o, o => o.Score);

            IDictionary<int, int> selecteds = new Dictionary<int, int>();
            this.usedQuestions = new HashSet<Question>();

            foreach (SolutionQuestionType sqt in PaperSolution.SolutionQuestiontypes.OrderBy(o => o.Order * 10000 + o.QuestionType.No))
            {
                // Type No 2 and OldCode "15" give 20015; entries sharing a type and subject take
                // successive slices of the same set.
                int index = sqt.QuestionType.No * 10000 + int.Parse(sqt.Subject.OldCode);
                if (!selecteds.ContainsKey(index))
                {
                    selecteds.Add(index, 0);
                }

                Guid qtypid = sqt.QuestionType.Id;
                Guid subid = sqt.Subject.Id;
                // Count 3, setno 5: (4 % 3) + 1 = 2; count 12, MaxSetNo 10, setno 5: 12 - 10 + 5 =
                // 7. A count of 0 throws DivideByZeroException.
                int current = this.QuestionTypeQuestionCount[sqt] > this.MaxSetNo ? this.QuestionTypeQuestionCount[sqt] - this.MaxSetNo + setno : 
                    (setno - 1) % this.QuestionTypeQuestionCount[sqt] + 1;
                int qtSetNo = fillSetNo(sqt.QuestionType, sqt.Subject, current); 

                var set = this.SetInfos.Where(o => o.Question.QuestionType.Id == qtypid && o.No == qtSetNo && o.Question.Subject.Id == subid).OrderBy(o => o.Order).Select(o => o.Question).Skip(selecteds[index]).Take(sqt.Count);

                 var qs = set.ToList();

                // Advances by the requested Count even when fewer questions were found.
                selecteds[index] += sqt.Count;

                //选择不够的题n
                int less = sqt.Count - qs.Count;
                if (less > 0)
                {
                    FillQuestion(qs, sqt, current, less);
                }

                foreach (var q in qs)
                {
                    // These are the instances in SetInfos, so score and reset state are written on
                    // them in place.
                    q.Score = (decimal)points[sqt];
                    q.IsDone = false;
                    q.IsMarked = false;
                    q.StudentAnswer = null;
                    this.usedQuestions.Add(q);
                    data.Add(sqt.QuestionType, q);
                }
            }

            // Numbers run across all groups in the dictionary's enumeration order.
            int seqno = 1;
            foreach (var qt in data)
            {
                foreach (var q in qt.Value)
                {
                    q.QuestionNo = seqno++;
                }
            }
            return data;
        }
    }


}
