using System;

namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 消息等级
    /// </summary>
    [Flags]
    public enum MessageLevel
    {
        /// <summary>
        /// 错误信息
        /// </summary>
        Error = 0x1,
        /// <summary>
        /// 警告信息
        /// </summary>
        Warning = Error << 1,
        /// <summary>
        /// 普通信息
        /// </summary>
        Info = Warning << 1,
        /// <summary>
        /// 调试信息
        /// </summary>
        Debug = Info << 1,
        /// <summary>
        /// 性能信息
        /// </summary>
        Performance = Debug << 1,
        /// <summary>
        /// 追踪信息
        /// </summary>
        Trace = Performance << 1,
        /// <summary>
        /// 失败
        /// </summary>
        Fail = Trace << 1,

        /// <summary>
        /// 成功
        /// </summary>
        Success = 0x00,

        /// <summary>
        /// 所有
        /// </summary>
        All = -1,
    }


    /// <summary>
    /// 日志记录器
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// 配置器服务
        /// </summary>
        IConfigGetter ConfigGetter { get; set; }

        /// <summary>
        /// 按指定的区分性写入日志(Sectionalizer)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msg"></param>
        /// <param name="sectionalizer"></param>
        void WriteLine<T>(T msg, string title, MessageLevel level, ISectionalizer sectionalizer);

        /// <summary>
        /// 写入指定等级的日志
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msg"></param>
        /// <param name="level"></param>
        void WriteLine<T>(T msg, string title, MessageLevel level);

        /// <summary>
        /// 写入标题的日志.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msg"></param>
        /// <param name="title"></param>
        void WriteLine<T>(T msg, string title);

        /// <summary>
        /// 写入根据配制默认的操作
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msg"></param>
        void WriteLine<T>(T msg);
    }
}
