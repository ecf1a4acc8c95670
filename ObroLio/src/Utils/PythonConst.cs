using System.Configuration;

namespace ObroLio.Utils
{
    /// <summary>
    /// Python 评分的共用设置与状态
    /// </summary>
    public static class PythonConst
    {
        /// <summary>
        /// 保留的上次输出结果（约定 Define4 为“保留输出结果”时保存，“取上次输出结果”时读取）
        /// </summary>
        public static string CompileOldOutput = "";

        /// <summary>
        /// Python 解释器：PythonPing.PythonProgramPath，未指定时取配置 appSettings 的 PythonProgramPath，
        /// 再未配置时为 PATH 中的 python3
        /// </summary>
        public static string PythonProgramPath = "";

        /// <summary>
        /// 程序执行的时间限制（毫秒），配置 appSettings 的 PythonTimeOut（秒），默认 10 秒
        /// </summary>
        public static int ExecTimeOut = int.TryParse(ConfigurationManager.AppSettings["PythonTimeOut"], out int seconds) && seconds > 0 ? seconds * 1000 : 10000;

        /// <summary>
        /// 要执行的 Python 解释器
        /// </summary>
        public static string GetPythonProgram()
        {
            if (!string.IsNullOrWhiteSpace(PythonProgramPath))
            {
                return PythonProgramPath;
            }
            string setting = ConfigurationManager.AppSettings["PythonProgramPath"];
            return string.IsNullOrWhiteSpace(setting) ? "python3" : setting;
        }
    }
}
