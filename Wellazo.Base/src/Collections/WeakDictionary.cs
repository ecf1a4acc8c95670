using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
namespace Wellazo.Collections
{
    /// <summary>
    /// --> I need for this class(Dictionary, Unlike normal Dictionary), since
    /// *** .Net framework doesn't have WeakDictionary implementation itself ***
    /// :
    /// * Dictionary that has WeakKey (Weak refrence to key)
    /// 
    /// This type of refrence doesn't count in .NET garbag Collection algorithm 
    /// 
    /// </summary>
    public class WeakDictionary<T, U> : WeakRefrenceCollection, IDictionary<T, U>, IWeakRefrenceCollection<KeyValuePair<T, U>> where T : class
    {
        public event EventHandler<EventArgs<U>> Disposed;
        /// <summary>
        /// Entries are stored under key.GetHashCode(), so keys with equal hash codes share one
        /// entry, held by the key set last. Each entry holds its key weakly and its value strongly.
        /// </summary>
        IDictionary<int, WeakKeyMutableValue<T, U>> weakReferences = new
            ConcurrentDictionary<int, WeakKeyMutableValue<T, U>>();
        public ICollection<T> Keys
        {
            get
            {
                return weakReferences.Values
                    .Where(o => o.Key.Target != null)
                    .Select(o => (T)o.Key.Target)
                    .ToList();
            }
        }
        public ICollection<U> Values
        {
            get
            {
                return weakReferences.Values
                    .Where(o => o.Key.Target != null)
                    .Select(o => o.Value)
                    .ToList();
            }
        }
        /// <summary>
        /// Counts only entries whose key is still alive, and builds a new list on every call.
        /// </summary>
        public int Count { get { return this.Keys.Count; } }
        public bool IsReadOnly { get { return false; } }
        public U this[T key]
        {
            get
            {
                return this.weakReferences[key.GetHashCode()].Value;
            }
            set
            {
                // Adds the entry when it is absent, or when it holds another key or a collected one.
                // Otherwise it replaces the value and keeps the existing weak key.
                if (!this.weakReferences.ContainsKey(key.GetHashCode()) || !key.Equals(this.weakReferences[key.GetHashCode()].Key.Target))
                    this.weakReferences[key.GetHashCode()] = new WeakKeyMutableValue<T, U>(key, value);
                else
                    this.weakReferences[key.GetHashCode()].Value = value;
            }
        }
        public bool ContainsKey(T key)
        {
            return this.weakReferences.ContainsKey(key.GetHashCode());
        }
        public void Add(T key, U value)
        {
            // Throws when the hash code is already stored, even if that entry's key was collected.
            this.weakReferences.Add(key.GetHashCode(), new WeakKeyMutableValue<T, U>(key, value));
        }
        public bool Remove(T key)
        {
            return this.weakReferences.Remove(key.GetHashCode());
        }
        public bool TryGetValue(T key, out U value)
        {
            WeakKeyMutableValue<T, U> weakRef;
            // A collected key, or another key with the same hash code, reports false even while its
            // entry is still stored.
            var isValueAvailable = this.weakReferences.TryGetValue(key.GetHashCode(), out weakRef) && key.Equals(weakRef.Key.Target);
            value = isValueAvailable ? weakRef.Value : default(U);
            return isValueAvailable;
        }
        public void Add(KeyValuePair<T, U> item)
        {
            this.Add(item.Key, item.Value);
        }
        public void Clear()
        {
            this.weakReferences.Clear();
        }
        public bool Contains(KeyValuePair<T, U> item)
        {
            return this.ContainsKey(item.Key) && this[item.Key].Equals(item.Value);
        }
        public void CopyTo(KeyValuePair<T, U>[] array, int arrayIndex)
        {
            this.weakReferences.Where(o => o.Value.Key.Target != null)
                .Select(o => new KeyValuePair<T, U>((T)o.Value.Key.Target, o.Value.Value)).ToList().CopyTo(array, arrayIndex);
        }
        public bool Remove(KeyValuePair<T, U> item)
        {
            return this.Remove(item.Key);
        }
        public IEnumerator<KeyValuePair<T, U>> GetEnumerator()
        {
            // Enumerates lazily and skips entries whose key was collected.
            return this.weakReferences.Where(o => o.Value.Key.Target != null)
                   .Select(o => new KeyValuePair<T, U>((T)o.Value.Key.Target, o.Value.Value)).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public override void RemoveNullRefrences()
        {
            // Takes a snapshot of the keys, since entries are removed during the loop.
            var allKeys = this.weakReferences.Keys.ToList();
            for (var i = allKeys.Count - 1; i >= 0; i--)
                if (this.weakReferences[allKeys[i]].Key.Target == null)
                {
                    // The value is read before removal so it can be passed to Disposed.
                    var removedValue = this.weakReferences[allKeys[i]].Value;
                    this.weakReferences.Remove(allKeys[i]);
                    // Raised after removal, once for each dropped entry.
                    Disposed?.Invoke(this, new EventArgs<U>(removedValue));
                    allKeys.RemoveAt(i);
                }
        }
    }
}
