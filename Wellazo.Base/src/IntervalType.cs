using System;

namespace Wellazo
{
    /// <summary>
    /// Open is 0, so testing HasFlag(Open) is always true; test bits with FrontClosed and
    /// PosteriorClosed.
    /// </summary>
    [Flags]
    /// <summary>
    /// 范围类型。
    /// </summary>
    public enum IntervalType
    {
        /// <summary>
        /// 区间前端 属性:Wellazo.IntervalType.FrontClosed
        /// </summary>
        FrontClosed = 0x01,

        /// <summary>
        /// 区间后端 属性:Wellazo.IntervalType.PosteriorClosed
        /// </summary>
        PosteriorClosed = 0x02,

        /// <summary>
        /// 区间开放 属性:Wellazo.IntervalType.Open
        /// </summary>
        Open = 0x00,

        /// <summary>
        /// 区间闭合 属性:Wellazo.IntervalType.Closed
        /// </summary>
        Closed = FrontClosed | PosteriorClosed
    }
}
