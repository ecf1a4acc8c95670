/*
 * Holds a serialization string for a class or interface. It is set through the String property
 * because the constructor takes no arguments.
 */
using System;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 当前类型指定序列化字符串特性,该特性用于源类型特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class TypeStringAttribute:Attribute
    {
        public string String
        {
            get;
            set;
        }

        public TypeStringAttribute()
        { }
    }
}
