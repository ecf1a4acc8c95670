/*
 * Holds one object per T in a static property. The first constructor call creates it through
 * createFunc, and later calls reuse it, ignoring their createFunc. Dispose does nothing.
 */
using System;

namespace Wellazo
{
    public class GlobalScopeObject<T> : IScopeObject<T>
        where T : class
    {
        static T _Object { get; set; }
        public T Object => _Object;

        public GlobalScopeObject( Func<T> createFunc)
        {
            var newOne = _Object;
            if(newOne == null)
            {
                newOne = createFunc();
            }
            _Object = newOne;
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
