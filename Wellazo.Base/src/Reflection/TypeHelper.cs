/*
 * Reflection helpers. They match types against open generic definitions through interfaces or the
 * base-class chain and pull the matching generic arguments. They resolve PropertyInfo and
 * FieldInfo from lambda expressions and decide nullability, using Nullable<T> for value types and
 * the compiler-emitted nullable metadata for reference types. They also load a type from a
 * "TypeName, AssemblyName" string. GetGenericArguments depends on IsGenericInterfaceOf, which in
 * turn walks base types through BaseTypeIsGenericDefineOf.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Wellazo.Collections;
using Wellazo.Objects;
using Wellazo.Text;
namespace Wellazo.Reflection
{
    /// <summary>
    /// 反射支持
    /// </summary>
    public static class TypeHelper
    {
        /// <summary>
        /// 确定当前的类型是否是指定的类型泛型并实现了接口
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="interfaceType">接口类型</param>
        /// <returns>是泛型接口</returns>
        public static bool IsInterfaceOfGeneric(this Type t, Type interfaceType)
        {
            // True when t itself is built from interfaceType or when any implemented interface is.
            // Base classes are not walked here, unlike in IsGenericInterfaceOf.
            return (t.IsGenericType && t.GetGenericTypeDefinition() == interfaceType) ||
                t.GetInterfaces().Where(o => o.IsGenericType && o.GetGenericTypeDefinition() == interfaceType).FirstOrDefault() != null;
        }


        /// <summary>
        /// 获取当前类型对应指定泛型定义的泛型参数
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="genericType">泛型类型</param>
        /// <returns>泛型参数，无法获取时返回NULL</returns>
        public static Type[]? GetGenericArguments(this Type t, Type genericType)
        {
            // Normalises genericType to its open definition, so IDictionary<string,int> and
            // IDictionary<,> both give IDictionary<,>. A non-generic genericType leaves gd null.
            var gd = genericType.IsGenericType ? genericType.GetGenericTypeDefinition()
                : genericType.IsGenericTypeDefinition ? genericType : null;
            // t must itself be generic, so a non-generic class that implements the wanted
            // interface still yields null.
            if (!t.IsGenericType || gd == null)
                return null;
            // IsGenericInterfaceOf accepts a match among t's interfaces or anywhere in its base
            // chain, including t itself.
            if (!IsGenericInterfaceOf(t, gd))
                return null;
            // When t's own definition is gd, the interface search is skipped and t's arguments are
            // used. Otherwise the first implemented interface built from gd supplies them.
            var it = t.GetGenericTypeDefinition() == gd ? null
                : t.GetInterfaces().Where(o => o.IsGenericType && o.GetGenericTypeDefinition() == gd).FirstOrDefault();
            if (it != null)
                return it.GetGenericArguments();
            // A matching interface's arguments are used, for example Dictionary<string,int> against
            // IDictionary<,> gives [string, int]; otherwise t's own arguments are returned.
            return t.GetGenericArguments();
        }

        /// <summary>
        /// 确定当前的类型是支持数学计算的
        /// </summary>
        /// <param name="t">类型</param>
        /// <returns>可以进行数学运算</returns>
        public static bool IsNumberType(this Type t)
        {
            // Only these six types count. byte, uint, ulong, sbyte, ushort and all nullable forms
            // return false.
            return t == typeof(int) || t == typeof(double) || t == typeof(float)
                || t == typeof(decimal) || t == typeof(long) || t == typeof(short);
        }

        /// <summary>
        /// 获取枚举对应的值
        /// </summary>
        /// <param name="e">枚举值</param>
        /// <returns>获取的值</returns>
        public static object GetValue(this Enum e)
        {
            // value__ is the instance field the runtime uses to hold an enum's value, so this
            // returns the boxed underlying integral value, for example an int for a default enum.
            return e.GetType().GetField("value__").GetValue(e);
        }

        /// <summary>
        /// 使用表达式获取当前的属性
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <typeparam name="U">输出类型</typeparam>
        /// <param name="member">表达式</param>
        /// <returns>参考的属性</returns>
        public static PropertyInfo Property<T, U>(Expression<Func<T, U>> member) => Property<T, U>(default(T), member);

        /// <summary>
        /// 尝试进行当前类型的构造
        /// </summary>
        /// <typeparam name="T">构造的类型</typeparam>
        /// <param name="t">类型</param>
        /// <returns>构造t的对象返回</returns>
        public static T CreateInstance<T>(this Type t) where T : class => Activator.CreateInstance(t) as T;

        /// <summary>
        /// 使用表达式获取当前的属性
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <typeparam name="U">输出类型</typeparam>
        /// <param name="member">表达式</param>
        /// <returns>参考的属性</returns>
        public static PropertyInfo Property<T, U>(this T t, Expression<Func<T, U>> member)
        {
            // The property is looked up on the static type T, not the runtime type, which is why
            // the overload above can pass default(T).
            var name = t.MemberName(member);//通过表达式获取名字
            return typeof(T).GetProperty(name);//通过名字获取类型
        }

        /// <summary>
        /// 使用表达式获取当前的字段
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="member">表达式</param>
        /// <returns>参考的字段</returns>
        public static FieldInfo Field<T>(this T t, Expression<Func<T, object>> member)
        {
            // Unlike Property, this calls t.GetType(), so t must not be null; the lookup uses t's
            // runtime type.
            return t.GetType().GetField(t.MemberName<T, object>(member));
        }

        /// <summary>
        /// 确定指定的类型是否是可空的类型
        /// </summary>
        /// <param name="t">类型</param>
        /// <returns>可空的类型</returns>
        public static bool IsNullableType(this Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>);

        /// <summary>
        /// 确定当前的成员名
        /// </summary>
        /// <param name="member">成员</param>
        /// <returns>获取成员的名字</returns>
        public static string MemberName(Expression<Func<object>> member)
        {
            // Only a bare member access is read. A value-type member is wrapped in a Convert node
            // when boxed to object, so its Body is a UnaryExpression and null is returned.
            var t = member.Body as MemberExpression;
            if (t == null) return null;
            return t.Member.Name;
        }

        /// <summary>
        /// 获取指定的特性
        /// </summary>
        /// <typeparam name="T">特性的类型</typeparam>
        /// <param name="member">属性</param>
        /// <param name="inherit">是否继承</param>
        /// <returns>获取的特性</returns>
        public static T Attribute<T>(this MemberInfo member, bool inherit = false) where T : class => member.GetCustomAttributes(inherit).Where(o => o is T).FirstOrDefault() as T;

        /// <summary>
        /// 获取成员的声明类型
        /// </summary>
        /// <param name="member">成员</param>
        /// <returns>声明成员的类型</returns>
        public static Type DeclaringType(this Expression<Func<object>> member)
        {
            // As in MemberName, a boxed value-type member gives a Convert body and returns null.
            // So does any member that is not a property or field.
            var t = member.Body as MemberExpression;
            if (t == null) return null;
            if (t.Member is PropertyInfo)
                return (t.Member as PropertyInfo).DeclaringType;
            if (t.Member is FieldInfo)
                return (t.Member as FieldInfo).DeclaringType;
            return null;
        }

        /// <summary>
        /// 确定当前的属性对象是否是可空类型
        /// </summary>
        /// <param name="property">属性信息</param>
        /// <returns>可空类型</returns>
        public static bool IsNullable(this PropertyInfo property)
        {
            return IsNullableHelper(property.PropertyType, property.DeclaringType, property.CustomAttributes);
        }
        /// <summary>
        /// 确定当前的属性对象是否是可空类型
        /// </summary>
        /// <param name="field">属性信息</param>
        /// <returns>可空类型</returns>
        public static bool IsNullable(this FieldInfo field)
        {
            return IsNullableHelper(field.FieldType, field.DeclaringType, field.CustomAttributes);
        }
        /// <summary>
        /// 确定当前的属性对象是否是可空类型
        /// </summary>
        /// <param name="parameter">属性信息</param>
        /// <returns>可空类型</returns>
        public static bool IsNullable(this ParameterInfo parameter)
        {
            return IsNullableHelper(parameter.ParameterType, parameter.Member, parameter.CustomAttributes);
        }

        /// <summary>
        /// Value types are nullable only as Nullable&lt;T&gt;. For reference types, the compiler's
        /// NullableAttribute and NullableContextAttribute are read, where flag value 2 means
        /// annotated as nullable. They are matched by full name because the compiler can emit its
        /// own copy of these attributes into each assembly.
        /// </summary>
        private static bool IsNullableHelper(Type memberType, MemberInfo declaringType, IEnumerable<CustomAttributeData> customAttributes)
        {
            if (memberType.IsValueType)
                return Nullable.GetUnderlyingType(memberType) != null;

            var nullable = customAttributes
                .FirstOrDefault(x => x.AttributeType.FullName == "System.Runtime.CompilerServices.NullableAttribute");
            // The member's own attribute wins. In a byte array, the first element describes the
            // outermost type, so for string?[] only the array itself is judged.
            if (nullable is not null && nullable.ConstructorArguments.Count == 1)
            {
                var attributeArgument = nullable.ConstructorArguments[0];
                if (attributeArgument.ArgumentType == typeof(byte[]))
                {
                    var args = (ReadOnlyCollection<CustomAttributeTypedArgument>)attributeArgument.Value;
                    if (args.Count > 0 && args[0].ArgumentType == typeof(byte))
                    {
                        return (byte)args[0].Value == 2;
                    }
                }
                else if (attributeArgument.ArgumentType == typeof(byte))
                {
                    return (byte)attributeArgument.Value == 2;
                }
            }

            // With no member-level flag, the search climbs from the declaring member (for a
            // parameter, its method) outward through enclosing types, and the nearest
            // NullableContextAttribute decides. If none is found, the result is false.
            for (var type = declaringType; type is not null; type = type.DeclaringType)
            {
                var context = type.CustomAttributes
                    .FirstOrDefault(x => x.AttributeType.FullName == "System.Runtime.CompilerServices.NullableContextAttribute");
                if (context is not null &&
                    context.ConstructorArguments.Count == 1 &&
                    context.ConstructorArguments[0].ArgumentType == typeof(byte))
                {
                    return (byte)context.ConstructorArguments[0].Value == 2;
                }
            }

            // Couldn't find a suitable attribute
            return false;
        }

        /// <summary>
        /// 确定当前的类型是不是一个定义的泛型的子类型
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="genericDefineType">泛型类型</param>
        /// <returns>是否是指定的泛型的子类型</returns>
        public static bool IsGenericInterfaceOf(this Type t, Type genericDefineType)
            => t.GetInterfaces().Any(o => o.IsGenericType && o.GetGenericTypeDefinition() == genericDefineType) || t.BaseTypeIsGenericDefineOf(genericDefineType);

        /// <summary>
        /// 确定当前的类型是不是一个定义的泛型的子类型
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="genericDefineType">泛型类型</param>
        /// <returns>是否是指定的泛型的子类型</returns>
        private static bool BaseTypeIsGenericDefineOf(this Type t, Type genericDefineType)
        {
            // Walks from t itself up to the root, comparing each type's generic definition. For
            // example, a class deriving from List<int> matches List<> at its first base step.
            var bt = t;
            do
            {
                if (bt.IsGenericType && bt.GetGenericTypeDefinition() == genericDefineType)
                    return true;
                var tmp = bt.BaseType;
                if (tmp == null)
                {
                    return false;
                }
                bt = tmp;
            } while (true);
        }

        /// <summary>
        /// 确定当前的类型是否是一个匿名类型
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>是否是匿名类型</returns>
        public static bool IsAnonymous(this Type type)
        {
            // The type must carry CompilerGeneratedAttribute directly (not inherited) and have
            // "AnonymousType" in its name; a type meeting only one of these is not reported.
            return
                ((type.Attributes & TypeAttributes.NotPublic) != TypeAttributes.Public) &&
                 System.Attribute.IsDefined(type, typeof(CompilerGeneratedAttribute), false) &&
                 type.Name.Contains("AnonymousType");
        }

        /// <summary>
        /// 从字符串加载类型
        /// </summary>
        /// <param name="typestring">类型的字符串，参照LoadFrom(string)</param>
        /// <returns>加载的类型或者找不到返回NULL</returns>
        public static Type? LoadType(this string typestring)
        {
            // Splits at the first comma: "Ns.MyType, MyAssembly" gives type name "Ns.MyType" and
            // assembly string "MyAssembly". A string with no comma makes Substring throw
            // ArgumentOutOfRangeException.
            var index = typestring.IndexOf(',');
            var ns = typestring.Substring(0, index).Trim();
            var assemblystr = typestring.Substring(index + 1).Trim();
            // Assembly.Load throws when the assembly cannot be found; GetType returns null when
            // the assembly lacks the type.
            return Assembly.Load(assemblystr).GetType(ns);
        }
    }
}
