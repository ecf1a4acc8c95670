using System;
using System.IO;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Interop.Access.Dao;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra.Scores;
using Wellazo.Exams.Dratetra.Scores.Programs;
using Wellazo.Exams.Dratetra.Scores.Windows;
using Xunit;

namespace DratetraScores.Tests
{
    /// <summary>
    /// Grades each kind of question as the exam bar does: ScoreFactory picks the grader by question
    /// type, IScore.Score grades the rule against the candidate's folder written here.
    /// </summary>
    public partial class ScoreFactoryTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "scores-" + Guid.NewGuid().ToString("N"));

        public ScoreFactoryTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                File.SetAttributes(f, FileAttributes.Normal);
            Directory.Delete(dir, true);
        }

        private IScore Create(int no)
        {
            return ScoreFactory.Instance<ScoreFactory>().Create(new QuestionType { No = no }, dir);
        }

        private string Write(string name, string text, Encoding encoding = null)
        {
            var path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text, encoding ?? new UTF8Encoding(false));
            return path;
        }

        [Fact]
        public void FillInGradesTheCandidatesBlanks()
        {
            var grader = Create(1101);
            Assert.IsType<FillPingAdapter>(grader);
            var rule = "<Rules xmlns=\"http://d.wellazo123.com/exam/FillRules.xsd\"><Item><Match Value=\"北京\"/></Item><Item><Match Value=\"42\"/></Item></Rules>";

            Assert.Equal(10m, grader.Score(rule, 10, out string message, false, "北京\r\n42"));
            Assert.Equal(5m, grader.Score(rule, 10, out message, false, "北京\r\n41"));
            Assert.Equal("第2题不正确。", message);
            Assert.Equal(0m, grader.Score(rule, 10, out message, false, null));
        }

        [Fact]
        public void WordGradesADocxThroughQuestPing()
        {
            var grader = Create(10);
            Assert.IsType<WordPingAdapter>(grader);
            var rule = "<QuestItem SubjectType=\"Word\"><ScorePointGroup FileName=\"answer.docx\" ParseType=\"0\" OfficeType=\"1\">"
                + "<ScorePoint WepName=\"p\" WepType=\"ParaFind\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\"><MarkRule FullScore=\"1\">"
                + "<FindParams PropKey=\"Points\" Para=\"1\" Find=\"Hello World\" /><OperatorParam ValueType=\"1\">0</OperatorParam>"
                + "<StdAnswer><Value>12</Value><ValueDesc>12磅</ValueDesc></StdAnswer></MarkRule></MarkRuleGroup>"
                + "<ScorePointDesc>字号</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";

            WriteDocx(24);
            Assert.Equal(10m, grader.Score(rule, 10, out string message));
            WriteDocx(28);
            Assert.Equal(0m, grader.Score(rule, 10, out message));
            Assert.Contains("第 1 个评分点", message);
        }

        private void WriteDocx(int halfPoints)
        {
            using (var doc = WordprocessingDocument.Create(Path.Combine(dir, "answer.docx"), DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                doc.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(
                    new Run(new RunProperties(new FontSize { Val = halfPoints.ToString() }), new Text("Hello World")))));
            }
        }

        [Fact]
        public void WindowsFileOperationsGradeThePreparedFolder()
        {
            var grader = Create(12);
            Assert.IsType<WindowsGrade>(grader);
            Directory.CreateDirectory(Path.Combine(dir, "NEWDIR"));
            Write("new.txt", "");
            Write(@"SUB/a.txt", "a");
            Write("c.txt", "b");
            Write("x.txt", "xx");
            Write("y.txt", "yyy");
            Write(@"SUB/x.txt", "xx");
            Write("xy.txt", "xxyyy\x1A");
            Write("yx.txt", "xx");
            File.SetAttributes(Write("r.txt", "r"), FileAttributes.ReadOnly);
            Write("f.txt", "第一行\r\n第二行\r\n第三行\r\n");
            Write("x.lnk", "");
            var rule = string.Join("\r\n",
                @"MD #\NEWDIR 1",
                @"*MD #\new.txt 1",
                @"*DEL #\old.txt 1",
                @"RD #\OLDDIR 1",
                @"*MOVE #\a.txt #\SUB\a.txt 1",
                @"*REN #\b.txt #\c.txt 1",
                @"*COPY #\x.txt #\SUB\x.txt 1",
                @"*COPY #\x.txt+#\y.txt #\xy.txt 1",
                @"*COPY #\x.txt+#\y.txt #\yx.txt 1",
                @"*ATTRIB #\r.txt +R 1",
                @"FILECONTENT #\f.txt 第二行^P第三行 1",
                @"^#\x|*#\x.txt 1",
                "not a rule");

            Assert.Equal(11m, grader.Score(rule, 12, out string message));
            Assert.Contains("文件/文件夹复制错误", message);

            File.SetAttributes(Path.Combine(dir, "r.txt"), FileAttributes.Normal);
            Directory.Delete(Path.Combine(dir, "NEWDIR"));
            Assert.Equal(0m, grader.Score("*ATTRIB #\\r.txt +R 1\r\nMD #\\NEWDIR 1", 12, out message));
            Assert.Equal(0m, grader.Score("not a rule", 12, out message));
        }

        [Fact]
        public void UnknownTypesGradeProgramOutputAndFilledLines()
        {
            var grader = Create(9999);
            Assert.IsType<ProgramGrade>(grader);
            var gb = Encoding.GetEncoding("gb2312");
            Write("out.txt", "结果 = 3\r\n完成\r\n", gb);
            Write("prog.c", "int main(){\r\n/**********found**********/\r\n  int a = b  - 1; // 填空\r\n}\r\n", gb);
            var rule = "#B\r\n|out.txt|2|输出错误\r\n结果  = 3\r\n完成\r\n#E\r\n"
                + "#B CheckProgFill\r\n|prog.c|3|填空错误|1|1\r\n#F\r\nint a=b+1;\r\n#N\r\n#F\r\nint a = b + 2;\r\n#N\r\n#E\r\n";

            Assert.Equal(4m, grader.Score(rule, 10, out string message));
            Assert.Equal("\r\n填空错误", message);

            Write("prog.c", "/*****found*****/\r\nint a = b + 2;\r\n", gb);
            Assert.Equal(10m, grader.Score(rule, 10, out message));
            Assert.Equal(0m, grader.Score("no blocks", 10, out message));

            // An empty line among "|" lines is skipped.
            Write("out.txt", "a\r\nb\r\n", gb);
            Assert.Equal(10m, grader.Score("#B\r\n|out.txt|2|输出错误\r\n|a\r\n\r\n|b\r\n#E\r\n", 10, out message));
        }

        [Fact]
        public void PythonRunsTheCandidatesProgram()
        {
            var grader = Create(70);
            Assert.IsType<PythonGradeAdapter>(grader);
            Write("input.txt", "3\n4\n");
            Write("sum.py", "a = int(input())\nb = int(input())\nprint(a + b)\n");
            var rule = "<QuestItem SubjectType=\"Python\"><Group FileName=\"sum.py\"><ScorePoint WepName=\"p\" WepType=\"ProgText\">"
                + "<MarkRuleGroup LogicOper=\"And\" FullScore=\"1\"><MarkRule FullScore=\"1\"><FindParams PropKey=\"PythonInputTxtOutputString\" Define3=\"input.txt\" />"
                + "<OperatorParam ValueType=\"0\" IgnoreAllLineBreak=\"1\">0</OperatorParam><StdAnswer><Value>7</Value></StdAnswer></MarkRule>"
                + "</MarkRuleGroup></ScorePoint></Group></QuestItem>";

            Assert.Equal(10m, grader.Score(rule, 10, out string message));
            Write("sum.py", "a = int(input())\nb = int(input())\nprint(a * b)\n");
            Assert.Equal(0m, grader.Score(rule, 10, out message));
            Assert.Contains("考生答案：12", message);
        }

        [Fact]
        public void AccessGradesTheDatabaseOnTheStandIn()
        {
            var grader = Create(2801);
            Assert.IsType<AccessPingAdapter>(grader);
            var path = Path.Combine(dir, "exam.accdb");
            File.WriteAllBytes(path, new byte[0]);
            var file = new DatabaseFile();
            var name = new Field { Name = "Name" };
            name.Properties.Add(new Property { Name = "Caption", Value = "姓名" });
            var student = new TableDef { Name = "Student" };
            student.Fields.Add(name);
            file.Database.TableDefs.Add(student);
            Application.Held[path] = file;
            var rule = "<QuestItem SubjectType=\"Access\"><ScorePointGroup FileName=\"exam.accdb\"><ScorePoint WepName=\"p\" WepType=\"TableSchema\">"
                + "<MarkRuleGroup LogicOper=\"And\" FullScore=\"1\"><MarkRule FullScore=\"1\"><FindParams PropKey=\"FieldCaption\" TableName=\"Student\" ColumnName=\"Name\" />"
                + "<OperatorParam ValueType=\"0\">0</OperatorParam><StdAnswer><Value>姓名</Value><ValueDesc>标题</ValueDesc></StdAnswer></MarkRule>"
                + "</MarkRuleGroup><ScorePointDesc>字段标题</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
            try
            {
                Assert.Equal(10m, grader.Score(rule, 10, out string message));
                name.Properties["Caption"].Value = "名字";
                Assert.Equal(0m, grader.Score(rule, 10, out message));
                Assert.Equal(0m, grader.Score("<QuestItem SubjectType=\"Access\"/>", 10, out message));
            }
            finally
            {
                Application.Held.Remove(path);
            }
        }

        [Fact]
        public void OutlookGradesTheSavedIEFile()
        {
            var grader = Create(13);
            Assert.IsType<BaseGradeAdapter>(grader);
            Write("mail.txt", "收件人：张三\r\n主题：  会议 通知", Encoding.GetEncoding("gb2312"));
            var rule = "#B checkIEfile\r\n|exam\\mail.txt|2|邮件未保存|主题：会议通知\r\n#E\r\n"
                + "#B checkIElnk\r\n|exam\\ie.lnk|1|快捷方式未建立\r\n#E\r\n";

            Assert.Equal(4m, grader.Score(rule, 6, out string message));
            Assert.Contains("快捷方式未建立", message);
            Assert.DoesNotContain("邮件未保存", message);
            Assert.Equal(0m, grader.Score("#B checkIEfile\r\n|exam\\mail.txt|2|邮件未保存|主题：会议纪要\r\n#E", 6, out message));
            // EXAM\ in any case is the student folder
            Assert.Equal(6m, grader.Score("#B checkIEfile\r\n|EXAM\\mail.txt|2|邮件未保存|主题：会议通知\r\n#E", 6, out message));
        }

        [Fact]
        public void TypeNamesCreateGradersByReflection()
        {
            var factory = ScoreFactory.Instance<ScoreFactory>();
            Assert.IsType<FillPingAdapter>(factory.Create(null, false, dir));
            Assert.Null(factory.Create("12", false, dir));
            var grader = factory.Create(typeof(WindowsGrade).AssemblyQualifiedName, false, dir);
            Assert.IsType<WindowsGrade>(grader);
            Assert.Equal(dir, grader.ExamPath);
            Assert.Null(factory.Create("System.String", false, dir));
            Assert.Null(factory.Create("No.Such.Grader", false, dir));
        }
    }
}
