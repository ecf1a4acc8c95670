/*
 * Adds a comparison with a tolerance scale and method, defaulting to ScaleRound.
 */
using System;

namespace Wellazo
{
    public interface IFloatComparable<in T> : IComparable<T>
    {
        int CompareTo(T other, double scale, FloatCompareMethod floatCompareMethod = FloatCompareMethod.ScaleRound);
    }
}
