using System;
using System.IO;
using System.Security;
using DraleLio;
using MySql.Data.MySqlClient;
using RalsaNia;
using Xunit;

namespace RalsaNia.Tests
{
    /// <summary>
    /// Grades MySQL answers against the MariaDB that RalsaNia/mariadb-start.sh starts on 127.0.0.1.
    /// Each test owns a database ralsania_* (a table stu of three students) and a temp folder.
    /// </summary>
    public class MySqlGradingTests : IDisposable
    {
        private const string Server = "server=127.0.0.1;port=3306;user id=ralsania;password=ralsania;";
        private readonly string db = "ralsania_" + Guid.NewGuid().ToString("N").Substring(0, 16);
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ralsania-" + Guid.NewGuid().ToString("N"));

        public MySqlGradingTests()
        {
            Directory.CreateDirectory(dir);
            Exec(Server, "CREATE DATABASE " + db);
            Exec(Conn, "CREATE TABLE stu (id INT, name VARCHAR(20), score INT);" +
                       "INSERT INTO stu VALUES (1, 'Ann', 90), (2, 'Bob', 75), (3, 'Cid', 88)");
        }

        public void Dispose()
        {
            Exec(Server, "DROP DATABASE " + db);
            Directory.Delete(dir, true);
        }

        private string Conn => Server + "database=" + db;

        private static object Exec(string conn, string sql)
        {
            using (var c = new MySqlConnection(conn))
            {
                c.Open();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        private void Write(string name, string text) => File.WriteAllText(Path.Combine(dir, name), text);

        private string Rule(params string[] points) =>
            "<QuestItem SubjectType=\"MySQL\"><Group FileName=\"" + SecurityElement.Escape(Conn) + "\">" +
            string.Concat(points) + "</Group></QuestItem>";

        /// <summary>One score point of the given weight holding one rule: equal (0) as text, case ignored.</summary>
        private static string Point(string wepType, string findParams, string std, int weight = 1, string blanks = "1") =>
            "<ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"" + weight + "\">" +
            "<MarkRule FullScore=\"" + weight + "\"><FindParams " + findParams + "/>" +
            "<OperatorParam ValueType=\"0\" CaseSensitive=\"0\" IgnoreAllBlanks=\"" + blanks + "\">0</OperatorParam>" +
            "<StdAnswer><Value>" + SecurityElement.Escape(std) + "</Value></StdAnswer></MarkRule></MarkRuleGroup></ScorePoint>";

        private MySQLPing Grade(string rule, out float score)
        {
            var ping = new MySQLPing { TestPath = dir, GetTotalScore = 10, AnsCont = rule, AllGM = true };
            score = ping.Ping();
            return ping;
        }

        [Fact]
        public void QuestPingGradesTheCandidatesQueryAgainstTheServer()
        {
            var rule = Rule(Point("QueryRecord", "PropKey=\"QueryRecordBySqlFile\" SQLFileName=\"answer.txt\"", "1^Ann|3^Cid"));
            Write("answer.txt", "SELECT id, name FROM stu WHERE score > 80 ORDER BY id;");
            var q = new QuestPing { TestPath = dir, GetTotalScore = 10, AnsCont = rule, AllGM = true };
            Assert.Equal(10f, q.Ping());
            Assert.Equal("", q.ShowErr);

            Write("answer.txt", "SELECT id, name FROM stu ORDER BY id;");
            q = new QuestPing { TestPath = dir, GetTotalScore = 10, AnsCont = rule, AllGM = true };
            Assert.Equal(0f, q.Ping());
            Assert.Contains("考生答案：1^Ann|2^Bob|3^Cid", q.ShowErr);
        }

        [Fact]
        public void APointThatThrowsFailsAloneWithFullDetails()
        {
            // A rule without a standard answer throws in GetScore before its detail is added.
            string noStd = "<ScorePoint WepName=\"p\" WepType=\"QueryRecord\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">" +
                "<MarkRule FullScore=\"1\"><FindParams PropKey=\"QueryRecordBySqlStr\" SQLString=\"SELECT name FROM stu\"/>" +
                "<OperatorParam ValueType=\"0\">0</OperatorParam></MarkRule></MarkRuleGroup></ScorePoint>";
            var ping = Grade(Rule(noStd, Point("QueryRecord", "PropKey=\"QueryRecordBySqlStr\" SQLString=\"SELECT name FROM stu WHERE id = 1\"", "Ann")), out var score);
            Assert.Equal(5f, score);
            Assert.Contains("评分程序发生异常", ping.ShowErr);
        }

        [Fact]
        public void QueryRecordBySqlStrReadsTheNamedColumnsAndReportsAFailingQuery()
        {
            var ping = Grade(Rule(
                Point("QueryRecord", "PropKey=\"QueryRecordBySqlStr\" SQLString=\"SELECT name, score FROM stu ORDER BY id\" ResultColumnsName=\"score^name\"", "90^Ann|75^Bob|88^Cid"),
                Point("QueryRecord", "PropKey=\"QueryRecordBySqlStr\" SQLString=\"SELECT nothere FROM stu\"", "x")), out var score);
            Assert.Equal(5f, score);
            Assert.Contains("第 1 组第 2 个评分点", ping.ShowErr);
            Assert.Contains("错误信息：执行Sql出错", ping.ShowErr);
        }

        [Fact]
        public void QueryRecordBySqlFileAddsTxtAndRefusesStatementsThatWrite()
        {
            Write("q1.txt", "SELECT COUNT(*) FROM stu WHERE score >= 88");
            Write("q2.txt", "DELETE FROM stu");
            var ping = Grade(Rule(
                Point("QueryRecord", "PropKey=\"QueryRecordBySqlFile\" SQLFileName=\"q1\"", "2", 2),
                Point("QueryRecord", "PropKey=\"QueryRecordBySqlFile\" SQLFileName=\"q2.txt\"", "0"),
                Point("QueryRecord", "PropKey=\"QueryRecordBySqlFile\" SQLFileName=\"q3.txt\"", "0")), out var score);
            Assert.Equal(5f, score);
            Assert.Contains("sql语句中含有delete update drop 等关键字，原句为:DELETE FROM stu", ping.ShowErr);
            Assert.Contains("找不到文件:", ping.ShowErr);
            Assert.Equal(3L, Convert.ToInt64(Exec(Conn, "SELECT COUNT(*) FROM stu")));
        }

        [Fact]
        public void BlankFillingReadsAWordByRowAndColumnOrByRegex()
        {
            Write("blank.txt", "CREATE TABLE t (\n\n  id INT PRIMARY KEY,\n  name VARCHAR(20)\n);");
            var ping = Grade(Rule(
                Point("BlankFilling", "PropKey=\"GetBlankByRowCol\" SQLFileName=\"blank.txt\" Row=\"3\" Col=\"1\"", "varchar(20)", 1),
                // Define1="1" drops blank lines first, so row 1 is the id line.
                Point("BlankFilling", "PropKey=\"GetBlankByRowAndRegex\" SQLFileName=\"blank.txt\" Row=\"1\" Define1=\"1\" RegexStr=\"^\\s*id\\s+(\\w+)\"", "INT", 2),
                Point("BlankFilling", "PropKey=\"IsFileTextMatchRegex\" SQLFileName=\"blank.txt\" RegexStr=\"primary\\s+key\"", "true", 3),
                Point("BlankFilling", "PropKey=\"GetBlankByRowCol\" SQLFileName=\"blank.txt\" Row=\"9\" Col=\"0\"", "x", 4)), out var score);
            Assert.Equal(6f, score);
            Assert.Contains("Row：9,文件的行数：5,超出索引", ping.ShowErr);
        }

        [Fact]
        public void ProgTextTakesTheMarkedCodeWithItsSpacingTidied()
        {
            Write("prog.txt", "{CODE}SELECT  name ,score\r\nFROM stu{/CODE}\r\n{CODE}SELECT id FROM stu WHERE name = 'A  b'{/CODE}\r\n");
            var ping = Grade(Rule(
                Point("ProgText", "PropKey=\"x\" SQLFileName=\"prog.txt\" BeginFlag=\"{CODE}\" EndFlag=\"{/CODE}\" Seq=\"2\"", "select id from stu where name='a  b'", 1, "0"),
                // Lines inside the markers are joined.
                Point("ProgText", "PropKey=\"x\" SQLFileName=\"prog.txt\" BeginFlag=\"{CODE}\" EndFlag=\"{/CODE}\" Seq=\"1\"", "select name,scorefrom stu", 1, "0"),
                // Without an end marker only the first line after the start marker counts.
                Point("ProgText", "PropKey=\"x\" SQLFileName=\"prog.txt\" BeginFlag=\"{CODE}\" EndFlag=\"\" Seq=\"1\"", "select name,score", 1, "0"),
                Point("ProgText", "PropKey=\"x\" SQLFileName=\"prog.txt\" BeginFlag=\"{CODE}\" EndFlag=\"{/CODE}\" Seq=\"3\"", "x", 1, "0")), out var score);
            Assert.Equal(7.5f, score);
            Assert.Contains("定义的答案编号不在解析后范围之内", ping.ShowErr);

            // Without an end marker the file's last line is taken whole.
            Write("last.txt", "{CODE}SELECT id FROM stu\r\n");
            var last = Grade(Rule(Point("ProgText", "PropKey=\"x\" SQLFileName=\"last.txt\" BeginFlag=\"{CODE}\" EndFlag=\"\" Seq=\"1\"", "select id from stu", 1, "0")), out var lastScore);
            Assert.True(lastScore == 10f, last.ShowErr);
        }
    }
}
