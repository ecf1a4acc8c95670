using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.Client;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Xunit;

namespace ExamClient.Tests
{
    /// <summary>
    /// An operation question's grade as the exam form runs it: UCOperation's 评分 calls the exam
    /// bar's Commit, which grades through ScoreFactory in the student folder, keeps the score and
    /// message on the question, saves the bank and raises Committed for the score report.
    /// </summary>
    public class ExamBarTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "exambar-" + Guid.NewGuid().ToString("N"));
        private string Bank => Path.Combine(dir, "bank.db");

        public ExamBarTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Singleton<GlobalVar>.Instance<GlobalVar>().DbContext?.Dispose();
            Directory.Delete(dir, true);
        }

        private ExamDbContext Open() => new ExamDbContext("Data Source=" + Bank);

        /// <summary>Writes the one question "q" to a new bank.</summary>
        private void AddQuestion(QuestionType type, string rule, decimal score, string studentAnswer = null)
        {
            using (var db = Open())
            {
                db.Questions.Add(new Question { Title = "q", QuestionType = type, Answer = rule, Score = score, StudentAnswer = studentAnswer, GradeScore = 7 });
                db.SaveChanges();
            }
        }

        /// <summary>Commits the question through an exam bar over the student folder dir, as the exam form does.</summary>
        private (Question question, Question committed) Commit()
        {
            var db = Open();
            Singleton<GlobalVar>.Instance<GlobalVar>().DbContext = db;
            var q = db.Questions.Include(o => o.QuestionType).Single();
            var questions = new GroupDictionary<QuestionType, Question>();
            if (q.QuestionType != null) questions.Add(q.QuestionType, q);
            Question committed = null;
            using (var bar = new ExamBar(questions, 1, dir))
            {
                bar.Committed += (s, e) => committed = e.Question;
                bar.Commit(q);
            }
            return (q, committed);
        }

        private decimal SavedGradeScore()
        {
            using (var db = Open()) return db.Questions.Single().GradeScore;
        }

        [Fact]
        public void FillInQuestionIsGradedFromTheCandidatesBlanks()
        {
            var rule = "<Rules xmlns=\"http://d.wellazo123.com/exam/FillRules.xsd\"><Item><Match Value=\"北京\"/></Item><Item><Match Value=\"42\"/></Item></Rules>";
            AddQuestion(new QuestionType { No = 1101, Name = "填空题", IsOperationType = true }, rule, 10, "北京\r\n41");

            var (q, committed) = Commit();

            Assert.Equal(5m, q.GradeScore);
            Assert.Equal("第2题不正确。", q.ErrorMessage);
            Assert.Same(q, committed);
            Assert.Equal(5m, SavedGradeScore());
        }

        [Fact]
        public void WindowsFileOperationQuestionIsGradedInTheStudentFolder()
        {
            AddQuestion(new QuestionType { No = 12, Name = "Windows", IsOperationType = true }, "MD #\\NEWDIR 1\r\nMD #\\OTHER 1", 10);
            Directory.CreateDirectory(Path.Combine(dir, "NEWDIR"));

            var (q, _) = Commit();

            Assert.Equal(5m, q.GradeScore);
            Assert.Contains("创建文件/文件夹错误", q.ErrorMessage);
            Assert.Equal(5m, SavedGradeScore());
        }

        /// <summary>
        /// ScoreFactory has a grader for every type number (unknown ones grade program output); it
        /// makes none when the question has no type, and the bar then gives 0 with its own message.
        /// </summary>
        [Fact]
        public void QuestionWithNoGraderScoresZeroAndSaysSo()
        {
            AddQuestion(null, "MD #\\NEWDIR 1", 10);
            var (q, committed) = Commit();

            Assert.Equal(0m, q.GradeScore);
            Assert.Equal("该题型没有评分程序。", q.ErrorMessage);
            Assert.Same(q, committed);
            Assert.Equal(0m, SavedGradeScore());
        }
    }
}
