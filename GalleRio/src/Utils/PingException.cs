/*
 * An exception type that only passes its message on to the base Exception.
 */
using System;

namespace GalleRio.Utils
{
    /// <summary>
    /// 外部类屏蔽程序函数用
    /// 题号有问题的异常类
    /// </summary>
    internal class PingException : Exception
    {
        public PingException(string message) : base(message)
        { }
    }

}
