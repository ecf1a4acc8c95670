/*
 * Bit flags for after-class features; values start at 16, and All sets every bit.
 */
using System;


namespace Wellazo.Exams
{
    /// <summary>
    /// 课后功能标识
    /// </summary>
    [Flags]
    public enum ExciseFunction : byte
    {
        None = 0,
        ShowAnswer = 16,
        Analyse = 32,
        Video = 64,
        Deny = 0x80,
        All = 0xff
    }
}
