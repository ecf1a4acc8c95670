/*
 * Lets a value with an external comparer act as an IComparable: CompareTo compares Source to the
 * argument through the comparer, and the object overload casts to T first.
 */
namespace Wellazo.Operations.Comparisons;

using System;
using System.Collections.Generic;

public class WithComparerComparable<T> : IComparable<T>, IComparable
{
    public IComparer<T> Comparer { get; }
    public T Source { get; }

    public WithComparerComparable(IComparer<T> comparer, T source)
    {
        Source = source;
        Comparer = comparer;
     }

    public int CompareTo(T other) => Comparer.Compare(Source, other);

    public int CompareTo(object? obj) => CompareTo((T)obj);
}
