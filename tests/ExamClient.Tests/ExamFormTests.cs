using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.Client;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Controls;
using Xunit;

namespace ExamClient.Tests
{
    /// <summary>
    /// The exam form's WinForms parts as the client joins them: the answers of choice and fill-in
    /// questions (开始作答, AnswerForm), and the set's history when its exam bar closes. The exam
    /// form itself, WinFormStarter and the licence module name WPF types, which Mono cannot load.
    /// </summary>
    public class ExamFormTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "examform-" + Guid.NewGuid().ToString("N"));
        private readonly ExamDbContext db;

        public ExamFormTests()
        {
            Directory.CreateDirectory(dir);
            db = new ExamDbContext("Data Source=" + Path.Combine(dir, "bank.db"));
            Singleton<GlobalVar>.Instance<GlobalVar>().DbContext = db;
        }

        public void Dispose()
        {
            db.Dispose();
            Directory.Delete(dir, true);
        }

        private static Question Choice(QuestionType type, string title) => new Question
        {
            Title = @"{\rtf1 " + title + "}",
            QuestionType = type,
            Answer = "2",
            Score = 1,
            SourceAttach = Encoding.GetEncoding(936).GetBytes(@"<choice><items><it Id=""1"">{\rtf1 A}</it><it Id=""2"">{\rtf1 B}</it></items></choice>"),
        };

        /// <summary>The questions saved to the bank, grouped by type as a drawn set is.</summary>
        private GroupDictionary<QuestionType, Question> Set(params Question[] questions)
        {
            db.Questions.AddRange(questions);
            db.SaveChanges();
            var set = new GroupDictionary<QuestionType, Question>();
            foreach (var q in questions) set.Add(q.QuestionType, q);
            return set;
        }

        private static IEnumerable<T> All<T>(Control c) => c.Controls.Cast<Control>().SelectMany(o => (o is T t ? new[] { t } : new T[0]).Concat(All<T>(o)));

        private static void Click(Control c) => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        [Fact]
        public void ChoiceAnswersAreGradedAndCounted()
        {
            var type = new QuestionType { No = 1, Name = "选择题" };
            var right = Choice(type, "right");
            right.ErrorTimes = 1; // answered wrong before: a right answer clears it
            var set = Set(right, Choice(type, "wrong"));
            using (var bar = new ExamBar(set, 1, dir))
            using (var form = new AnswerForm(bar, set[type]))
            {
                form.Show(); // as 开始作答 shows it
                var displays = All<ChoiceQuestionControl>(form).OrderBy(o => o.Question.Title).ToList();
                displays[0].RadionButtonGroup[1].Checked = true; // B, the answer
                displays[1].RadionButtonGroup[0].Checked = true; // A
                Click(All<Button>(form).Single(o => o.Text == "交卷"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (var bank = new ExamDbContext("Data Source=" + Path.Combine(dir, "bank.db")))
            {
                right = bank.Questions.Single(o => o.Title.Contains("right"));
                var wrong = bank.Questions.Single(o => o.Title.Contains("wrong"));
                Assert.Equal((1m, "2", 1, -1), (right.GradeScore, right.StudentAnswer, right.ExtractionTimes, right.ErrorTimes));
                Assert.Equal((0m, "1", 1, 1), (wrong.GradeScore, wrong.StudentAnswer, wrong.ExtractionTimes, wrong.ErrorTimes));
            }
        }

        /// <summary>
        /// A fill-in type (one ScoreFactory grades with FillPingAdapter) is shown in the browser
        /// display, whose blanks the exam bar's Commit grades; Mono's WebBrowser has no engine, so
        /// its blanks cannot be typed in here.
        /// </summary>
        [Fact]
        public void FillInQuestionsAreShownInTheBrowserDisplay()
        {
            var type = new QuestionType { No = 1101, Name = "填空题" };
            var set = Set(new Question { Title = "北京是<input/>的首都", QuestionType = type, Score = 10 });
            using (var bar = new ExamBar(set, 1, dir))
            using (var form = new AnswerForm(bar, set[type]))
            {
                var display = Assert.Single(All<IQuestionDisplayController>(form));
                Assert.IsType<QuestionByWebBrowser>(display);
                Assert.True(display.UseGradeButton);
            }
        }

        /// <summary>Closes an exam bar over the set in the mode, after grading the question when one is given.</summary>
        private static void CloseBar(GroupDictionary<QuestionType, Question> set, ExamMode mode, string dir, Question graded)
        {
            using (var bar = new ExamBar(set, 3, dir) { ExamMode = mode })
            {
                bar.Show();
                if (graded != null) bar.Commit(graded);
                bar.Close();
            }
        }

        [Fact]
        public void ClosingAGradedSetAddsItsHistoryRow()
        {
            var type = new QuestionType { No = 12, Name = "Windows", IsOperationType = true };
            var graded = new Question { Title = "graded", QuestionType = type, Answer = "MD #\\NEWDIR 1\r\nMD #\\OTHER 1", Score = 10, ErrorTimes = -1 };
            var set = Set(graded, new Question { Title = "not graded", QuestionType = type, Score = 10 });
            Directory.CreateDirectory(Path.Combine(dir, "NEWDIR"));

            CloseBar(set, ExamMode.Comprehensive, dir, graded);
            CloseBar(set, ExamMode.Comprehensive, dir, graded);
            CloseBar(set, ExamMode.Simulate, dir, graded);
            // Special practice and an ungraded set keep no history.
            CloseBar(set, ExamMode.Evaluation, dir, graded);
            CloseBar(set, ExamMode.Comprehensive, dir, null);

            var rows = db.ExamHistory.OrderBy(o => o.VirtualExam).ThenBy(o => o.ExamTimes).ToList()
                .Select(o => (o.SetNo, o.VirtualExam, o.ExamTimes, o.LastScore, o.TotalScore));
            Assert.Equal(new[] { (3, false, 1, 5, 20), (3, false, 2, 5, 20), (3, true, 1, 5, 20) }, rows);
            // Graded below full score: practised once, counted as an error once.
            Assert.Equal((1, 1), (graded.ExtractionTimes, graded.ErrorTimes));
            var other = db.Questions.Single(o => o.Title == "not graded");
            Assert.Equal((0, 0), (other.ExtractionTimes, other.ErrorTimes));
        }
    }
}
