/*
 * Extension helpers that copy or reshape dictionaries and sequences. Combine pairs two sequences
 * by key and reports, for each key, whether it exists on one side or both and, when both, whether
 * a chosen field matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wellazo.Objects;

namespace Wellazo.Collections {
  public static class CollectionHelper {
    /// <summary>
    /// The U : T and W : V constraints let each key and value be stored under the wider types.
    /// </summary>
    public static IDictionary<T, V> AsDictionary<U, W, T, V>(this IDictionary<U, W> dictionary) where U : T where W : V {
      var result = new Dictionary<T, V>();

      foreach (var kv in dictionary) {
        result.Add(kv.Key, kv.Value);
      }
      return result;
    }

    public static IDictionary<U, V> ConvertValue<U, K, V>(this IDictionary<U, K> left, Func<K, V> func) {
      return left.Select(v => new KeyValuePair<U, V>(v.Key, func(v.Value))).ToDictionary(o => o.Key, p => p.Value);
    }

    public static IEnumerable<T> Convert<U, T>(this IEnumerable<U> source, OFunc<U, T, bool> func) {
      foreach (var u in source) {

        T a;
        // Items for which func returns false are dropped; the out value is yielded only on true.
        if (func(u,out a)) {
          yield return a;
        }
      }
    }

    public static IEnumerable<object> Cast(this System.Collections.IEnumerable source) {
      foreach (var t in source) {
        yield return t;
      }
    }

    public static  IEnumerable<VersionCompareResult<T>> Combine<T,U,F>(IEnumerable<T> source, IEnumerable<T> target,Func<T,U> keyFunc, Func<T,F> fieldFunc) {
      // ToDictionary throws if two targets share a key; in an iterator this runs on the first
      // MoveNext.
      var tdir = target.ToDictionary(keyFunc, o => o);

      foreach (var o in source) {
        if (tdir.ContainsKey(keyFunc(o))) {
          yield return new VersionCompareResult<T>() {
            Source = o,
            Target = tdir[keyFunc(o)],
            Result = fieldFunc(tdir[keyFunc(o)]).IsBitEqual(fieldFunc(o)) ? VersionCompareResultType.IsSame : VersionCompareResultType.Conflict
          };
          // Removing the matched key leaves only target-only items for the final loop; a later
          // source item with the same key then reports SourceExist.
          tdir.Remove(keyFunc(o));
        }
        else {
          yield return new VersionCompareResult<T>() {
            Source = o,
            Result = VersionCompareResultType.SourceExist
          };
        }
      }

      foreach (var kv in tdir) {
        yield return new VersionCompareResult<T>() {
          Target = kv.Value,
          Result = VersionCompareResultType.TargetExist
        };
      }

    }

  }
}
