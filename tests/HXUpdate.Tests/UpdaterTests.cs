using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using HXUpdateExe;
using Xunit;

namespace HXUpdate.Tests
{
    public class UpdaterTests
    {
        internal const string Manifest = @"<?xml version=""1.0"" encoding=""utf-8""?>
<root>
 <project n=""proj"" curVersion=""1.0.1.2"" isEnfore=""0""><desc>fixes</desc></project>
 <ftp u=""hxupdate"" p=""hxupdate"" ftpServer=""127.0.0.1"" ftpPort=""{0}"" ftpRoot=""""/>
 <update>{1}</update>
</root>";

        internal static string Version(string conn, string runApp) =>
            $@"<root><Item version=""1.0.1.1"" publishDate="""" /><ConnString DBServiceType=""sqlite"">{conn}</ConnString><RunApp RunType=""EXE"">{runApp}</RunApp></root>";

        internal static string Ver(string versionXml)
        {
            var doc = new XmlDocument();
            doc.Load(versionXml);
            return doc.GetElementsByTagName("Item")[0].Attributes["version"].Value;
        }

        [Fact]
        public void Auto_update_downloads_backs_up_and_applies_each_action()
        {
            using (var l = new Layout())
            {
                string rem = Path.Combine(l.Ftp, "1/0/1/proj");
                l.Write(Path.Combine(rem, "a.txt.dn"), "new-a");
                l.Write(Path.Combine(rem, "sub/b.txt.dn"), "new-b");
                l.Write(Path.Combine(rem, "db.sql.dn"), "CREATE TABLE t(x INTEGER);\nINSERT INTO t VALUES (42);\n");
                l.Write(Path.Combine(rem, "set.reg.dn"), "Windows Registry Editor Version 5.00\n");
                l.CompileTool(Path.Combine(rem, "tool.exe.dn"));
                l.Write(Path.Combine(l.Root, "a.txt"), "old-a");
                l.Write(Path.Combine(l.Root, "old.txt"), "old");
                string db = Path.Combine(l.Root, "exam.db");
                using (var c = new SQLiteConnection("Data Source=" + db))
                {
                    c.Open();
                    new SQLiteCommand("CREATE TABLE s(y)", c).ExecuteNonQuery();
                }
                l.Write(Path.Combine(l.Update, "Version.xml"), Version("Data Source=" + db, "tool.exe"));
                l.Write(Path.Combine(l.Update, "HXAutoUpdate.xml"), string.Format(Manifest, l.Port,
                    @"<f n=""a.txt"" v=""1.0.1.2"" o=""0""/><d n=""sub""><f n=""b.txt"" v=""1.0.1.2""/></d><f n=""old.txt"" v=""1.0.1.2"" o=""1""/>
                      <f n=""db.sql"" v=""1.0.1.2"" o=""3""/><f n=""set.reg"" v=""1.0.1.2"" o=""2""/><f n=""tool.exe"" v=""1.0.1.2"" o=""5"" paras=""x y""/>"));
                l.Write(Path.Combine(l.Update, "HXOnlineUpdate.ini"), "[LoginImg]\nname=logo.png\n[Website]\nname=http://127.0.0.1/\n");
                using (var logo = new System.Drawing.Bitmap(2, 2)) logo.Save(Path.Combine(l.Update, "logo.png"), System.Drawing.Imaging.ImageFormat.Png);

                using (var p = Layout.Start("mono", "HXUpdateExe.exe auto", l.Update))
                {
                    bool exited = p.WaitForExit(120000);
                    if (!exited) p.Kill();
                    Assert.True(exited && p.ExitCode == 0, "updater did not finish: " + l.Log("HXUpdate.log"));
                }

                Assert.Equal("new-a", File.ReadAllText(Path.Combine(l.Root, "a.txt")));
                Assert.Equal("new-b", File.ReadAllText(Path.Combine(l.Root, "sub/b.txt")));
                Assert.False(File.Exists(Path.Combine(l.Root, "old.txt")));
                using (var c = new SQLiteConnection("Data Source=" + db))
                {
                    c.Open();
                    Assert.Equal(42L, new SQLiteCommand("SELECT x FROM t", c).ExecuteScalar());
                }
                string bak = Path.Combine(l.Update, "HXUpdateBak/1.0.1.1");
                Assert.Equal("old-a", File.ReadAllText(Path.Combine(bak, "a.txt")));
                Assert.Single(Directory.GetFiles(bak, "exam_*.bak"));
                Assert.Equal("1.0.1.2", Ver(Path.Combine(l.Update, "Version.xml")));
                Assert.False(Directory.Exists(Path.Combine(l.Update, "UpdateTmp")));
                Assert.False(File.Exists(Path.Combine(l.Update, "HXAutoUpdate.xml")));
                Assert.Contains("set.reg", l.Log("HXUpdate.log"));
                string ran = Path.Combine(l.Root, "ran.txt");
                Assert.True(Layout.WaitFor(() => File.Exists(ran) && File.ReadAllText(ran).Contains("x y") && File.ReadAllText(ran).Contains("update"), 20),
                    File.Exists(ran) ? File.ReadAllText(ran) : "tool.exe never ran");
            }
        }

        [Fact]
        public void MySQL_script_keeps_code_beside_a_block_comment()
        {
            var getSqlList = typeof(MySQLHelper).GetMethod("GetSqlList", BindingFlags.NonPublic | BindingFlags.Static);
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "INSERT INTO t VALUES (1); /* note */\nSELECT 2;\n");
                var sql = (System.Collections.ArrayList)getSqlList.Invoke(null, new object[] { file });
                Assert.Equal(new[] { "INSERT INTO t VALUES (1);", "SELECT 2;" }, sql.Cast<string>());

                // a line holding only ";" ends the statement before it
                File.WriteAllText(file, "SELECT 3\n;\nSELECT 4;\n");
                sql = (System.Collections.ArrayList)getSqlList.Invoke(null, new object[] { file });
                Assert.Equal(new[] { "SELECT 3\r\n;", "SELECT 4;" }, sql.Cast<string>());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Bad_argument_and_missing_Version_xml_are_reported()
        {
            Assert.Contains("调用参数", RunMain("x"));
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "Version.xml")));
            Assert.Contains("配置文件不存在", RunMain("auto"));
        }

        /// <summary>Runs the updater's Main in this process and returns the text of the message box it shows (closed by a timer).</summary>
        static string RunMain(params string[] args)
        {
            string shown = null;
            // a thread of its own: Application.Exit leaves a quit message in the calling thread's queue
            var t = new Thread(() =>
            {
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f is frmUpdate) continue;
                        shown = string.Join("|", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                            .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f)));
                        f.Close();
                    }
                };
                timer.Start();
                typeof(frmUpdate).Assembly.GetType("HXUpdateExe.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            return shown;
        }
    }
}
