/*
 * Sequence extensions: slicing by an index range with negative bounds counted from the end,
 * set-style comparison of two sequences, ranking by key, and copying into an ObservableCollection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Wellazo.Collections {
  public static class IEnumerableHelper {

    public static IEnumerable<T> SubRange<T>(this IEnumerable<T> ts, Range<Int32> range) {
      // Negative bounds count back from Count(): in 10 items, Min 2 and Max -1 give 2 and 9, and
      // both ends are included.
      var min = range.Min >= 0 ? range.Min : ts.Count() + range.Min;
      var max = range.Max >= 0 ? range.Max : ts.Count() + range.Max;
      if (min > max) {
        var tmp = max;
        max = min;
        min = tmp;
      }
      var idx = min;
      foreach (var t in ts.Skip(min)) {
        if (idx++ <= max)
          yield return t;
      }

    }

    public static IEnumerable<T> SubRange<T>(this IEnumerable<T> ts, int start = 0, int end = -1) {
      return ts.SubRange(new Range<int>(start, end,IntervalType.Closed));
    }

    public static CompareResult Compare<T>(this IEnumerable<T> op1, IEnumerable<T> op2) {
      var len1 = op1.Count();
      var len2 = op2.Count();
      // Counts op1 items, repeats included, found anywhere in op2; each sequence is enumerated
      // more than once.
      var commonLen = op1.Where(v => op2.Contains(v)).Count();
      if (commonLen == len1 && len1 == len2)
        return CompareResult.Equal;
      // An empty op1 with a non-empty op2 ends here as NotCross, since this check comes before
      // Included; {1,2} against {1,2,3} gets past it and returns Included.
      if (commonLen == 0)
        return CompareResult.NotCross;

      if (commonLen == len1) {
        return CompareResult.Included;
      }

      if (commonLen == len2) {
        return CompareResult.Include;
      }
      return CompareResult.Cross;
    }

    /// <summary>
    /// Output is sorted by key, and equal keys share a rank. For example, keys 1, 2, 2, 3 give
    /// ranks 0, 1, 1, 3. Empty data yields nothing.
    /// </summary>
    public static IEnumerable<(T item, int rank)> Rank<T>(IEnumerable<T> data, Func<T, IComparable> keySelector) {
      // OrderBy is stable, so items with equal keys keep their input order.
      var ts = data.OrderBy(keySelector).ToList();
      if (ts.Count > 0) {
        yield return (ts[0], 0);
      }

      var idx = 0;
      for (var i = 1; i < ts.Count; i++) {
        var ret = keySelector(ts[i - 1]).CompareTo(keySelector(ts[i]));
        if (ret != 0) {
          var t = ts[i];
          idx = i;
          yield return (t, idx);
        }
        else {
          yield return (ts[i], idx);
        }
      }
    }

    public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> collection) {
      var result = new ObservableCollection<T>();
      foreach (var v in collection) {
        result.Add(v);
      }
      return result;
    }
  }
}
