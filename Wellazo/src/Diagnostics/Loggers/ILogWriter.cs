/*
 * A log writer emits one entry from its time, sections, title, content, level and optional source.
 */
using System;

namespace Wellazo.Diagnostics.Loggers
{
    public interface ILogWriter:DesignPatterns.IImplement
    {
        void WriteLine(DateTime time,ISectionalizer sectioner,ISectionalizer attachSectioner, string title, string content, MessageLevel level, string source = null);
    }
}
