/*
 * Models a knowledge point stored in the Knowledges table, linked to a parent and children, and
 * keeps process-wide static caches of all knowledge points and of per-subject trees. KnowledgeTree
 * loads every knowledge point once, attaches per-question-type counts of questions, extracted
 * questions and questions with errors, then builds a tree for each subject used by a paper
 * solution. The TotalCount, TotalErrorCount and TotalExcisedCount properties sum those counts
 * recursively down Children, so KnowledgeTree must have filled TotalCountOfQuestion for the whole
 * subtree before they are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Wellazo.Data.Entity.Core;
using Wellazo.Collections;
using Wellazo.Collections.Trees;
using System.Data.Entity;
using Wellazo.Exams.DataAccess.Contexts;

namespace Wellazo.Exams.DataAccess
{
    [Table("Knowledges")]
    public class Knowledge : BaseObject<Guid>
    {
        [NotMapped]
        private Subject _subject { get; set; } = null;
        [NotMapped]
        public Subject Subject
        {
            // A node without its own subject inherits the nearest ancestor's subject by walking up
            // Parent; if no ancestor has one, the result is null.
            get { return _subject ?? (Parent != null ? Parent.Subject : null); }
            set { _subject = value; }
        }

        /// <summary>
        /// 所有知识点列表
        ///  元素中的 Child和Parent属性已经加载好
        /// </summary>
        public static System.Collections.Generic.IList<Knowledge> Knowledges {
            // Filled once by KnowledgeTree and then reused; setting it back to null makes the next
            // KnowledgeTree call reload from the database.
            get; set;
        } = null;

        /// <summary>
        /// Built on the first KnowledgeTree call and returned unchanged afterwards, so later calls
        /// get the trees of the first paper solution passed in.
        /// </summary>
        private static IDictionary<Subject, Tree<Knowledge>> KnowledgeOfSubject { get; set; } = null;

        /// <summary>
        ///  知识点名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///  父知识点
        /// </summary>
        public Knowledge Parent { get; set; }

        [NotMapped]
        public System.Collections.Generic.IDictionary<QuestionType, int> TotalCount
        {
            get
            {
                // This is the node's own count dictionary, not a copy, so the loop stores the
                // running totals on its entries before projecting them.
                var r = this.TotalCountOfQuestion;
                foreach (var key in r.Keys)
                {
                    r[key].TotalCount = r[key].Count;
                    foreach (var child in this.Children)
                    {
                        // Each child must be non-null in Children and hold an entry for every key
                        // of this node; KnowledgeTree gives every loaded knowledge an entry for
                        // every question type. Example: own Count 2 and two leaf children with 3
                        // and 1 give 6.
                        r[key].TotalCount += child.TotalCount[key];
                    }
                }
                return r.ToDictionary(o => o.Key, o => o.Value.TotalCount);
            }
        }

        public System.Collections.Generic.IDictionary<QuestionType, int> TotalErrorCount
        {
            get
            {
                var r = this.TotalCountOfQuestion;
                foreach (var key in r.Keys)
                {
                    r[key].TotalErrorCount = r[key].ErrorCount;
                    foreach (var child in this.Children)
                    {
                        // Same recursion as TotalCount, over ErrorCount.
                        r[key].TotalErrorCount += child.TotalErrorCount[key];
                    }
                }
                return r.ToDictionary(o => o.Key, o => o.Value.TotalErrorCount);
            }
        }

        [NotMapped]
        public System.Collections.Generic.IDictionary<QuestionType, int> TotalExcisedCount
        {
            get
            {
                var r = this.TotalCountOfQuestion;
                foreach (var key in r.Keys)
                {
                    r[key].TotalExciseCount = r[key].ExciseCount;
                    foreach (var child in this.Children)
                    {
                        // Same recursion as TotalCount, over ExciseCount.
                        r[key].TotalExciseCount += child.TotalExcisedCount[key];
                    }
                }
                return r.ToDictionary(o => o.Key, o => o.Value.TotalExciseCount);
            }
        }

        /// <summary>
        ///  源语言编码
        /// </summary>
        public string SourceCode { get; set; }

        /// <summary>
        ///  子知识点列表
        /// </summary>
        public System.Collections.Generic.IList<Knowledge> Children { get; set; } = null;

        [NotMapped]
        public System.Collections.Generic.IList<QuestionType> QuestionTypes { get; set; } = null;

        public static IDictionary<Subject, Tree<Knowledge>> KnowledgeTree(ExamDbContext context, PaperSolution papersolution)
        {

            // The database is read only while the static cache is empty; later calls reuse it even
            // with a different context.
            if (Knowledges == null)
            {
                var knowledges = context.Set<Knowledge>()
                    .Include(o => o.Parent)
                    .Include(o => o.Children)
                    .ToList();
                var qt = context.Set<QuestionType>().ToArray();
                // Counting runs in the database per (question type, knowledge) pair: all
                // questions, those extracted at least once, and those with at least one error; the
                // rows are then grouped by knowledge in memory.
                var qus = context.Set<Question>()
                                .GroupBy(
                                    v => new
                                    {
                                        v.QuestionType,
                                        v.Knowledge
                                    })
                                .Select(m => new
                                {
                                    m.Key,
                                    Count = m.Count(),
                                    Excised = m.Count(v => v.ExtractionTimes > 0),
                                    ErrorCount = m.Count(v => v.ErrorTimes > 0)
                                })
                                .ToList()
                                .GroupBy(g => g.Key.Knowledge);
                foreach (var k in knowledges)
                {
                     // Every knowledge gets a fresh count object for every question type, so types
                     // with no questions still have an entry and the recursive totals can look up
                     // any key on a child.
                     foreach(var t in qt)
                    {
                        k.TotalCountOfQuestion.Add(t, new KnowlegeQuestionCount());
                    }
                }
                foreach (var g in qus)
                {
                    var counts = g.ToDictionary(o => o.Key.QuestionType, o => o.Count);
                    var excises = g.ToDictionary(o => o.Key.QuestionType, o => o.Excised);
                    var errors = g.ToDictionary(o => o.Key.QuestionType, o => o.ErrorCount);
                    foreach (var t in qt)
                    {
                        // g.Key is the knowledge entity from the grouped query; the context
                        // returns the instance it already tracks from the list loaded above, so
                        // the counts land on the objects stored in Knowledges. Example: 3
                        // questions of one type, 1 extracted and 2 with errors give Count 3,
                        // ExciseCount 1, ErrorCount 2; absent types keep their fresh entry.
                        var kqc = g.Key.TotalCountOfQuestion[t];
                        if (counts.ContainsKey(t))
                            kqc.Count = counts[t];
                        if(excises.ContainsKey(t))
                            kqc.ExciseCount = excises[t];
                        if(errors.ContainsKey(t))
                            kqc.ErrorCount = errors[t];
                    }
                }
                Knowledges = knowledges;
            }
            if (KnowledgeOfSubject == null)
            {
                KnowledgeOfSubject = new ListDictionary<Subject, Tree<Knowledge>>();
                // Maps each non-root knowledge to its parent; root knowledge points have no entry.
                var parents = Knowledges.Where(o => o.Parent != null).ToDictionary(o => o, o => o.Parent);
                // Only subjects reached through non-operation question types and having a root
                // knowledge are given a tree, each once.
                foreach (var sub in (from v in papersolution.SolutionQuestiontypes
                                     where !v.QuestionType.IsOperationType
                                     select v.Subject).Where(x => x.Root != null).Distinct())
                {
                    var tree = Tree<Knowledge>.CreateFrom(parents, sub.Root, false);
                    KnowledgeOfSubject.Add(sub, tree);
                }
            }

            return KnowledgeOfSubject;
        }

        [NotMapped]
        public bool IsSubject { get; set; }

        [NotMapped]
        private IDictionary<QuestionType, KnowlegeQuestionCount> _totalCount { get; set; } = new Dictionary<QuestionType, KnowlegeQuestionCount>();
        [NotMapped]
        public IDictionary<QuestionType, KnowlegeQuestionCount> TotalCountOfQuestion
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        private System.Collections.Generic.IList<Question> _Questions { get; } = new System.Collections.Generic.List<Question>();
        public System.Collections.Generic.IList<Question> Questions
        {
            get { return _Questions; }
          }
        /// <summary>
        /// Returns questions whose knowledge id is in the given list, independent of this instance;
        /// the query runs lazily when enumerated, so dbContext must still be open then. An empty
        /// list yields nothing.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Question> GetQuestion(ExamDbContext dbContext, System.Collections.Generic.IList<Knowledge> knowledges)
        {
            List<Guid> ids = knowledges.Select(o => o.Id).ToList();
            foreach (var question in dbContext.Questions.Where(o => ids.Contains(o.Knowledge.Id)))
            {
                yield return question;
            }
        }

    }
}
