using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace HXUpdateExe
{
    /// <summary>
    /// 运行外部程序
    /// </summary>
    public class RunApp
    {
        /// <summary>
        /// 带参数运行程序
        /// </summary>
        /// <param name="fileName">程序路径</param>
        /// <param name="arguments">参数</param>
        public static void ExecutionApp(string fileName, string arguments)
        {
            //注册表导入只在Windows上进行
            if (fileName.ToLower() == "regedit" && Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                MSSQLHelper.Note("非Windows系统,跳过注册表导入:" + arguments);
                return;
            }
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            Process.Start(info);
        }

        /// <summary>
        /// 浏览器路径
        /// </summary>
        /// <returns></returns>
        public static string IEFilePath()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE"))
            {
                if (key != null && key.GetValue("") != null)
                {
                    return key.GetValue("").ToString();
                }
            }
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return "xdg-open";
            }
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Internet Explorer\iexplore.exe");
        }

        /// <summary>
        /// 执行批处理命令
        /// </summary>
        /// <param name="command">批处理内容</param>
        /// <param name="seconds">等待秒数,0为一直等待</param>
        public static void Execute(string command, int seconds)
        {
            ProcessStartInfo info = new ProcessStartInfo(Environment.OSVersion.Platform == PlatformID.Win32NT ? "cmd.exe" : "/bin/sh");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.CreateNoWindow = true;
            using (Process process = Process.Start(info))
            {
                process.StandardInput.WriteLine(command);
                process.StandardInput.WriteLine("exit");
                process.StandardInput.Close();
                if (seconds == 0)
                {
                    process.WaitForExit();
                }
                else
                {
                    process.WaitForExit(seconds * 1000);
                }
            }
        }
    }
}
