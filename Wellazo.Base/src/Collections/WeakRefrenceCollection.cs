/*
 * WeakKeyMutableValue pairs a weakly referenced key, which can still be collected, with a
 * changeable value. WeakRefrenceCollection is an abstract base that registers every instance with
 * WeakRefrenceCollector when constructed, and subclasses implement RemoveNullRefrences.
 */
using System;

namespace Wellazo.Collections
{
    internal class WeakKeyMutableValue<T,U>
        
    {
        /// <param name="key">key弱引用</param>
        public WeakKeyMutableValue(T key, U value)
        {
            Key = new WeakReference(key);
            Value = value;
        }
        public WeakReference Key { get; private set; }
        public U Value { get; set; }
    }
    public abstract class WeakRefrenceCollection : IWeakRefrenceCollection
    {
        public abstract void RemoveNullRefrences();
        public WeakRefrenceCollection()
        {
            WeakRefrenceCollector.Register(this);
        }
        public bool SuppendRemoveNull { get; set; }
    }
}
