using System;
using System.IO;
using System.Linq;
using DraleLio;
using Xunit;

namespace ObroLio.Tests
{
    /// <summary>
    /// Python answers graded through DraleLio.QuestPing (SubjectType Python), which loads ObroLio.PythonPing;
    /// the programs run with the python3 named in App.config. Each score point weighs 1, so the score
    /// counts the points that hold.
    /// </summary>
    public class PythonPingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pythonping-" + Guid.NewGuid().ToString("N"));

        public PythonPingTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private void Write(string name, string text) => File.WriteAllText(Path.Combine(dir, name), text);

        private static string Point(string findParams, string value, string wepType = "ProgText") =>
            "<ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\"><MarkRule FullScore=\"1\">" +
            "<FindParams " + findParams + " /><OperatorParam ValueType=\"0\" IgnoreAllLineBreak=\"1\">0</OperatorParam>" +
            "<StdAnswer><Value>" + value + "</Value></StdAnswer></MarkRule></MarkRuleGroup></ScorePoint>";

        private static string Group(string file, params string[] points) =>
            "<Group FileName=\"" + file + "\">" + string.Concat(points) + "</Group>";

        private float Grade(out string showErr, params string[] groups)
        {
            var q = new QuestPing { TestPath = dir, GetTotalScore = 10, AnsCont = "<QuestItem SubjectType=\"Python\">" + string.Concat(groups) + "</QuestItem>" };
            var score = q.Ping();
            showErr = q.ShowErr;
            return score;
        }

        [Fact]
        public void AProgramWhoseOutputMatchesGetsFullMarksThroughQuestPing()
        {
            Write("sum.py", "a = int(input())\nb = int(input())\nprint(a + b)\n");
            Write("input.txt", "3\n4\n");
            var rule = Group("sum.py", Point("PropKey=\"PythonInputTxtOutputString\" Define3=\"input.txt\"", "7"));
            Assert.Equal(10, Grade(out var err, rule));
            Assert.Equal("", err);

            Write("sum.py", "a = int(input())\nb = int(input())\nprint(a * b)\n");
            Assert.Equal(0, Grade(out err, rule));
            Assert.Contains("考生答案：12", err);
        }

        [Fact]
        public void RunningChecksTheExitCodeAndFeedsStdinFromTextOrFile()
        {
            // exits with 3 when given no input; prints in UTF-8
            Write("a.py", "import sys\ndata = sys.stdin.read().split()\nprint('合计', sum(int(x) for x in data))\nsys.exit(0 if data else 3)\n");
            Write("input.txt", "5 6");
            var score = Grade(out var err, Group("a.py",
                Point("PropKey=\"IsCompiledSuccessByPython\"", "0"),
                Point("PropKey=\"PythonInputTxtOutputString\" Define2=\"1 2\"", "合计 3"),
                Point("PropKey=\"PythonInputTxtOutputString\" Define3=\"input.txt\"", "合计 11"),
                Point("PropKey=\"PythonInputTxtOutputString\" Define3=\"missing.txt\"", "合计 0"),
                Point("PropKey=\"NoSuchCheck\"", "0")));
            Assert.Equal(4, score);
            Assert.Contains("错误码=3", err);
            Assert.Contains("missing.txt’不存在", err);
            Assert.Contains("不支持的属性类型", err);
        }

        [Fact]
        public void AWrittenFileComparesWholeByLineAndByFragment()
        {
            Write("w.py", "with open('out.txt', 'w') as f:\n    f.write('Alpha\\n1.000\\nbeta gamma\\n')\n");
            Write("whole.txt", "alpha\n1.000\nbeta gamma\n\n");
            Write("lines.txt", "Alpha\n1.000\nbeta");
            Write("wrong.txt", "Alpha\n2.000\nbeta gamma");
            Write("parts.txt", "ALPHA####GAMMA");
            var score = Grade(out var err, Group("w.py",
                Point("PropKey=\"IsCompiledSuccessByPython\"", "0"),
                Point("PropKey=\"PythonOutDataCompare\" Define1=\"out.txt\" Define2=\"whole.txt\" Define4=\"0\"", "true"),
                Point("PropKey=\"PythonOutDataCompare\" Define1=\"out.txt\" Define2=\"lines.txt\" Define4=\"1\" Define5=\" gamma\"", "true"),
                Point("PropKey=\"PythonOutDataCompare\" Define1=\"out.txt\" Define2=\"parts.txt\" Define4=\"2\"", "true"),
                Point("PropKey=\"PythonOutDataCompare\" Define1=\"out.txt\" Define2=\"wrong.txt\" Define4=\"1\"", "true")));
            Assert.Equal(8, score);
            Assert.Contains("共3行，第2行和标准作答不符", err);
        }

        [Fact]
        public void TextIsFoundByTextRegexCountAndRow()
        {
            Write("f.py", "# begin\ndef add(a, b):\n    return a + b\n# end\nprint(add(2, 3))\nprint('total: 42')\n");
            var score = Grade(out var err, Group("f.py",
                Point("PropKey=\"FindText\" Find=\"return a+b\"", "True"),
                Point("PropKey=\"FindText\" Find=\"print\" BeginFlag=\"# begin\" EndFlag=\"# end\"", "False"),
                Point("PropKey=\"FindText\" Row=\"5\"", "print(add(2, 3))"),
                Point("PropKey=\"GetBlankByRegex\" CompileOutput=\"1\" RegexStr=\"total: (\\d+)\"", "42"),
                Point("PropKey=\"FindTargetFileByText\" Define1=\"f.py\" Define2=\"PRINT(add\" Define3=\"5\"", "True"),
                Point("PropKey=\"FindTargetFileByRegex\" Define1=\"f.py\" Define2=\"return.*\" Define3=\"2-4\"", "return a + b"),
                Point("PropKey=\"FindTargetFileByCount\" Define1=\"f.py\" Define2=\"add\" Define3=\"1-5\"", "2"),
                Point("PropKey=\"FindTargetFileByCount\" Define1=\"f.py\" Define2=\"add\" Define3=\"1-20\"", "2"),
                Point("PropKey=\"FindTargetFileTotalRow\" Define1=\"f.py\"", "6")));
            Assert.Equal("", err);
            Assert.Equal(10, score);
        }

        [Fact]
        public void KeptOutputIsReplayedWithoutRunningAgain()
        {
            Write("k.py", "open('runs.txt', 'a').write('x')\nprint('hello world')\n");
            var score = Grade(out var err, Group("k.py",
                Point("PropKey=\"PythonInputTxtOutputString\" Define4=\"保留输出结果\"", "hello world"),
                Point("PropKey=\"FindCompileOldOutput\" Find=\"HELLO\"", "True"),
                Point("PropKey=\"PythonInputTxtOutputString\" Define4=\"取上次输出结果\"", "hello world")));
            Assert.Equal("", err);
            Assert.Equal(10, score);
            Assert.Equal("x", File.ReadAllText(Path.Combine(dir, "runs.txt")));
        }

        [Fact]
        public void AProgramPastTheTimeLimitIsStopped()
        {
            // App.config sets PythonTimeOut to 3 seconds
            Write("slow.py", "import time\ntime.sleep(60)\n");
            var started = DateTime.Now;
            Assert.Equal(0, Grade(out var err, Group("slow.py", Point("PropKey=\"IsCompiledSuccessByPython\"", "0"))));
            Assert.Contains("程序执行超过时间限制（3秒）", err);
            Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(30));
        }

        [Fact]
        public void RuleErrorsAreReported()
        {
            Write("a.py", "print(1)\n");
            Assert.Equal(-1, Grade(out var err, Group("a.py", Point("PropKey=\"FindText\"", "1", "ParaFind"))));
            Assert.Equal("暂不支持题型'ParaFind'的解析", err);
            Assert.Equal(0, Grade(out err, Group("none.py", Point("PropKey=\"FindText\"", "1"))));
            Assert.Contains("评分目标文件‘none.py’不存在", err);
        }
    }
}
