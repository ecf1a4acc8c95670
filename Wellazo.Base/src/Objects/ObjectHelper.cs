/*
 * Reflection helpers that move object state between objects and string-keyed dictionaries:
 * ToDictionary and SerialToDictionary read public properties and fields, CreateObjectFrom and
 * InitliazeObjectFrom build or fill objects and turn nested dictionaries into nested objects, and
 * CreateFrom assigns only values already of each member's type. Other helpers copy or compare
 * properties, name members from lambdas, and attach one value to any object through a weak table.
 */
namespace Wellazo.Objects;

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System;
using System.Collections;
using System.Linq.Expressions;
using Wellazo.Operations.Comparisons;
using Wellazo.Attributes;

public static class ObjectHelper
{
    private const string RegexOfObject = @"^[^\.]+\.";

    private const string RegexOfParams = @"\([^\)]*\)";
    /// <summary>
    /// Keys are held weakly by reference, so an attached value does not keep its owner alive and
    /// goes away with it.
    /// </summary>
    static ConditionalWeakTable<object, object> attachProperties { get; } = new ConditionalWeakTable<object, object>();

    public static T ActionHelper<T>(this T obj, Action<T> action)
    {
        action.Invoke(obj);
        return obj;
    }
    public static T FuncHelper<T, R>(this T obj, Func<T, R> func, out R result)
    {
        result = func.Invoke(obj);
        return obj;
    }

    /// <summary>
    /// Keys come from propertyNameConventor or the member name, and values from valueConventer or a
    /// cast to T; properties with a public getter come first, then public fields.
    /// </summary>
    public static IDictionary<string, T> ToDictionary<T>(this object o,
        Func<MemberInfo, string> propertyNameConventor,
        Func<MemberInfo, object?, T> valueConventer, bool onlyConvertAttribute = false)
    {
        IDictionary<string, T> dic = new Dictionary<string, T>();

        var type = o.GetType();

        foreach (var propertyInfo in type.GetProperties())
        {
            if (propertyInfo.GetGetMethod() == null) continue;

            // The attribute filter applies to properties only; public fields are always added.
            if (onlyConvertAttribute && propertyInfo.GetCustomAttributes(typeof(ConvertToDictionaryAttribute), true).Length == 0)
                continue;

            // Dictionary.Add throws ArgumentException when two members map to the same key.
            dic.Add(
                propertyNameConventor == null ? propertyInfo.Name : propertyNameConventor(propertyInfo),
                valueConventer == null ? (T)propertyInfo.GetValue(o, null) : valueConventer(propertyInfo, propertyInfo.GetValue(o, null))
            );
        }
        foreach (var field in type.GetFields())
        {
            dic.Add(
                propertyNameConventor == null ? field.Name : propertyNameConventor(field),
                    valueConventer == null ? (T)field.GetValue(o) : valueConventer(field, field.GetValue(o)));

        }
        return dic;
    }

    public static IDictionary<string, object> ToDictionary(this object o, bool onlyConvertAttribute = false)
        => ToDictionary<object>(o, null, null, onlyConvertAttribute);

    /// <summary>
    /// Unlike the single-object overload, this one defaults to keeping only properties marked with
    /// ConvertToDictionaryAttribute.
    /// </summary>
    public static IEnumerable<IDictionary<string, object>> ToDictionary(this IEnumerable o, bool onlyConvertAttribute = true)
    {
        foreach (var ob in o) yield return ToDictionary(ob, onlyConvertAttribute);
    }

    public static T CreateObjectFrom<T>(IDictionary<string, object> values)
    => (T)CreateObjectFrom(typeof(T), values);

    /// <summary>
    /// t needs a public parameterless constructor; with no values, the fresh instance is returned
    /// untouched.
    /// </summary>
    public static object CreateObjectFrom(this Type t, IDictionary<string, object> values = null)
    {
        var constructorInfo = t.GetConstructor(new Type[] { });
        if (values == null) return constructorInfo.Invoke(null);

        return InitliazeObjectFrom(t, constructorInfo.Invoke(null), values);
    }

    /// <summary>
    /// Each key names a property first and then a field, matched case-sensitively; unknown keys and
    /// properties without a setter are skipped.
    /// </summary>
    static object InitliazeObjectFrom(Type type, object o, IDictionary<string, object> values)
    {
        foreach (var value in values)
        {
            var v = type.GetProperty(value.Key);

            if (v == null)
            {
                if (type.GetField(value.Key) != null)
                {
                    SetValue(type.GetField(value.Key), o, value.Value);
                }
                continue;
            }

            if (!v.CanWrite)
                continue;
            SetValue(v, o, value.Value);
        }
        return o;

    }
    public static T InitliazeObjectFrom<T>(this T obj, IDictionary<string, object> values)
    => (T)InitliazeObjectFrom(typeof(T), obj, values);
    /// <summary>
    /// Assigns v only when it already is an instance of the member type, or builds a new member
    /// object from a nested dictionary; anything else, such as null or an int for a long member, is
    /// left unset.
    /// </summary>
    static void SetValue(this PropertyInfo p, object o, object v)
    {
        if (p.PropertyType.IsInstanceOfType(v)) { p.SetValue(o, v, null); }
        else if (v is IDictionary<string, object> dic)
            p.SetValue(o, CreateObjectFrom(p.PropertyType, dic), null);
    }

    static void SetValue(this FieldInfo p, object o, object v)
    {
        if (p.FieldType.IsInstanceOfType(v)) { p.SetValue(o, v); }
        else if (v is IDictionary<string, object> dic)
            p.SetValue(o, CreateObjectFrom(p.FieldType, dic));
    }

    /// <summary>
    /// Returns the first attribute of type T declared on m, ignoring inherited ones, or null.
    /// </summary>
    static T Attribute<T>(this MemberInfo m) where T : Attribute
    => m.GetCustomAttributes(false).Where(o => (o is T)).FirstOrDefault() as T;

    static string SerialName(MemberInfo m)
    => m.Attribute<MemberSerialMarkupAttribute>()?.Name ?? m.Name;
    /// <summary>
    /// Null stays null; an enumerable on a member with EnumeratorSerialMarkupAttribute is joined
    /// with SplitString and each item is formatted, so [1, 2] with SplitString a comma and format
    /// 0.00 gives 1.00,2.00 with a period separator; a marked string joins its characters.
    /// </summary>
    static string SerialValue(MemberInfo m, object value)
    {
        var regex = m.Attribute<MemberSerialMarkupAttribute>()?.FormatString;

        if (value == null) return null;
        if (value.GetType().GetInterfaces().Contains(typeof(IEnumerable)) && m.Attribute<EnumeratorSerialMarkupAttribute>() != null)
        {

            var slipitengstring = m.Attribute<EnumeratorSerialMarkupAttribute>().SplitString ?? "";
            var strs = from o in (value as IEnumerable).Cast<object>()
                       select regex == null ? o.ToString() : string.Format("{0:" + regex + "}", o);

            return string.Join(slipitengstring, strs);
        }
        else
        {
            return regex != null ? string.Format("{0:" + regex + "}", value) : value?.ToString();
        }
    }
            
    public static IDictionary<string, string> SerialToDictionary(this object obj, bool onlyConvertAttribute = false)
        => obj.ToDictionary(SerialName, SerialValue, onlyConvertAttribute);

    /// <summary>
    /// A Convert node, such as boxing a value-type member to object, is unwrapped first; then the
    /// parameter prefix and argument lists are stripped, so o =&gt; o.Address.City gives
    /// Address.City and o =&gt; o.Run(1) gives Run.
    /// </summary>
    static string MemberName(LambdaExpression lambda)
    {
        var exp = lambda.Body.NodeType == ExpressionType.Convert ?
            (lambda.Body as UnaryExpression).Operand : lambda.Body;

        return Regex.Replace(Regex.Replace(exp.ToString(), RegexOfObject, string.Empty), RegexOfParams, string.Empty);
    }

    public static string MemberName<T, P>(this T obj, Expression<Func<T, P>> lambda)
    => MemberName(lambda);
    public static string MemberName<T>(this T obj, Expression<Action<T>> lambda)
    => MemberName(lambda);
    /// <summary>
    /// Returns false only on ObjectDisposedException; any other exception from action propagates.
    /// </summary>
    public static bool WhenNotDispose<T>(this T dis, Action<T> action) where T : IDisposable
    {
        try
        {
            action(dis);
            return true;
        }
        catch (ObjectDisposedException)
        {
            return false;
        }
    }
    /// <summary>
    /// Each key is looked up as a public instance member and used only if the first match is a
    /// property or field; values not of the member's type are set as null.
    /// </summary>
    public static T CreateFrom<T>(IDictionary<string, object> dictionary) where T : new()
    {
        var target = new T();

        var type = typeof(T);

        foreach (string str in dictionary.Keys)
        {
            var memberInfos = type.GetMember(str.ToString(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetField | BindingFlags.SetProperty);

            if (memberInfos.Length == 0)
                continue;

            var memeber = memberInfos[0];

            if (memeber is PropertyInfo p)
            {
                p.SetValue(target, CreateFrom(dictionary[str], p.PropertyType), null);
            }
            else if (memeber is FieldInfo field)
            {
                field.SetValue(target, CreateFrom(dictionary[str], field.FieldType));
            }
        }

        return target;
    }
    /// <summary>
    /// Given a type, the object must be an instance of it or null is returned.
    /// </summary>
    public static object? CreateFrom(object obj, Type type = null)
    {
        
        if (type != null) {
            if (!type.IsInstanceOfType(obj)) return null;    
        }
        
       
        
        return obj;
    }

    public static IList CreateFrom(IList array)
    {

        var r = new ArrayList();

        foreach (var o in array)
        {
            if (o is IDictionary<string, object> dic)
                r.Add(CreateFrom(dic, null));
            else
                r.Add(CreateFrom(o, null));
        }

        return r;
    }

    /// <summary>
    /// Remove comes first because Add throws on an existing key; each object holds one attached
    /// value, whatever T is.
    /// </summary>
    public static void SetAttachPropery<T>(this object obj, T value)
    {
        attachProperties.Remove(obj);
        attachProperties.Add(obj, value);
    }
    public static T GetAttachProperty<T>(this object obj)
    {
        // Returns default(T) when nothing is attached; a stored value of another type makes the
        // cast throw.
        if (!attachProperties.TryGetValue(obj, out var value)) return default;
        return (T)value;
    }

    /// <summary>
    /// Compares each public readable property of T with Equals, returning false at the first
    /// difference and true when all match.
    /// </summary>
    public static bool IsBitEqual<T>(this T obj, T other)
    {
        foreach (var setmethod in typeof(T).GetProperties().Select(p => new { x = p.GetGetMethod() }).Where(a => a.x != null).Select(a => a.x).ToList())
        {
            if (!setmethod.Invoke(obj, null).Equals(setmethod.Invoke(other, null))) return false;
        }
        return true;
    }

    /// <summary>
    /// Copies each property of T that has both a public getter and a public setter, reading from
    /// source and writing to target.
    /// </summary>
    public static void CopyTo<S, T>(this S source, T target) where T : S
    {
        foreach (var accessors in typeof(T)
            .GetProperties().Select(p => new { x = p.GetGetMethod(), y = p.GetSetMethod() })
            .Where(a => a.x != null && a.y != null).ToList())
        {

            var v = accessors.x.Invoke(source, null);
            accessors.y.Invoke(target, new object[] { v });
        }
    }

    public static T NewFrom<S, T>(this S source, T target) where T : S, new()
    {
        var t = new T();
        CopyTo(source, t);
        return t;
    }
    
}
