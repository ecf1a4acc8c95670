/*
 * List helpers: add an item only when Contains does not find it, reporting whether it was added,
 * and make a shallow copy as a new List.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections{
  public static class IListHelper {
    public static bool TryAddOnce(this IList lst, object obj) {
      if (lst.Contains(obj)) {
        return false;
      }
      lst.Add(obj);
      return true;
    }

    public static bool TryAddOnce<T>(this IList<T> lst, T obj) {
      if (lst.Contains(obj)) {
        return false;
      }
      lst.Add(obj);
      return true;
    }

    public static IList<T> Clone<T>(this IList<T> source) {
      var result = new List<T>();
      result.AddRange(source);
      return result;
    }
  }
}
