/*
 * Flags for the four sides, Left 1, Right 2, Top 4 and Bottom 8, combined into corners, with
 * Center as 0.
 */
using System;

namespace Wellazo.Drawing
{
    [Flags]
    public enum Direction
    {
        Center = 0x00,
        Left = 0x01,
        Top = 0x04,
        Right = 0x02,
        Bottom = 0x08,
        LeftTop = Left | Top,
        LeftBottom = Left | Bottom,
        RightTop = Right | Top,
        RightBottom = Right | Bottom,
        /// <summary>
        /// UnKnown and All both equal 15, so the two cannot be told apart by value.
        /// </summary>
        UnKnown = Left | Right | Bottom | Top,
        All = Left | Right | Bottom | Top,
    }
}
