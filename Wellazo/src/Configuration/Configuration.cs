/*
 * Adapts System.Configuration for typed use: a generic element collection that creates elements of
 * T and keys them by reflection on the property marked IsKey, helpers that fetch a section by name
 * or by type, and two string-based converters for configuration properties. Section lookup by type
 * scans a Configuration object's sections and returns the first match, so when several sections
 * share a type the earlier one wins.
 */
using System;
using System.Globalization;
using System.Linq;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using System.Data.Common;
using Wellazo.Reflection;
using Wellazo.Text;

namespace Wellazo.Configuration
{
    /// <summary>
    /// 泛型集合的<see cref="System.Configuration.ConfigurationElementCollection"/>
    /// </summary>
    /// <typeparam name="T"><see cref="System.Configuration.ConfigurationElement"/>子类</typeparam>
    public class ConfigurationElementCollection<T> : ConfigurationElementCollection where T : ConfigurationElement, new()
    {
        /// <summary>
        /// The base collection calls this when it reads a new child element; the new() constraint
        /// lets it build T directly.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }
        protected override object GetElementKey(ConfigurationElement element)
        {
            // Reflects over the element's runtime type, so key properties declared on a subclass
            // of T are also found.
            PropertyInfo[] p = element.GetType().GetProperties();
            foreach (PropertyInfo pi in p)
            {
                // Counts the IsKey attributes on this property, inherited ones included. The first
                // property with exactly one such attribute supplies the key value, and null comes
                // back when no property qualifies.
                var count = pi.GetCustomAttributes(true).Where(o => o is ConfigurationPropertyAttribute && (o as ConfigurationPropertyAttribute).IsKey).Count();
                if (count == 1)
                    return pi.GetValue(element, null);
            }
            return null;
        }
    }

    /// <summary>
    /// 配置管理类
    /// </summary>
    public static class ConfigurationManager
    {
        /// <summary>
        /// 获取配置节,如果<see cref="System.Configuration.Configuration"/>为null则获取PerUserRoaming级别的自定义配置
        /// </summary>
        /// <typeparam name="T">配置节类型</typeparam>
        /// <param name="name">配置节名称</param>
        /// <returns>配置节</returns>
        public static T GetSection<T>(string name = null) where T : ConfigurationSection
        {
            // With no name, opens the per-user roaming exe configuration and returns the first
            // section of type T found there. With a name, looks the section up through the
            // framework manager and yields null if it is missing or of another type.
            return name == null ?
                GetSection<T>(System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming)) :
                System.Configuration.ConfigurationManager.GetSection(name) as T;
        }
        /// <summary>
        /// 扩展方法获取配置节
        /// </summary>
        /// <typeparam name="T">配置节类型</typeparam>
        /// <param name="configuration"><see cref="System.Configuration.Configuration"/></param>
        /// <returns>配置节</returns>
        public static T GetSection<T>(this System.Configuration.Configuration configuration) where T : ConfigurationSection
        {
            // Walks the sections in collection order and returns the first that casts to T;
            // returns default(T), which is null for a section class, when none matches.
            foreach (var item in configuration.Sections)
            {
                var r = item as T;
                if (r != null) return r;
            }
            return default(T);
        }
        /// <summary>
        /// 获取自定义配置
        /// </summary>
        /// <typeparam name="T">返回自定义配置类</typeparam>
        /// <param name="configuration"><see cref="System.Configuration.Configuration"/></param>
        /// <returns>自定义配置</returns>
        public static T GetSettings<T>(this System.Configuration.Configuration configuration) where T : System.Configuration.ApplicationSettingsBase,new()
        {
            // The configuration argument is not read; each call constructs a fresh T and passes it
            // through SettingsBase.Synchronized before casting it back.
            return (T)SettingsBase.Synchronized(new T());
        }
    }

    /// <summary>
    /// ID参考类型<see cref="System.Configuration.ConfigurationConverterBase"/>
    /// </summary>
    public class IDRefrenceConverter : ConfigurationConverterBase
    {
        public override bool CanConvertFrom(ITypeDescriptorContext ctx, Type type)
        {
            // Only string sources are accepted, because configuration values are stored as text.
            return type == typeof(string);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Calls ToString on the value whatever destinationType is asked for; a null value
            // throws NullReferenceException.
            return value.ToString();
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var v = StringHelper.TrimMultiChar(value as string, ' ').Split(' ');
            return null;
        }
    }

    /// <summary>
    /// 类型类型转换器
    /// </summary>
    public class TypeConfigurationConverter : ConfigurationConverterBase
    {
        public override bool CanConvertFrom(ITypeDescriptorContext ctx, Type type)
        {
            return type == typeof(string);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return value.ToString();
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The configured text is handed to TypeHelper.LoadType; a non-string value becomes
            // null through the as cast.
            return TypeHelper.LoadType(value as string);
        }
    }
}
