using System.Security.Policy;

namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 分区化接口，用于标记日志的发出来源，但不一定非要使用,如果不安装分区Sectionalizer,
    /// 则默认都采用序列化的方法返回分区字符串,分区并不代表一属性为依据,一个程序模块即可构成
    /// 分区,依据分区配置策略来确实程序是否写入日志文件.
    /// </summary>
    public interface ISectionalizer
    {
        /// <summary>
        /// 序列化为分区字符串
        /// </summary>
        /// <returns></returns>
        string ToSectionalizerString(ISectionalizer attachSectionalizer = null);
    }
}
