using System.IO;
using Xunit;

namespace HXUpdate.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void Service_tick_writes_the_newer_manifest_and_starts_the_updater()
        {
            using (var l = new Layout())
            {
                l.Write(Path.Combine(l.Ftp, "HXAutoUpdate.xml"), string.Format(UpdaterTests.Manifest, l.Port, @"<f n=""a.txt"" v=""1.0.1.2""/>"));
                l.Write(Path.Combine(l.Ftp, "1/0/1/proj/a.txt.dn"), "new-a");
                l.Write(Path.Combine(l.Root, "a.txt"), "old-a");
                l.Write(Path.Combine(l.Update, "Version.xml"), UpdaterTests.Version("", ""));
                string config = Path.Combine(l.Update, "HXAutoUpdate.exe.config");
                File.WriteAllText(config, File.ReadAllText(config).Replace("\"2121\"", "\"" + l.Port + "\""));

                using (var svc = Layout.Start("mono-service", $"--no-daemon -l:{l.Dir}/svc.lock -d:{l.Update} HXAutoUpdate.exe", l.Update))
                {
                    try
                    {
                        string ver = Path.Combine(l.Update, "Version.xml");
                        Assert.True(Layout.WaitFor(() => UpdaterTests.Ver(ver) == "1.0.1.2", 150), l.Log("HXAutoUpdate.log") + l.Log("HXUpdate.log"));
                        Assert.Equal("new-a", File.ReadAllText(Path.Combine(l.Root, "a.txt")));
                        Assert.Contains("Service Started", l.Log("HXAutoUpdate.log"));
                    }
                    finally
                    {
                        svc.Kill();
                    }
                }
            }
        }
    }
}
