/*
 * Creates a fresh object per instance from the factory and disposes it, if it is IDisposable, with
 * the instance.
 */
using System;

namespace Wellazo
{
    public class LocalScopeObject<T> : IScopeObject<T>
    {
        private T Object { get; set; }

        public LocalScopeObject(Func<T> newFunc)
        {
            Object = newFunc();
        }

        public void Dispose()
        {
            (Object as IDisposable)?.Dispose();
        }

        public IScopeObject<T> GetObject(out T obj)
        {
            obj = Object;
            return this;
        }
    }
}
