/*
 * Keeps one object per context object in a static ConditionalWeakTable, so every instance built
 * with the same context shares the object the first one created. When the context is collected the
 * wrapper becomes unreachable, and its finalizer disposes the object if it is IDisposable. Dispose
 * here does nothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace Wellazo
{
    public class DependentContextScopeObject<T> : IScopeObject<T>
        where T : class
    {
        private class WrapObject
        {
            public T Object { get; set; }
            ~WrapObject()
            {
                (Object as IDisposable)?.Dispose();
            }
        }

        private static ConditionalWeakTable<object, WrapObject> ScopeObjects { get; set; } = new ConditionalWeakTable<object, WrapObject>();

        private T Object
        {
            get
            {
                WrapObject o;
                return !ScopeObjects.TryGetValue(DependentContext, out o) ? default(T) : o.Object;
            }
        }
        
        public object DependentContext { get; private set; }
        public DependentContextScopeObject(Func<T> newFunc, object context)
        {
            DependentContext = context;
            // Makes check-then-add atomic; Add throws on a duplicate key, and a null context
            // throws ArgumentNullException.
            lock (ScopeObjects)
            {
                WrapObject o;
                if(!ScopeObjects.TryGetValue(context,out o))
                {
                    ScopeObjects.Add(DependentContext, new WrapObject() { Object = newFunc() });
                }
            }
        }

        public void Dispose()
        {
        }

        public IScopeObject<T> GetObject(out T obj)
        {
            obj = Object;
            return this;
        }
    }
}
