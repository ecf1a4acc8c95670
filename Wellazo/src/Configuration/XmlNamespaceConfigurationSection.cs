/*
 * Exposes a configuration section's xmlns attribute as an XML namespace.
 */
using System.Configuration;

namespace Wellazo.Configuration
{
    /// <summary>
    /// 定义Xml命名空间配置节
    /// </summary>
    public class XmlNamespaceConfigurationSection:ConfigurationSection
    {
        /// <summary>
        /// 获取或设置Xml命名空间
        /// </summary>
        [ConfigurationProperty("xmlns")]
        public string XmlNamespace
        {
            // The as cast yields null instead of throwing when the stored value is not a string.
            get { return this["xmlns"] as string; }
            set { this["xmlns"] = value; }
        }
    }
}
