/*
 * Gives each thread its own T. The first instance built on a thread creates the object in
 * thread-static storage, plus a background thread and an event; later instances on that thread
 * reuse both. Disposing or finalizing any instance sets the event. The background thread then
 * registers a finalizer-driven check that disposes the object once the owning thread has stopped.
 */
using System;
using System.Threading;

namespace Wellazo
{
    public class ThreadScopeObject<T> : IScopeObject<T>
         where T : class
    {
        /// <summary>
        /// Thread-static and inside a generic class, so these fields are separate per thread and
        /// per T.
        /// </summary>
        [ThreadStatic] static Thread _thread;
        [ThreadStatic] static T _Object;

        class ThreadParamter
        {
            public AutoResetEvent Event { get; set; }
            public T Object { get; set; }
            public Thread Thread { get; set; }
        }
        /// <summary>
        /// The event is captured per instance at construction, so Dispose or finalization from
        /// another thread signals the owning thread's event.
        /// </summary>
        AutoResetEvent DisposeEvent => _disposeEvent;
        AutoResetEvent _disposeEvent;
        [ThreadStatic] static Thread DisposeThread;
        [ThreadStatic] static AutoResetEvent ThreadDisposeEvent;

        ~ThreadScopeObject()
        {
           DisposeEvent?.Set();
        }

        public T Object => _Object;

        public void Dispose()
        {
            DisposeEvent?.Set();
        }

        /// <summary>
        /// Runs on the background thread and handles only the first signal, since it waits once and
        /// then returns.
        /// </summary>
        private void DisposeAction(object o)
        {
                var parameter = o as ThreadParamter;
                if (parameter.Event.WaitOne())
                {
                    // True once the owning thread's state equals Stopped, Aborted, AbortRequested
                    // or StopRequested; OnCollected retries after each collection until then.
                    Func<bool> func = () => (!(parameter.Thread.ThreadState != ThreadState.Stopped
                    && parameter.Thread.ThreadState != ThreadState.Aborted
                    && parameter.Thread.ThreadState != ThreadState.AbortRequested) || parameter.Thread.ThreadState == ThreadState.StopRequested);
                    GCHelper.OnCollected(func, (b) =>
                    {
                        if (b)
                            (parameter.Object as IDisposable)?.Dispose();
                    });
                }
        }

        public  IScopeObject<T> GetObject(out T obj)
        {
            obj = Object;
            return this;
        }
        public ThreadScopeObject(Func<T> func)
        {
            // If func returns null, every construction on this thread starts another background
            // thread.
            if (_Object == null)
            {
                _Object = func();
                _thread = Thread.CurrentThread;
                DisposeThread = new Thread(DisposeAction) { IsBackground = true };
                ThreadDisposeEvent = new AutoResetEvent(false);
                DisposeThread.Start(new ThreadParamter() { Event = ThreadDisposeEvent, Object = Object,Thread=_thread });
            }
            // Every instance captures the thread's current event.
            _disposeEvent = ThreadDisposeEvent;
        }
    }
}
