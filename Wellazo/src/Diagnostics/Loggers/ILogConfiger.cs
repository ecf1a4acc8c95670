using Wellazo.ComponentModel;
namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 日志配置器
    /// </summary>
    public interface ILogConfiger
    {
        /// <summary>
        /// 获取默认的日志项
        /// </summary>
        IConfigItem Default { get; }
    }
}
