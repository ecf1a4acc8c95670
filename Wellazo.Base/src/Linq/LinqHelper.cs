using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Linq
{
    public static class LinqHelper
    {
        public static IEnumerable<R> FullOuterJoin<T1, T2, K, R>(this IEnumerable<T1> left, IEnumerable<T2> right, Func<T1, K> leftkey, Func<T2, K> rightkey, Func<T1, T2, R> result)
        {
            // The left join yields every left item; right items with no match in left are
            // appended, so matched pairs appear once and equal results are all kept.
            return left.LeftJoin(right, leftkey, rightkey, result).Concat(right.GroupJoin(left, rightkey, leftkey, (r, l) =>
            {
                return new { r, matched = l.Any() };
            }).Where(a => !a.matched).Select(a => result(default(T1), a.r)));
        }

        public static IEnumerable<R> LeftJoin<T1, T2, K, R>(this IEnumerable<T1> outer, IEnumerable<T2> inner, Func<T1, K> leftkey, Func<T2, K> rightkey, Func<T1, T2, R> result)
        {
            // DefaultIfEmpty keeps outer items that have no match, paired with default(T2).
            return outer.GroupJoin(inner, leftkey, rightkey, (outerobj, innerobj) =>
            {
                return new { outer = outerobj, inner = innerobj.DefaultIfEmpty() };
            }).SelectMany(a => a.inner.Select(b => result(a.outer, b)));
        }
    }
}
