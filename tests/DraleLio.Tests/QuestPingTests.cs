using System;
using System.CodeDom.Compiler;
using System.IO;
using DraleLio;
using Xunit;

namespace DraleLio.Tests
{
    public class QuestPingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "questping-" + Guid.NewGuid().ToString("N"));
        private static readonly string BinDir = Path.GetDirectoryName(typeof(QuestPing).Assembly.Location);

        public QuestPingTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private static string Rule(string subject, string group) =>
            "<QuestItem SubjectType=\"" + subject + "\">" + group + "</QuestItem>";

        private QuestPing Ping(string path, float score, string rule, out float result)
        {
            var q = new QuestPing { TestPath = path, GetTotalScore = score, AnsCont = rule, AllGM = true };
            result = q.Ping();
            return q;
        }

        [Fact]
        public void RefusesBadInputBeforeLookingForAGrader()
        {
            var rule = Rule("Access", "<Group/>");
            Assert.Equal("被评分文件所在的文件夹不存在。", Ping(Path.Combine(dir, "missing"), 10, rule, out var r).ShowErr);
            Assert.Equal(0, r);
            Assert.Equal("题分必须大于0。", Ping(dir, 0, rule, out r).ShowErr);
            Assert.Equal(-1, r);
            Assert.Equal("评分约定不能为空。", Ping(dir, 10, "", out r).ShowErr);
            Assert.Equal(-1, r);
            Assert.Equal("约定格式不正确", Ping(dir, 10, "not xml", out r).ShowErr);
            Assert.Equal(-1, r);
        }

        [Fact]
        public void ASubjectWithoutAGraderIsReported()
        {
            Assert.Equal("[Cobol]科目评分未实现。", Ping(dir, 10, Rule("Cobol", "<Group/>"), out var r).ShowErr);
            Assert.Equal(-1, r);
        }

        [Fact]
        public void AnAbsentGraderDllIsReportedByName()
        {
            // HXProgramPing is not part of this product, so its DLL never lands beside DraleLio.dll.
            var q = Ping(dir, 10, Rule("Java", "<Group/>"), out var r);
            Assert.Equal("[" + Path.Combine(BinDir, "HXProgramPing.dll") + "]评分控件不存在", q.ShowErr);
            Assert.Equal(-1, r);
        }

        [Fact]
        public void AnUnknownOfficeTypeSelectsNoGrader()
        {
            // 1 is Microsoft Word: the WPS subject does not take it.
            var q = Ping(dir, 10, Rule("KsOffice", "<Group OfficeType=\"1\" FileName=\"a.docx\"/>"), out var r);
            Assert.Equal("[" + BinDir + "]评分控件不存在", q.ShowErr);
            Assert.Equal(-1, r);
        }

        [Fact]
        public void AGraderFoundBesideDraleLioIsDrivenThroughItsContract()
        {
            // A grader named as QuestPing names the MsLevel1 one, written here and compiled beside DraleLio.dll.
            const string src = @"namespace GARVETIABasicOperPing {
public class MSBasicOperPing {
  string p, a; float s; bool all;
  public string TestPath { set { p = value; } }
  public float GetTotalScore { set { s = value; } }
  public string AnsCont { set { a = value; } }
  public bool AllGM { set { all = value; } }
  public string ShowErr { get { return ""err""; } }
  public string GradingMessage { get { return p + ""|"" + a.Length; } }
  public System.Collections.ArrayList PingInfo { get { return new System.Collections.ArrayList { all }; } }
  public float Ping() { return s / 4; }
} }";
            var dll = Path.Combine(BinDir, "GARVETIABasicOperPing.dll");
            var options = new CompilerParameters { OutputAssembly = dll };
            options.ReferencedAssemblies.Add("System.dll");
            var built = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options, src);
            Assert.False(built.Errors.HasErrors);
            try
            {
                var rule = Rule("MsLevel1", "<Group/>");
                var q = Ping(dir, 10, rule, out var r);
                Assert.Equal(2.5f, r);
                Assert.Equal(dir + "|" + rule.Length, q.GradingMessage);
                Assert.Equal("err", q.ShowErr);
                Assert.Equal(true, q.PingInfo[0]);
            }
            finally { File.Delete(dll); }
        }
    }
}
