/*
 * Declares an ILogWriter that also carries the IImplement marker, with the WriteLine signature
 * that log entries pass through.
 */
using System;
using Wellazo.DesignPatterns;

namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// xml日志写入器
    /// </summary>
    public class XmlWriter : ILogWriter, IImplement
    {
        public void WriteLine(DateTime time, ISectionalizer sectioner, ISectionalizer attachSectioner, string title, string content, MessageLevel level, string source=null)
        {
            throw new NotImplementedException();
        }
    }
}
