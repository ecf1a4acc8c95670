using System;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 映射特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumValueMapAttribute : Attribute
    {
        /// <summary>
        /// 与此枚举值相对应的枚举值
        /// </summary>
        public object Value { get; private set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="value">需要在特性中记录列派生关系的对象</param>
        public EnumValueMapAttribute(object value)
        {
            // Stores any object so one enum value can be mapped to a value of another enum.
            Value = value;
        }
    }
}
