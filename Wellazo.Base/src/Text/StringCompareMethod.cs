using Wellazo.Attributes;
using System;

namespace Wellazo.Text
{
    /// <summary>
    /// 字符串比较方法。
    /// </summary>
    /// 
    /// <remarks>
    /// 可组合。
    /// 1 字符串全等方法
    /// Default,默认方法
    /// Include,包含,等同于string.Indexof，不能组合
    /// Like,任意字符
    /// Regluar,正则表达式
    /// 
    /// 2 字符串格式化方法
    /// OrdinalIgnoreCase,忽略大小写
    /// Trim,去空白,不能单独使用
    /// Not,非
    /// RemoveMulityChar,规格化空白
    /// RemoveChar,去除干扰字符
    /// </remarks>
    [Flags]
    public enum StringCompareMethod : ushort
    {
        /// <summary>
        /// 默认。
        /// </summary>
        /// <remarks>
        /// 两个字符串全等。
        /// </remarks>
        [EnumString("=")]
        Default = 0x00,

        /// <summary>
        /// 两个字符串存在包含关系,不能组合使用。
        /// </summary>
        [EnumString("&")]
        Include = 0x01,

        /// <summary>
        /// 模糊，表示任意字符。
        /// </summary>
        [EnumString("*")]
        Like = 0x02,
        /// <summary>
        /// 正则。
        /// </summary>
        [EnumString("%")]
        Regluar = 0x03,

        /// <summary>
        /// 忽略大小写。
        /// </summary>
        [EnumString("~")]
        OrdinalIgnoreCase = 0x10,

        /// <summary>
        /// 剪切。
        /// </summary>
        [EnumString("#")]
        Trim = 0x20,
        /// <summary>
        /// 非
        /// </summary>
        [EnumString("!")]
        Not=0x80,
        /// <summary>
        /// 规格化空白。
        /// </summary>
		[EnumString("^")]
        RemoveMulityChar =0x100,
        /// <summary>
        /// 去除干扰字符.
        /// </summary>
		[EnumString("$")]
        RemoveChar=0x200,
    }
}
