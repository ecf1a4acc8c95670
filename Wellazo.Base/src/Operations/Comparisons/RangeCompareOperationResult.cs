/*
 * Range comparison results as int flags, each carrying its text forms; every base member sets one
 * bit from 0x01 to 0x10 and one from 0x100 to 0x1000, and the members that follow are built from
 * these.
 */
using Wellazo.Attributes;
using System;

namespace Wellazo.Operations.Comparisons
{
    [Flags]
    public enum RangeCompareOperationResult: int
    {
        [EnumString("<", "<<")]
        Less = 0x101,
        [EnumString("=<", "<=|")]
        LessOrEqual = 0x201,
        [EnumString("<|")]
        LessOrIn = 0x401,
        [EnumString("<=", "<|=")]
        IncludeAndLeftEqual = 0x801,
        [EnumString("<>")]
        Include = 0x1001,
        [EnumString("=|")]
        InAndLeftEqual = 0x402,
        [EnumString("=", "==")]
        Equal = 0x802,
        [EnumString("=>", "=|>")]
        IncludeAndRightEqual = 0x1002,
        [EnumString("|", "||")]
        In = 0x404,
        [EnumString("|=", ">|=")]
        InAndRightEqual = 0x804,
        [EnumString("|>")]
        GreateOrIn = 0x1004,
        [EnumString(">=", "|=>")]
        GreateOrEqual = 0x1008,
        [EnumString(">", ">>")]
        Greate =0x1010,


        /// <summary>
        /// -0x803 equals ~0x802, the bitwise complement of Equal.
        /// </summary>
        [EnumString("!=")]
        NotEqual = -0x803,

        /// <summary>
        /// 0x1111 is Less (0x101) OR Greate (0x1010).
        /// </summary>
        [EnumString("><")]
        NotCross = 0x1111,

        /// <summary>
        /// -0x1804 equals ~0x1803, the complement of Include (0x1001) OR Equal (0x802).
        /// </summary>
        [EnumString("!<>")]
        NotInclude = -0x1804,

        /// <summary>
        /// 0xC06 is InAndLeftEqual (0x402) OR InAndRightEqual (0x804).
        /// </summary>
        [EnumString("!|")]
        NotIn = 0xC06,
   
    }
}
