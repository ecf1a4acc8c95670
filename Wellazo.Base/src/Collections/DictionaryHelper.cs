/*
 * Extension helpers for dictionaries: add-or-overwrite, grouping a sequence into a
 * GroupDictionary, and filtering one by key and value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Wellazo.Collections {
  public static class DictionaryHelper {
    /// <summary>
    /// Returns value whether it was added or overwrote an existing entry.
    /// </summary>
    public static V AddOrSet<K,V>(this IDictionary<K,V> directionary, K key, V value) {
      if (directionary.ContainsKey(key)) {
        directionary[key] = value;
      }
      else {
        directionary.Add(key,value);
      }
      return value;
    }

    public static GroupDictionary<K,V> ToGroupDictionary<T,K,V>(this IEnumerable<T> collection,Func<T,K> keyFunc, Func<T,V> valueFunc) {
      var gd = new GroupDictionary<K, V>();
      foreach (var t in collection) {
        gd.Add(keyFunc(t), valueFunc(t));
      }
      return gd;
    }
    public static GroupDictionary<K,V> Where<K,V>(this GroupDictionary<K, V> dictionary, Func<K,bool> keyWhere, Func<V,bool> valueWhere) {
      var result = new GroupDictionary<K, V>();
      foreach (var kv in dictionary) {
        // A null predicate lets nothing through, so either one being null gives an empty result;
        // keys whose values all fail are left out.
        if (keyWhere!=null && keyWhere(kv.Key)) {
          foreach (var v in kv.Value) {
            if (valueWhere!=null && valueWhere(v)) {
              result.Add(kv.Key, v);
            }
          }

        }
      }

      return result;
    }



  }
}
