/*
 * Extension factories for comparers: DefaultComparer and the approximate comparers are built from
 * the type and scale alone, while ConvertComparable wraps the value itself so it can stand where
 * an IComparable is expected.
 */
namespace Wellazo.Operations.Comparisons;

using System;
using System.Collections.Generic;

public static class ComparableHelper
{
    public static IComparer<T> DefaultComparer<T>(this T comparable) where T : System.IComparable
        => new DefaultComparer<T>();

    public static IComparable ConvertComparable<T>(this T v, IComparer<T> compare)
        => new WithComparerComparable<T>(compare, v);


    public static IComparer<double> CreateApproximateComparer<T>(this double v, double s)
        => new FloatApproximateComparer(s);
    public static IComparer<float> CreateApproximateComparer(this float v, double s)
        => new FloatApproximateComparer(s);

}
