using System;
using System.Runtime.CompilerServices;
using System.Windows;
using Wellazo.Wpf.Attributes;

namespace Wellazo.Wpf
{
    /// <summary>
    /// Reads and writes the dependency properties registered through [DependencyProperty] by
    /// property name; inside a property accessor the name defaults to the property's own.
    /// ownerType names the registering type when it is not the object's type or a base of it.
    /// </summary>
    public static class DependencyObjectHelper
    {
        public static object GetValue(this DependencyObject obj, [CallerMemberName] string name = null, Type ownerType = null)
        {
            return obj.GetValue(DependencyPropertyAttribute.Find(ownerType ?? obj.GetType(), name));
        }

        public static void SetValue(this DependencyObject obj, object value, [CallerMemberName] string name = null)
        {
            SetValue(obj, name, value, null);
        }

        public static void SetValue(DependencyObject obj, string name, object value, Type ownerType)
        {
            obj.SetValue(DependencyPropertyAttribute.Find(ownerType ?? obj.GetType(), name), value);
        }
    }
}
