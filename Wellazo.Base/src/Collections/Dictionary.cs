/*
 * A two-level dictionary: each outer key U maps to an inner dictionary from V to W, and the pair
 * (U, V) acts as one composite key. Add and AddOrSet create the inner dictionary on first use, and
 * the Remove methods drop it once empty. The explicit IDictionary<KeyValuePair<U, V>, W> members
 * flatten both levels into pairs, while inherited base members still see outer keys with their
 * inner dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections {
  public class Dictionary<U, V, W>: Dictionary<U, IDictionary<V, W>>, IDictionary<U, V, W> {

    public new W this[KeyValuePair<U, V> v] {
      get { return this[v.Key, v.Value]; }
      set { this[v.Key, v.Value] = value; }
    }

    /// <summary>
    /// Hides the base Count and gives the number of (U, V) entries: inner dictionaries of sizes 2
    /// and 3 give 5. Code holding a base-class reference still gets the outer key count.
    /// </summary>
    public new int Count => Values.Sum(o => o.Count);

    public void Add(KeyValuePair<U, V> key, W value) {
      this.Add(key.Key, key.Value, value);
    }


    ICollection<KeyValuePair<U, V>> IDictionary<KeyValuePair<U, V>, W>.Keys {
      get {
        var result = new List<KeyValuePair<U, V>>();
        foreach (var u in Keys) {
          foreach (var v in this[u].Keys) {
            result.Add(new KeyValuePair<U, V>(u, v));
          }
        }
        return result;
      }
    }

    public bool TryGetValue(KeyValuePair<U, V> key, out W value) {
      var c = this.ContainsKey(key);
      value = c? this[key]:default(W);
      return c;
    }

    public bool Contains(KeyValuePair<KeyValuePair<U, V>, W> item) {
      return this.ContainsKey(item.Key) ? this[item.Key].Equals(item.Value) : false;
    }



    public bool Remove(KeyValuePair<U, V> key) {
      if (this.ContainsKey(key)) {
        this[key.Key].Remove(key.Value);
        // Dropping the emptied inner dictionary keeps an outer key from lingering with no entries.
        if (this[key.Key].Count == 0) {
          this.Remove(key.Key);
        }
        return true;
      }
      else {
        return false;
      }
    }

    public bool ContainsKey(KeyValuePair<U, V> key) {
      return this.ContainsKey(key.Key) && this[key.Key].ContainsKey(key.Value);
    }

    public void Add(KeyValuePair<KeyValuePair<U, V>, W> item) {
      this.Add(item.Key.Key, item.Key.Value, item.Value);
    }

    ICollection<W> IDictionary<KeyValuePair<U, V>, W>.Values {
      get {
        var result = new List<W>();
        foreach (var d in Values) {
          result.AddRange(d.Values);
        }
        return result;
      }
    }

    public void CopyTo(KeyValuePair<KeyValuePair<U, V>, W>[] array, int arrayIndex) {
      // The cast picks the flattened enumerator; enumerating this directly would yield outer keys
      // with their inner dictionaries.
      foreach (var kv in (IEnumerable<KeyValuePair<KeyValuePair<U, V>, W>>)this) {
        array[arrayIndex++] = kv;
      }
    }

    public bool Remove(KeyValuePair<KeyValuePair<U, V>, W> item) {
      return this.Remove(item.Key.Key, item.Key.Value);
    }

    public bool IsReadOnly => false;

    public W this[U key1, V key2] {
      get { return this[key1][key2]; }
      // Needs key1 already present, since this[key1] throws otherwise; key2 itself is added or
      // overwritten.
      set { this[key1][key2] = value; }
    }

    public void Add(U key1, V key2, W value) {
      if (!this.ContainsKey(key1)) {
        IDictionary<V, W> d = new Dictionary<V, W>();
        this.Add(key1, d);
      }
        // Inner Add throws on a repeated (key1, key2), whereas AddOrSet overwrites.
        this[key1].Add(key2, value);
    }

    public void AddOrSet(U key1, V key2, W value) {
      if (!this.ContainsKey(key1)) {
        IDictionary<V, W> d = new Dictionary<V, W>();
        this.Add(key1, d);
      }

      this[key1].AddOrSet(key2, value);
    }

    public bool ContainsKey(U key1, V key2) {
      return this.ContainsKey(key1) && this[key1].ContainsKey(key2);
    }

    public bool Remove(U key1, V key2) {
      bool found = this.ContainsKey(key1, key2);
      if (found) {

        this[key1].Remove(key2);
        if (this[key1].Count == 0) {
          this.Remove(key1);
        }
      }
      return found;
    }

    IEnumerator<KeyValuePair<KeyValuePair<U, V>, W>> IEnumerable<KeyValuePair<KeyValuePair<U, V>, W>>.GetEnumerator() {
      // Here foreach uses the base enumerator, so kv.Value is the inner dictionary.
      foreach (var kv in this) {
        foreach (var kv2 in kv.Value) {
          yield return new KeyValuePair<KeyValuePair<U, V>, W>(new KeyValuePair<U, V>(kv.Key, kv2.Key), kv2.Value);
        }
      }
    }
  }
}
