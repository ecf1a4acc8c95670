/*
 * Attribute for enums that may appear several times per enum; it only stores the Type passed to
 * its constructor in BaseType and checks nothing about it.
 */
using System;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 指定一个枚举的基类型
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum,AllowMultiple =true)]
    public class EnumBaseAttribute : Attribute
    {
        /// <summary>
        /// 枚举构建的基类型
        /// </summary>
        public Type BaseType { get; set; }
        /// <summary>
        /// 创建一个枚举基类特性。只有枚举可以作为基类
        /// </summary>
        public EnumBaseAttribute(Type t)
        {
            BaseType = t;
        }
    }
}
