using System;

namespace Wellazo.Text.Serializers.Attributes
{
    /// <summary>
    /// 属性特性标签
    /// </summary>
    public class PropertyAttribute : System.Attribute
    {
        /// <summary>
        /// 名字
        /// </summary>
        public string KeyName { get; set; }

        /// <summary>
        /// 分割字符串
        /// </summary>
        public string SplitString { get; set; }

        /// <summary>
        /// 构造属性特性标签
        /// </summary>
        /// <param name="name">名字</param>
        /// <param name="split">分割字符串</param>
        public PropertyAttribute(string name,string split = null)
        {
            // KeyName followed by the split string is the prefix a segment must start with.
            KeyName = name;
            // A null value makes the type's DefaultPropertySplitString apply instead.
            SplitString = split;
        }
    }
}
