/*
 * Marks an assembly with a script URI, parsed from a string when the attribute is constructed.
 */
using System;
using System.Reflection;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 在某一程序字上执行的脚本,在<see cref="StartupAttribute"/>特性执行后执行.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblySupportUriAttribute:Attribute
    {
        /// <summary>
        /// 获取或设置脚本的索引URI
        /// </summary>
        public Uri Uri { get; set; }

        public AssemblySupportUriAttribute(string uri)
        {
            // Throws on a null, relative or malformed string.
            this.Uri = new Uri(uri);
        }
    }
}
