/*
 * Attribute that carries a single Type, set by its constructor; it declares no AttributeUsage, so
 * the default usage rules apply.
 */
using System;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 使用类型类定义特性
    /// </summary>
   public class TypeAttribute:Attribute
    {
        /// <summary>
        /// 与特性描述相关联的类型
        /// </summary>
        public Type Type { get; private set; }
        public TypeAttribute(Type t)
        {
            Type = t;
        }
    }
}
