/*
 * Tags a type with a GUID and a name. The GUID is fixed at construction, while the name stays
 * settable.
 */
using System;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 类型声明附加特性
    /// </summary>
    public class TypeDeclareAttribute:Attribute
    {

        public TypeDeclareAttribute(string guid, string name)
        {
            // Guid.Parse throws on a null or badly formatted string.
            this.Guid = System.Guid.Parse(guid);
            this.Name = name;
        }

        /// <summary>
        /// 唯一标识标志
        /// </summary>
        public Guid Guid
        {
            get;
            private set;
        }

        /// <summary>
        /// 类型的名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }
    }
}
