using System.Diagnostics;

namespace DraleLio.WPSSet
{
    /// <summary>
    /// 启动一个新的进程的委托
    /// </summary>
    /// <param name="process"></param>
    internal delegate void SetProcessProperty(Process process);
}
