/*
 * Keeps a Dictionary's entries in the order their keys were first added, by shadowing its members
 * with versions that also update a parallel key list. Keys and enumeration walk that list, while
 * lookups and Values use the base dictionary. Calls made through a Dictionary-typed reference
 * reach the base members instead.
 */
using System.Collections;
using System.Collections.Generic;


namespace Wellazo.Collections
{
    /// <summary>
    /// *** I need this class (just like WeakDictionary), since: ***
    ///     * Its has sequence for its items ( isn't like normal Dictionary item ordering is random)
    /// </summary>
    public class ListDictionary<T,V> : Dictionary<T,V>, IDictionary<T,V>
    {
        public new ICollection<T> Keys
        {
            get { return KeysList; }
        }
        /// <summary>
        /// Holds each key once, in first-insertion order, and is kept matched to the base entries
        /// by the shadowing add, set, clear and remove members.
        /// </summary>
        IList<T> KeysList = new List<T>() ;
        public new ICollection<V> Values
        {
            get { return base.Values; }
        }

        public new V this[T key]
        {
            get { return base[key]; }
            set
            {
                lock (this)
                {
                    // Overwriting a key keeps its position: setting "a", then "b", then "a" again
                    // still enumerates a, b.
                    if (!base.ContainsKey(key))
                        this.KeysList.Add(key);
                    base[key] = value;
                }
            }
        }

        public new void Add(KeyValuePair<T,V> item)
        {
            lock (this)
            {
                // base.Add runs first, so a duplicate key throws before the list gains a second
                // copy.
                base.Add(item.Key, item.Value);
                this.KeysList.Add(item.Key);
            }

        }

        public new void Add(T key, V value)
        {
            lock (this)
            {
                base.Add(key, value);
                this.KeysList.Add(key);
            }
        }

        public new void Clear()
        {
            lock (this)
            {
                base.Clear();
                this.KeysList.Clear();
            }
        }


        public IEnumerator<KeyValuePair<T, V>> GetEnumerator()
        {
            foreach (var item in this.KeysList)
                yield return new KeyValuePair<T, V>(item, this[item]);
        }


        public bool Remove(KeyValuePair<T,V> item)
        {
            return this.Remove(item.Key);
        }

        public new bool Remove(T key)
        {
            lock (this)
            {
                this.KeysList.Remove(key);
                return base.Remove(key);
            }
        }
    }
}
