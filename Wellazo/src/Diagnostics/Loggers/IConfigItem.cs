namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 日志配置项
    /// </summary>
    public interface IConfigItem
    {
        /// <summary>
        /// 追加、输出流
        /// </summary>
        ILogWriter Writer { get; set; }

        /// <summary>
        /// 弹出事件的输出级别
        /// </summary>
        MessageLevel Level { get; set; }

        /// <summary>
        /// 过滤分区
        /// </summary>
        ISectionalizer Sectionalizer { get; set; }

        /// <summary>
        /// 附加分区
        /// </summary>
        ISectionalizer AttachSectionalizer { get; set; }

        /// <summary>
        /// 获取或设置日志来源
        /// </summary>
        string Source { get; set; }
    }
}
