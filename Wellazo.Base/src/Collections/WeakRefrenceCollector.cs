using System;
using System.Collections.Generic;
using System.Threading;

namespace Wellazo.Collections
{
    /// <summary>
    /// Holds every registered collection weakly and periodically asks each live one, unless it
    /// suppends it, to remove the entries whose keys have been collected.
    /// </summary>
    internal static class WeakRefrenceCollector
    {
        private static readonly List<WeakReference> collections = new List<WeakReference>();

        private static readonly Timer timer = new Timer(o => Collect(), null, 10000, 10000);

        public static void Register(IWeakRefrenceCollection collection)
        {
            lock (collections)
                collections.Add(new WeakReference(collection));
        }

        public static void Collect()
        {
            lock (collections)
            {
                collections.RemoveAll(o => !o.IsAlive);
                foreach (var reference in collections)
                {
                    if (reference.Target is IWeakRefrenceCollection c && !c.SuppendRemoveNull)
                        c.RemoveNullRefrences();
                }
            }
        }
    }
}
