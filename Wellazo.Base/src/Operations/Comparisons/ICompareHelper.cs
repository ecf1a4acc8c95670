/*
 * Tests whether value lies between first and second inclusive, wrapping when first exceeds second:
 * 5 lies between 350 and 10.
 */
namespace Wellazo.Operations.Comparisons;

using System;

public static class ICompareHelper
{
    public static bool CircleBetween(this IComparable value, IComparable first, IComparable second)
        => (first.CompareTo(second) <= 0) ^
            (value.CompareTo(first) >= 0) ^
            (value.CompareTo(second) <= 0);
}
