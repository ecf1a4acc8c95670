/*
 * Comparison operators as sbyte flags, each carrying its text forms; the strict ones combine a
 * bound with NotEqual.
 */
using Wellazo.Attributes;
using System;

namespace Wellazo.Operations.Comparisons
{
    [Flags]
    public enum CompareOperation :sbyte
    {
        [EnumString("=")]
        [EnumString("==")]
        /// <summary>
        /// 左值等于右值。
        /// </summary>
        Equal = 0,
        /// <summary>
        /// 3 is LessEqual (2) OR NotEqual (1), so less means less-or-equal and not equal.
        /// </summary>
        [EnumString("<")]
        /// <summary>
        /// 左值小于右值。
        /// </summary>
        Less = 3,

        /// <summary>
        /// 5 is GreateEqaul (4) OR NotEqual (1).
        /// </summary>
        [EnumString(">")]
        Greate = 5,

        [EnumString("!=")]
        [EnumString("<>")]
        NotEqual = +1,

        [EnumString("<=")]
        LessEqual = +2,

        [EnumString(">=")]
        GreateEqaul = +4,
    }
}
