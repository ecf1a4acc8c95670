using Wellazo.Exams.QuestionTypes.FillQuestion.Scores;
using Xunit;

namespace FillQuestion.Tests
{
    public class ScorerTests
    {
        private const string Ns = "http://d.wellazo123.com/exam/FillRules.xsd";

        private static string Rules(string body, string attrs = "") => "<Rules xmlns=\"" + Ns + "\" " + attrs + ">" + body + "</Rules>";

        [Fact]
        public void WeightsShareTheScoreAndTheRuleScoreOverridesTheCallers()
        {
            var rule = Rules("<Item Weight=\"2\"><Match Value=\"a\"/></Item><Item><Match Value=\"b\"/></Item><Item><Match Value=\"c\"/></Item>", "Score=\"20\"");
            var scorer = new Scorer();
            Assert.Equal(15, scorer.Score(rule, new[] { "a", "b", "x" }, 100));
            Assert.Equal("第3题不正确。", scorer.Message);
            Assert.Equal(20, scorer.Score(rule, new[] { "a", "b", "c" }, 100));
            Assert.Null(scorer.Message);
            Assert.Equal(75, new Scorer().Score(rule, new[] { "a", "b", "x" }, 100, false));
        }

        [Fact]
        public void ANestedItemDoesNotTakeItsParentsBlank()
        {
            // The nested item (blank 2) is scored only because the parent (blank 1) matched.
            var rule = Rules("<Item><Match Value=\"a\"><Item><Match Value=\"b\"/></Item></Match></Item>");
            var scorer = new Scorer();
            Assert.Equal(5, scorer.Score(rule, new[] { "a", "x" }, 10));
            Assert.Equal("第2题不正确。", scorer.Message);
        }

        [Theory]
        [InlineData("Full", "Beijing", " beijing ", true)]
        [InlineData("Full", "Beijing", "Bei jing", false)]
        [InlineData("Trim", "Bei jing", "Be ij\u3000ing", true)]
        [InlineData("SubOf", "Beijing City", "jing", true)]
        [InlineData("SubOf", "jing", "Beijing", false)]
        [InlineData("Wildcard", "B?i*g", "Beijing", true)]
        [InlineData("Regex", "^\\d{3}$", "123", true)]
        [InlineData("Regex", "^\\d{3}$", "1234", false)]
        public void EachMatchKind(string kind, string value, string answer, bool passes)
        {
            var rule = Rules("<Item><Match MatchType=\"" + kind + "\" Value=\"" + value + "\"/></Item>");
            Assert.Equal(passes ? 10 : 0, new Scorer().Score(rule, new[] { answer }, 10));
        }

        [Theory]
        [InlineData("Sequence", "b", "a", 0)]
        [InlineData("Xor", "b", "a", 10)]
        [InlineData("Xor", "a", "a", 5)]
        [InlineData("Choice", "a", "a", 10)]
        public void GroupMatchKinds(string kind, string first, string second, int expected)
        {
            var rule = Rules("<Group Nos=\"1 2\" Match=\"" + kind + "\"><Match Values=\"a b\"/></Group>");
            Assert.Equal(expected, new Scorer().Score(rule, new[] { first, second }, 10));
        }

        [Fact]
        public void BlanksHeldTogetherFailTogether()
        {
            var rule = Rules("<Together Nos=\"1 2\"/><Item><Match Value=\"a\"/></Item><Item><Match Value=\"b\"/></Item><Item><Match Value=\"c\"/></Item>");
            var scorer = new Scorer();
            Assert.Equal(3, scorer.Score(rule, new[] { "a", "x", "c" }, 9));
            Assert.Equal("第1,2题不正确。", scorer.Message);
        }

        [Fact]
        public void PatternsAcceptThePartOfAValueTheirLiteralsAndWildcardsCover()
        {
            // "*年*月" keeps the year and month of the value; "!" escapes the '*' that follows it.
            var rule = Rules("<Item><Match Patterns=\"*年*月\" Value=\"2020年1月5日\"/></Item>" +
                             "<Item><Match EscapeChar=\"!\" Patterns=\"*!*\" Value=\"3*4\"/></Item>");
            Assert.Equal(10, new Scorer().Score(rule, new[] { "2020年1月", "3*" }, 10));
            Assert.Equal(0, new Scorer().Score(rule, new[] { "2020年", "3" }, 10));
        }

        [Fact]
        public void EmptyAnswersEarnNothing()
        {
            var rule = Rules("<Item><Match MatchType=\"SubOf\" Value=\"Beijing\"/></Item>");
            var scorer = new Scorer();
            Assert.Equal(0, scorer.Score(rule, new[] { "" }, 10));
            Assert.Equal("第1题不正确。", scorer.Message);
            Assert.Equal(0, scorer.Score(rule, null, 10));
            Assert.Equal("该题未作答。", scorer.Message);
        }

        [Fact]
        public void ARuleMustBeInTheFillRulesNamespace()
        {
            var scorer = new Scorer();
            Assert.Equal(0, scorer.Score("<Rules><Item><Match Value=\"a\"/></Item></Rules>", new[] { "a" }, 10));
            Assert.Equal("约定不正确。", scorer.Message);
            Assert.Equal(0, scorer.Score("", new[] { "a" }, 10));
            Assert.Equal("本题不能评分。", scorer.Message);
            Assert.Equal(0, scorer.Score(" ", new[] { "a" }, 10));
            Assert.Equal("约定不存在。", scorer.Message);
        }
    }
}
