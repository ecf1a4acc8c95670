/*
 * Compares through x.CompareTo(y), giving the type's natural order; x must not be null.
 */
namespace Wellazo.Operations.Comparisons;

using System;
using System.Collections.Generic;
using Wellazo.DesignPatterns;

public class DefaultComparer<T> : Singleton<DefaultComparer<T>>, IComparer<T> where T : IComparable
{
    internal DefaultComparer(){ }

    public int Compare(T? x, T? y) => x.CompareTo(y);
}
