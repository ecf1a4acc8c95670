/*
 * Runs callbacks from finalizers. A CollectHelper is created and dropped at once; each time it is
 * finalized it evaluates a check (a function, or whether a weakly referenced object is gone) and
 * passes the result to the action.
 */
using System;

namespace Wellazo
{
    public static class GCHelper
    {
        class CollectHelper
        {
            Action<bool> Action;
            WeakReference Refrence { get; set; }

            Func<bool> CheckFunc { get; set; }
            bool useCheckFunc { get; set; } = false;
            
            public CollectHelper(object obj, Action<bool> action)
            {
                Refrence = new WeakReference(obj);
                this.Action = action;
            }

            public CollectHelper(Func<bool> func, Action<bool> action)
            {
                useCheckFunc = true;
                this.Action = action;
                this.CheckFunc = func;
            }

            /// <summary>
            /// Runs on the finalizer thread. While the check is false it re-registers itself, so
            /// the action runs again after a later collection.
            /// </summary>
            ~CollectHelper()
            {
                var check = useCheckFunc ? CheckFunc() : !Refrence.IsAlive;
                Action(check);
                if (!check)
                    GC.ReRegisterForFinalize(this);
            }
        }

        public static void OnCollected(this object o, Action<bool> action)
        {
            new CollectHelper(o, action);
        }

        public static void OnCollected(Func<bool> func, Action<bool> action)
        {
            new CollectHelper(func, action);
        }

        /// <summary>
        /// Builds the result from o, runs ondispose, then disposes o, so the result must not need o
        /// afterwards.
        /// </summary>
        public static U AutoDispose<T,U>(this T o,Func<T,U> r,Action<T> ondispose = null)
            where T : IDisposable
            where U : IDisposable
        {
            var ret = r(o);
            ondispose?.Invoke(o);
            o.Dispose();
            return ret;
        }

    }
}
