using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Data.Entity;
using QuestionBankContext = Wellazo.Exams.QuestionBankContext;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Xunit;

namespace Exams.Tests
{
    /// <summary>
    /// The question bank (003) on a SQLite file each test creates.
    /// </summary>
    public class BankTests
    {
        private static string NewBankFile() => Path.Combine(Path.GetTempPath(), "bank-" + Guid.NewGuid().ToString("N") + ".db");

        private static ExamDbContext Open(string file) => new ExamDbContext("Data Source=" + file);

        /// <summary>
        /// One subject with two question types: choice (3 sets numbered 5, 7, 9; set 9 has a single
        /// question) and an operation type (2 sets numbered 1, 2); the paper takes 2 choices and 1
        /// operation question.
        /// </summary>
        private static void FillBank(string file)
        {
            using (var db = Open(file))
            {
                var subject = new Subject { Name = "二级MS Office", OldCode = "12" };
                var choice = new QuestionType { No = 1, Name = "选择题", Order = 1 };
                var word = new QuestionType { No = 10, Name = "Word", Order = 2, IsOperationType = true };
                var solution = new PaperSolution { Name = "模拟卷", ExamTimeSpan = 120 };
                solution.SolutionQuestiontypes.Add(new SolutionQuestionType { Subject = subject, QuestionType = choice, Order = 1, Count = 2, Score = 1, TotalCount = 3 });
                solution.SolutionQuestiontypes.Add(new SolutionQuestionType { Subject = subject, QuestionType = word, Order = 2, Count = 1, Score = 20, TotalCount = 2 });
                db.Solutions.Add(solution);
                foreach (var (type, setNo, count) in new[] { (choice, 5, 2), (choice, 7, 2), (choice, 9, 1), (word, 1, 1), (word, 2, 1) })
                {
                    for (int i = 0; i < count; i++)
                    {
                        var q = new Question { Title = $"{type.Name} {setNo}-{i}", QuestionType = type, Subject = subject, DefaultSetNo = setNo };
                        db.SetInfos.Add(new SetNoInfo { No = setNo, Order = i, Question = q });
                    }
                }
                db.SaveChanges();
            }
        }

        [Fact]
        public void NewBankGetsItsTablesAndKeepsWhatIsSaved()
        {
            var file = NewBankFile();
            try
            {
                using (var db = Open(file))
                {
                    Assert.Empty(db.Questions.ToList());
                    // No paper layout yet: MaxSetNo has nothing to take the maximum of.
                    Assert.Throws<InvalidOperationException>(() => db.MaxSetNo);
                    var tables = db.Database.SqlQuery<string>("SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name").ToList();
                    Assert.Equal(new[] { "Historys", "Knowledges", "PaperSolutions", "QuestionTypes", "Questions", "SetNoInfos", "SolutionQuestionTypes", "subjects" }, tables);
                }
                FillBank(file);
                // Reopened: the existing tables are kept with their rows.
                using (var db = Open(file))
                {
                    Assert.Equal(7, db.Questions.Count());
                    Assert.Equal(2, db.MaxSetNo); // operation types decide: 2, not the choices' 3
                    var q = db.Questions.Include(nameof(Question.QuestionType)).Single(o => o.Title == "Word 2-0");
                    Assert.True(q.QuestionType.IsOperationType);
                    Assert.Equal(2, q.DefaultSetNo);
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void KnowledgeTreeTotalsQuestionsUpTheTree()
        {
            var file = NewBankFile();
            try
            {
                using (var db = Open(file))
                {
                    var root = new Knowledge { Name = "Office" };
                    var word = new Knowledge { Name = "文字处理", Parent = root };
                    var excel = new Knowledge { Name = "电子表格", Parent = root };
                    var subject = new Subject { Name = "一级", OldCode = "3", Root = root };
                    var choice = new QuestionType { No = 1, Name = "选择题" };
                    var solution = new PaperSolution();
                    solution.SolutionQuestiontypes.Add(new SolutionQuestionType { Subject = subject, QuestionType = choice, Count = 1 });
                    db.Solutions.Add(solution);
                    db.Questions.Add(new Question { Knowledge = word, QuestionType = choice, Subject = subject, ExtractionTimes = 1 });
                    db.Questions.Add(new Question { Knowledge = word, QuestionType = choice, Subject = subject, ErrorTimes = 2 });
                    db.Questions.Add(new Question { Knowledge = excel, QuestionType = choice, Subject = subject, ExtractionTimes = 3, ErrorTimes = 1 });
                    db.Questions.Add(new Question { Knowledge = root, QuestionType = choice, Subject = subject });
                    db.SaveChanges();
                }
                using (var db = Open(file))
                {
                    var solution = db.Solutions.Include("SolutionQuestiontypes.QuestionType").Include("SolutionQuestiontypes.Subject.Root").Single();
                    Knowledge.Knowledges = null;
                    var trees = Knowledge.KnowledgeTree(db, solution);

                    var tree = Assert.Single(trees).Value;
                    Assert.Equal("Office", tree.Root.Value.Name);
                    var names = tree.DepthFirstTraversal().Select(n => n.Value.Name).ToList();
                    Assert.Contains("文字处理", names);
                    Assert.Contains("电子表格", names);

                    var type = db.Set<QuestionType>().Local.Single();
                    var root = Knowledge.Knowledges.Single(k => k.Name == "Office");
                    var word = Knowledge.Knowledges.Single(k => k.Name == "文字处理");
                    Assert.Equal(2, word.TotalCount[type]);
                    Assert.Equal(4, root.TotalCount[type]);          // own 1 + 2 + 1
                    Assert.Equal(2, root.TotalExcisedCount[type]);   // questions drawn at least once
                    Assert.Equal(2, root.TotalErrorCount[type]);     // questions answered wrong at least once
                }
            }
            finally { Knowledge.Knowledges = null; File.Delete(file); }
        }

        [Fact]
        public void DrawnPaperFollowsTheSetNumberRules()
        {
            var file = NewBankFile();
            try
            {
                FillBank(file);
                using (var db = Open(file))
                {
                    var bank = new QuestionBankContext(db);
                    Assert.Equal(2, bank.MaxSetCount);
                    var choice = bank.PaperSolution.WithoutAttachmentQuestionType.Single();
                    var word = bank.PaperSolution.WithAttachmentQuestionType.Single();

                    // Set 1: the choice section has more sets (3) than the paper (2), so set 1 takes
                    // its 2nd set, numbered 7; the Word section takes its 1st.
                    var paper = bank.ExtractQuestionAlgorithm.Extract(1);
                    Assert.Equal(new[] { "选择题 7-0", "选择题 7-1" }, paper[choice].Select(q => q.Title));
                    Assert.Equal(new[] { "Word 1-0" }, paper[word].Select(q => q.Title));
                    Assert.Equal(new[] { 1, 2, 3 }, paper.SelectMany(g => g.Value).Select(q => q.QuestionNo));
                    Assert.All(paper[word], q => Assert.Equal(20m, q.Score));

                    // Set 2: set 9 has one choice question; the missing one comes from the next set,
                    // wrapping to the first (5), so the paper still has 2 different choices.
                    paper = bank.ExtractQuestionAlgorithm.Extract(2);
                    var choices = paper[choice].Select(q => q.Title).ToList();
                    Assert.Equal(2, choices.Count);
                    Assert.Equal("选择题 9-0", choices[0]);
                    Assert.StartsWith("选择题 5-", choices[1]);
                    Assert.Equal(new[] { "Word 2-0" }, paper[word].Select(q => q.Title));

                    paper = bank.ExtractQuestionAlgorithm.Extract(out int setNo);
                    Assert.InRange(setNo, 1, 2);
                    Assert.Equal(3, paper.SelectMany(g => g.Value).Select(q => q.Id).Distinct().Count());
                }

                // A second choice section after Word: set 9 has nothing left for it, so both
                // choice sections top up from set 5 and must take different questions.
                using (var db = Open(file))
                {
                    var first = db.Set<SolutionQuestionType>().Include(nameof(SolutionQuestionType.QuestionType)).Include(nameof(SolutionQuestionType.Subject)).Single(o => o.Order == 1);
                    db.Solutions.Single().SolutionQuestiontypes.Add(new SolutionQuestionType { Subject = first.Subject, QuestionType = first.QuestionType, Order = 3, Count = 1, Score = 1, TotalCount = 3 });
                    db.SaveChanges();
                }
                using (var db = Open(file))
                {
                    var ids = new QuestionBankContext(db).ExtractQuestionAlgorithm.Extract(2).SelectMany(g => g.Value).Select(q => q.Id).ToList();
                    Assert.Equal(4, ids.Count);
                    Assert.Equal(4, ids.Distinct().Count());
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void AnswersScoresAndHistoryAreSaved()
        {
            var file = NewBankFile();
            try
            {
                FillBank(file);
                using (var db = Open(file))
                {
                    var bank = new QuestionBankContext(db);
                    var questions = bank.ExtractQuestionAlgorithm.Extract(1).SelectMany(g => g.Value).ToList();
                    foreach (var q in questions)
                    {
                        q.StudentAnswer = "A";
                        q.GradeScore = q.Score;
                        q.ExtractionTimes++;
                        db.ExamHistory.Add(new ExamHistory { Question = q, SetNo = 1, LastScore = 22, TotalScore = 22, ExamTimes = 1, LastExamTime = DateTime.Now, VirtualExam = true });
                    }
                    db.SaveChanges();
                }
                using (var db = Open(file))
                {
                    var answered = db.Questions.Where(q => q.StudentAnswer == "A").ToList();
                    Assert.Equal(3, answered.Count);
                    Assert.Equal(22m, answered.Sum(q => q.GradeScore));
                    Assert.All(answered, q => Assert.Equal(1, q.ExtractionTimes));
                    // As the client's exam pages read it: mock exams grouped by set number.
                    var bySet = db.ExamHistory.Where(v => v.VirtualExam).GroupBy(v => v.SetNo).ToList();
                    Assert.Equal(1, Assert.Single(bySet).Key);
                    Assert.Equal(3, db.ExamHistory.Include(nameof(ExamHistory.Question)).Count(h => h.Question.StudentAnswer == "A"));
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ReopenedBankFindsQuestionsByTheirIds()
        {
            var file = NewBankFile();
            try
            {
                FillBank(file);
                using (var db = Open(file))
                {
                    var knowledge = new Knowledge { Name = "文字处理" };
                    db.Questions.Include(nameof(Question.QuestionType)).Single(o => o.Title == "Word 2-0").Knowledge = knowledge;
                    db.SaveChanges();
                }
                using (var db = Open(file))
                {
                    var question = db.Questions.Include(nameof(Question.QuestionType)).Single(o => o.Title == "Word 2-0");
                    var id = question.Id;
                    var tid = question.QuestionType.Id;
                    Assert.Same(question, db.Questions.Where(o => o.Id == id).Single());
                    // The special-practice page's query: the questions of one type by the type's Id.
                    Assert.Equal(2, db.Questions.Where(o => o.QuestionType.Id == tid).Count());
                    var knowledge = db.Set<Knowledge>().Single();
                    Assert.Same(question, Assert.Single(knowledge.GetQuestion(db, new[] { knowledge })));
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ChoicesAreReadAsGbk()
        {
            var xml = "<choice><items><it Id=\"1\">文字处理</it><it Id=\"2\">电子表格</it></items></choice>";
            var choice = ChoiceItem.ParseFrom(Encoding.GetEncoding(936).GetBytes(xml));
            Assert.Equal(new[] { "文字处理", "电子表格" }, choice.Items.Select(i => i.Content));
            Assert.Null(ChoiceItem.ParseFrom(null));
        }
    }
}
