/*
 * Parses text into a boxed int or double along with its type; any other type or unparsable text
 * gives false and null.
 */
namespace Wellazo.Numberics;

using System;

public class Number
{
    public Type Type { get; private set; }

    public object Value { get; set; }

    public static bool TryParse<T>(string str, out Number n)
        => TryParse(str, typeof(T), out n);

    public static bool TryParse(string str, Type t, out Number n)
    {
        n = null;

        if (t == typeof(int) && int.TryParse(str, out var i)) n = new Number(i);
        if (t == typeof(double) && double.TryParse(str, out var d)) n = new Number(d);

        if (n != null) n.Type = t;
        return n != null;
    }

    Number(object bys) => Value = bys;
    /// <summary>
    /// Unboxes the value, so T must be exactly the parsed type: As&lt;long&gt; on an int throws
    /// InvalidCastException.
    /// </summary>
    public T As<T>() => (T)Value;
}
