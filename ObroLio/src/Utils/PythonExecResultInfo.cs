namespace ObroLio.Utils
{
    /// <summary>
    /// Python 程序执行结果
    /// </summary>
    public class PythonExecResultInfo
    {
        /// <summary>
        /// 返回码，0 为成功
        /// </summary>
        public int ExitCode { get; set; }

        /// <summary>
        /// 标准输出
        /// </summary>
        public string OutputInfo { get; set; } = "";

        /// <summary>
        /// 错误输出
        /// </summary>
        public string ErrorInfo { get; set; } = "";
    }
}
