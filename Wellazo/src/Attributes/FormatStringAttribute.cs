/*
 * Attaches a format text to a code element. The constructor stores the text unchanged, and the
 * setter can replace it later.
 */
using System;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 文本格式化特性
    /// </summary>
    public class FormatStringAttribute:Attribute
    {
        /// <summary>
        /// 格式化文本
        /// </summary>
        public string FormatString
        {
            get;
            set;
        }
        public FormatStringAttribute(string format )
        {
            FormatString = format;
        }
    }
}
