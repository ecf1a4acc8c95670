/*
 * Keeps a counter per added object that a thread-pool timer raises by SpinInterval on each tick.
 * When the next step would reach StatusReserveInterval, StatusUpdateFunc runs for that object and
 * its counter returns to zero. ResetTimer restarts one object's count. The timer starts ticking as
 * soon as the constructor runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Wellazo.Threading
{
    public class StatusUpdateTimer<T>:IDisposable
    {
        public int StatusReserveInterval { get; private set; }
        public int SpinInterval { get; private set; }
        public Action<T> StatusUpdateFunc { get; private set; }

        IDictionary<T,int> Status { get;  } = new ConcurrentDictionary<T,int>();
        public void AddObject(T obj)
        {
            if (!Status.ContainsKey(obj))Status.Add(obj, 0);
        }
        public void Remove(T obj)
        {
            Status.Remove(obj);
        }

        public void Dispose()
        {
            Status.Clear();
            Timer.Dispose();
        }
        void UpdateStatus(object o)
        {
            foreach (var k in Status)
            {
                // For example, with spin 100 and reserve 1000 the counter goes 0, 100 … 900, and
                // on the tenth tick 900+100 is not below 1000, so the callback fires.
                if (k.Value+SpinInterval<StatusReserveInterval)
                {
                    Status[k.Key] = k.Value+SpinInterval;
                }
                else
                {
                    StatusUpdateFunc?.Invoke(k.Key);
                    Status[k.Key] = 0;
                }
            }
        }
        public void ResetTimer(T t)
        {
           if (Status.ContainsKey(t))
            {
                Status[t] = 0;
            }
        }
        Timer Timer { get; set; }
        public StatusUpdateTimer(int spin, int statusReserveInterval, Action<T> updateStatusAction)
        {
            SpinInterval = spin;
            StatusUpdateFunc = updateStatusAction;
            StatusReserveInterval = statusReserveInterval;
            // The properties are set before the timer is created because a due time of 0 can start
            // the first tick at once on another thread.
            Timer=new Timer(UpdateStatus, null,0 ,spin);
        }
    }
}
