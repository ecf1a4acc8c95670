/*
 * Wraps an object so a begin action runs on it at construction and a dispose action runs on it
 * when Dispose is called, which suits a using block.
 */
using System;

namespace Wellazo
{
    public class AutoDispose<T> : IDisposable
    {
        public T Object { get; private set; }
        Action<T> _Dispose { get; set; }

        public AutoDispose(T obj,Action<T> begin,Action<T> dispose)
        {
            Object = obj;
            begin(Object);
            _Dispose = dispose;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this.Object);
        }

        protected void Dispose(bool dispose)
        {
            this._Dispose(this.Object);
        }
    }
}
