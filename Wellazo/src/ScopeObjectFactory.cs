/*
 * Picks a lifetime by ScopeType and returns the matching holder plus the object: new per call
 * (Local), per thread (Thread), per context object (DependentContext) or per T (Global). Any other
 * value gives null and default obj.
 */
using System;

namespace Wellazo
{
    public class ScopeObjectFactory<T>
        where T:class
    {
        /// <summary>
        /// One shared factory per T.
        /// </summary>
        public static ScopeObjectFactory<T> DefaultScopeObjectFactory { get; } = new ScopeObjectFactory<T>();
        public ScopeType ScopeType { get; set; }
        public Func<T> CreateObjectAction { get; set; }

        public IScopeObject<T> GetObject(Func<T> newFunc, out T obj, ScopeType type, object dependent = null)
        {
            switch (type)
            {
                case ScopeType.Local:
                    return new LocalScopeObject<T>(newFunc).GetObject(out obj);
                case ScopeType.Thread:
                    return new ThreadScopeObject<T>(newFunc).GetObject(out obj);
                case ScopeType.DependentContext:
                    return new DependentContextScopeObject<T>(newFunc, dependent).GetObject(out obj);
                case ScopeType.Global:
                    return new GlobalScopeObject<T>(newFunc).GetObject(out obj);
                default:
                    obj = default(T);
                    return null;
            }
        }
        /// <summary>
        /// Uses the configured CreateObjectAction and ScopeType, so both must be set first; a null
        /// CreateObjectAction throws in the Local case.
        /// </summary>
        public IScopeObject<T> GetObject(out T obj, object dependent = null) => GetObject(CreateObjectAction, out obj, this.ScopeType, dependent);
    }
}
