using System;
using System.Diagnostics;
using System.Text;

namespace ObroLio.Utils
{
    /// <summary>
    /// 执行 Python 程序：以程序所在文件夹为当前目录，输入内容作为标准输入，
    /// 以 UTF-8 取标准输出与错误输出，超过时间限制时结束程序
    /// </summary>
    public class PythonCompileUtils
    {
        private readonly string pythonFile;
        private readonly string input;
        private readonly string execDir;

        public PythonCompileUtils(string pythonFile, string input, string execDir)
        {
            this.pythonFile = pythonFile;
            this.input = input ?? "";
            this.execDir = execDir;
        }

        /// <summary>
        /// 执行程序，返回返回码与输出
        /// </summary>
        public PythonExecResultInfo CompileExecPython()
        {
            PythonExecResultInfo result = new PythonExecResultInfo();
            Encoding utf8 = new UTF8Encoding(false);
            ProcessStartInfo info = new ProcessStartInfo(PythonConst.GetPythonProgram(), "\"" + pythonFile + "\"");
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.WorkingDirectory = execDir;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.StandardOutputEncoding = utf8;
            info.StandardErrorEncoding = utf8;
            //程序的输入输出及文件读写均为UTF-8
            info.EnvironmentVariables["PYTHONIOENCODING"] = "utf-8";
            info.EnvironmentVariables["PYTHONUTF8"] = "1";
            try
            {
                using (Process process = Process.Start(info))
                {
                    var output = process.StandardOutput.ReadToEndAsync();
                    var error = process.StandardError.ReadToEndAsync();
                    try
                    {
                        byte[] bytes = utf8.GetBytes(input);
                        process.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                        process.StandardInput.Close();
                    }
                    catch (Exception)
                    {
                        //程序未读完输入就已结束
                    }
                    if (!process.WaitForExit(PythonConst.ExecTimeOut))
                    {
                        try { process.Kill(); } catch (Exception) { }
                        process.WaitForExit();
                        result.ExitCode = -1;
                        result.OutputInfo = output.Result;
                        result.ErrorInfo = string.Format("程序执行超过时间限制（{0}秒）", PythonConst.ExecTimeOut / 1000.0);
                        return result;
                    }
                    result.ExitCode = process.ExitCode;
                    result.OutputInfo = output.Result;
                    result.ErrorInfo = error.Result;
                }
            }
            catch (Exception ex)
            {
                result.ExitCode = -1;
                result.ErrorInfo = string.Format("无法执行Python程序‘{0}’：{1}", PythonConst.GetPythonProgram(), ex.Message);
            }
            return result;
        }
    }
}
