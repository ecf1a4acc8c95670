using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Wellazo.Collections.Trees;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra.UI.Controls;
using Wellazo.Exams.Dratetra.UserControls;
using Xunit;

namespace ExamsUI.Tests
{
    /// <summary>
    /// The WinForms controls of 023 (run under Xvfb): the choice question, the question-number
    /// badge and the knowledge tree.
    /// </summary>
    public class ControlTests
    {
        private static IEnumerable<T> All<T>(Control c) where T : Control
            => c.Controls.Cast<Control>().SelectMany(o => (o is T t ? new[] { t } : new T[0]).Concat(All<T>(o)));

        private static void Click(Control c) => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

        private static Question ChoiceQuestion(string studentAnswer) => new Question
        {
            Title = @"{\rtf1 Which?}",
            Answer = "1",
            StudentAnswer = studentAnswer,
            // the bank stores the options as GBK XML
            SourceAttach = Encoding.GetEncoding(936).GetBytes(@"<choice><items><it Id=""1"">{\rtf1 first}</it><it Id=""2"">{\rtf1 second}</it><it Id=""3"">{\rtf1 third}</it></items></choice>"),
        };

        [Fact]
        public void ChoiceControlShowsTheSavedAnswerAndStoresTheChosenOptionsBit()
        {
            var q = ChoiceQuestion("4");
            using (var control = new ChoiceQuestionControl(q, 0))
            {
                var radios = All<RadioButton>(control).OrderBy(o => (int)o.Tag).ToList();
                Assert.Equal(new[] { 1, 2, 4 }, radios.Select(o => (int)o.Tag));
                // "4" is the third option
                Assert.Same(radios[2], control.RadionButtonGroup.Checked);
                Assert.False(control.IsCorrect);

                var changed = 0;
                control.OnAnswerChnanged += (s, e) => changed++;
                radios[0].Checked = true;
                Assert.Equal("1", q.StudentAnswer);
                Assert.True(q.IsDone);
                Assert.Equal(1, changed);
                Assert.False(radios[2].Checked);
                Assert.True(control.IsCorrect);

                radios[0].Checked = false;
                control.UpdateAnswer();
                Assert.Null(q.StudentAnswer);
                Assert.False(control.IsCorrect);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("0")]
        [InlineData("x")]
        public void ChoiceControlLeavesEveryOptionUncheckedWithoutAnAnswer(string answer)
        {
            using (var control = new ChoiceQuestionControl(ChoiceQuestion(answer), 0))
            {
                Assert.Null(control.RadionButtonGroup.Checked);
                Assert.False(control.IsCorrect);
            }
        }

        [Fact]
        public void ClickingTheNumberMarksTheQuestion()
        {
            var q = ChoiceQuestion(null);
            using (var control = new ChoiceQuestionControl(q, 4))
            {
                var badge = All<UCQuestionNo>(control).Single();
                Assert.Equal(5, badge.No);
                var marked = 0;
                control.QuestionMarked += (s, e) => marked++;
                Click(badge.Controls.Find("lblNo", true).Single());
                Assert.True(q.IsMarked);
                Assert.True(badge.IsShowLine);
                Click(badge.Controls.Find("lblNo", true).Single());
                Assert.False(q.IsMarked);
                Assert.Equal(2, marked);
            }
        }

        [Fact]
        public void BadgeSizesColoursAndUnderlinesByState()
        {
            using (var badge = new UCQuestionNo())
            {
                Assert.Equal(20, badge.Width);
                Assert.Equal(DisplayMode.NoDone, badge.DisplayMode);
                Assert.False(badge.IsShowLine);
                Assert.NotNull(badge.BackgroundImage);

                badge.DisplayMode = DisplayMode.Error;
                Assert.True(badge.IsShowLine);
                // leaving Error keeps the line
                badge.DisplayMode = DisplayMode.Done;
                Assert.True(badge.IsShowLine);
                Assert.Equal(System.Drawing.Color.Red, badge.Controls.Find("lblNo", true).Single().ForeColor);

                badge.IconSize = IconSize.Large;
                Assert.Equal(30, badge.Height);
                foreach (var mode in new[] { DisplayMode.Default, DisplayMode.Fail })
                {
                    badge.DisplayMode = mode;
                    Assert.NotNull(badge.BackgroundImage);
                }
            }
        }

        private static Knowledge Node(string code, IDictionary<QuestionType, (int count, int excised)> counts, params Knowledge[] children)
        {
            var k = new Knowledge { Name = "k" + code, SourceCode = code, Children = children.ToList() };
            foreach (var c in counts)
                k.TotalCountOfQuestion[c.Key] = new KnowlegeQuestionCount { Count = c.Value.count, ExciseCount = c.Value.excised };
            return k;
        }

        [Fact]
        public void TreeRowsCountDoneOverTotalForTheChosenTypes()
        {
            var a = new QuestionType { Name = "A" };
            var b = new QuestionType { Name = "B" };
            var k1 = Node("1", new Dictionary<QuestionType, (int, int)> { { a, (3, 2) }, { b, (5, 1) } });
            var k2 = Node("2", new Dictionary<QuestionType, (int, int)> { { a, (2, 2) }, { b, (0, 0) } });
            var root = Node("0", new Dictionary<QuestionType, (int, int)> { { a, (1, 0) }, { b, (0, 0) } }, k1, k2);
            var rootNode = new TreeNode<Knowledge>(root);
            rootNode.Add(new TreeNode<Knowledge>(k1));
            rootNode.Add(new TreeNode<Knowledge>(k2));

            using (var tree = new TreeViewItem(rootNode, null, new[] { a, b }, true))
            {
                string Count(Control c) => c.Controls.Find("panelHeader", false).Single().Controls.Find("lblCount", true).Single().Text;
                var children = tree.Controls.Find("PanelChildren", false).Single().Controls.Cast<TreeViewItem>().ToList();
                Assert.Equal("5/11", Count(tree));
                Assert.Equal(new[] { "2/2", "3/8" }, children.Select(Count).OrderBy(o => o));

                // filtering one row to type A recounts it and its ancestors
                var first = children.Single(o => o.Node.Value == k1);
                first.UpdateQuestionCount(a);
                Assert.Equal("2/3", Count(first));
                Assert.Equal("4/6", Count(tree));

                tree.UpdateSubItemQustionCount(b);
                Assert.Equal(new[] { "0/0", "1/5" }, children.Select(Count).OrderBy(o => o));
                Assert.Equal(new[] { b }, children[0].SelectQuestionTypes);
            }
        }
    }
}
