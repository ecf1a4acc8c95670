using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.CSharp;

namespace HXUpdate.Tests
{
    /// <summary>Temp folders for one test: an FTP root served by 019's ftpserver.py and an install whose Update folder holds the programs.</summary>
    public sealed class Layout : IDisposable
    {
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "hxupd-" + Guid.NewGuid().ToString("N"));
        public string Ftp => Path.Combine(Dir, "ftp");
        public string Root => Path.Combine(Dir, "install");
        public string Update => Path.Combine(Root, "Update");
        public readonly int Port;
        Process ftp;

        public Layout()
        {
            Directory.CreateDirectory(Ftp);
            Directory.CreateDirectory(Update);
            foreach (string f in Directory.GetFiles(Bin))
            {
                string n = Path.GetFileName(f);
                if (n.StartsWith("HXUpdateExe.exe") || n.StartsWith("HXAutoUpdate.exe") || n.EndsWith(".so") || (n.EndsWith(".dll") && !n.StartsWith("xunit") && !n.StartsWith("Microsoft.VisualStudio") && !n.StartsWith("Microsoft.TestPlatform") && !n.StartsWith("testhost")))
                    File.Copy(f, Path.Combine(Update, n));
            }
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string py = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
            ftp = Process.Start(new ProcessStartInfo(py, $"\"{Path.Combine(Bin, "ftpserver.py")}\" \"{Ftp}\" --port {Port}") { UseShellExecute = false, RedirectStandardError = true });
            ftp.ErrorDataReceived += (s, e) => { };
            ftp.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) break; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }
        }

        public void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>A small program that appends its arguments to ran.txt beside itself.</summary>
        public void CompileTool(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var r = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = path, GenerateExecutable = true },
                "class P { static void Main(string[] a) { System.IO.File.AppendAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"ran.txt\"), string.Join(\" \", a) + \"\\n\"); } }");
            if (r.Errors.HasErrors) throw new Exception(r.Errors[0].ToString());
        }

        public static Process Start(string file, string args, string dir)
        {
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, WorkingDirectory = dir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        public static bool WaitFor(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                if (done()) return true;
                Thread.Sleep(100);
            }
            return done();
        }

        public string Log(string name) => File.Exists(Path.Combine(Update, name)) ? File.ReadAllText(Path.Combine(Update, name)) : "";

        public void Dispose()
        {
            try { ftp.Kill(); ftp.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
