/*
 * Builds a new R from a T: each binder's expression runs on the source, and its result goes to the
 * R member the binder names, a writable property first and otherwise a field; when neither exists,
 * the value is dropped.
 */
namespace Wellazo.Objects;

using System;
using System.Collections.Generic;
using Wellazo.Operations.Comparisons;
using Wellazo.Reflection;

public class ObjectBinderConvert<T, R> : IObjectConvert<T, R> where R : new()
{
    IList<ConvertBinder<T, R>> Binders;

    public ObjectBinderConvert(params ConvertBinder<T, R>[] binders) => this.Binders = binders;

    bool TrySetProperty(R obj, ConvertBinder<T, R> binder, object value)
    {
        var prop = obj.Property(binder.Member);

        if (prop != null && prop.CanWrite) {
            prop.SetValue(obj, value, null);
            return true;
        }
        return false;
    }
    bool TrySetField(R obj, ConvertBinder<T, R> binder, object value)
    {
        var field = obj.Field(binder.Member);

        if (field == null) return false;
        else {
            field.SetValue(obj, value);
            return true;
        } 
    }

    public R Convert(T obj)
    {
        var result = new R();

        foreach (var binder in Binders) {
            // The expression is compiled anew for every binder on every Convert call.
            var v = binder.Expression.Compile().Invoke(obj);

            if (!TrySetProperty(result, binder, v)) TrySetField(result, binder, v);
        }
        return result;
    }
}
