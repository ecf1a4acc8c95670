/*
 * Keeps a key-to-value dictionary and a value-to-key dictionary in step, so a value can be looked
 * up or removed as easily as a key. Writes update both maps, while key lookups, counting, copying
 * and enumeration use only the forward map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace Wellazo.Collections {
  public class BidirectionalDictionary<U, V>: IDictionary<U, V> {
    /// <summary>
    /// Protected setters let a subclass put in other dictionary implementations.
    /// </summary>
    public IDictionary<V, U> RevertDictionary { get; protected set; }
    public IDictionary<U, V> SequenceDictionary { get; protected set; }

    public BidirectionalDictionary() {
      this.RevertDictionary = new Dictionary<V, U>();
      this.SequenceDictionary = new Dictionary<U, V>();
    }

    public void Add(U key, V value) {
      SequenceDictionary.Add(key, value);
      // Dictionary.Add throws ArgumentException on a repeated key in the forward map or a repeated
      // value in the reverse map.
      RevertDictionary.Add(value, key);
    }

    public bool ContainsKey(U key) {
      return SequenceDictionary.ContainsKey(key);
    }

    public ICollection<U> Keys => SequenceDictionary.Keys;

    public bool Remove(U key) {
      // The indexer throws KeyNotFoundException for an unknown key; otherwise the reverse entry
      // goes first, and && skips the forward removal if that fails.
      return RevertDictionary.Remove(SequenceDictionary[key]) && SequenceDictionary.Remove(key);
    }

    public bool RemoveValue(V value) {
      return SequenceDictionary.Remove(RevertDictionary[value]) && RevertDictionary.Remove(value);
    }

    public bool TryGetValue(U key, out V value) {
      return SequenceDictionary.TryGetValue(key, out value);
    }

    public ICollection<V> Values => SequenceDictionary.Values;

    public V this[U key] {
      get { return SequenceDictionary[key]; }
      set {
        // Reading the old value first makes the setter throw for an unknown key, so it replaces
        // but never adds: {1: a} set to b drops a -> 1 and adds b -> 1.
        RevertDictionary.Remove(SequenceDictionary[key]);
        SequenceDictionary[key] = value;
        RevertDictionary[value] = key;
      }
    }

    public void Add(KeyValuePair<U, V> item) {
      Add(item.Key, item.Value);
    }

    public void Clear() {
      SequenceDictionary.Clear();
      RevertDictionary.Clear();
    }

    public bool Contains(KeyValuePair<U, V> item) {
      return SequenceDictionary.Contains(item);
    }

    public void CopyTo(KeyValuePair<U, V>[] array, int arrayIndex) {
      SequenceDictionary.CopyTo(array, arrayIndex);
    }

    public int Count => SequenceDictionary.Count;

    public bool IsReadOnly => SequenceDictionary.IsReadOnly;

    public bool Remove(KeyValuePair<U, V> item) {
      return Contains(item) && SequenceDictionary.Remove(item) && RevertDictionary.Remove(item.Value);
    }

    public IEnumerator<KeyValuePair<U, V>> GetEnumerator() {
      return SequenceDictionary.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return SequenceDictionary.GetEnumerator();
    }
  }
}
