using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Wellazo.Wpf.Attributes
{
    /// <summary>
    /// Marks a CLR property whose value lives in a dependency property of the same name.
    /// RegisterDependencyProperties&lt;T&gt;() registers one for each marked property of T, with
    /// default(T) of the property type as its default value (0, false, DateTime.MinValue, null);
    /// DependencyObjectHelper then reads and writes them by name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DependencyPropertyAttribute : Attribute
    {
        private static readonly Dictionary<Type, Dictionary<string, DependencyProperty>> registered = new Dictionary<Type, Dictionary<string, DependencyProperty>>();

        public static void RegisterDependencyProperties<T>() where T : DependencyObject
        {
            var owner = typeof(T);
            lock (registered)
            {
                if (registered.ContainsKey(owner))
                    return;
                var properties = new Dictionary<string, DependencyProperty>();
                foreach (var p in owner.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (p.GetCustomAttribute<DependencyPropertyAttribute>() == null)
                        continue;
                    var defaultValue = p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null;
                    properties[p.Name] = DependencyProperty.Register(p.Name, p.PropertyType, owner, new PropertyMetadata(defaultValue));
                }
                registered[owner] = properties;
            }
        }

        /// <summary>
        /// The property registered under name for the type or its nearest base type that has one.
        /// </summary>
        internal static DependencyProperty Find(Type type, string name)
        {
            lock (registered)
            {
                for (var t = type; t != null; t = t.BaseType)
                {
                    if (registered.TryGetValue(t, out var properties) && properties.TryGetValue(name, out var dp))
                        return dp;
                }
            }
            throw new InvalidOperationException($"No dependency property {name} is registered for {type.FullName}.");
        }
    }
}
