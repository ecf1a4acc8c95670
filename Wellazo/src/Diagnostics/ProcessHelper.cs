/*
 * Enforces one running instance per process name through a named system mutex: when another
 * process already holds it, the callback may cancel, and otherwise the given process is killed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Wellazo.Diagnostics
{
    public static class ProcessHelper
    {
        /// <summary>
        /// Keeping references here keeps each mutex open for the life of the process.
        /// </summary>
        static IList<System.Threading.Mutex> Mutexs = new List<System.Threading.Mutex>();
        public static void RunSingleInstance(this Process p,Action<CancelEventArgs<bool>> callback=null)
        {
            var m = new System.Threading.Mutex(true, "___" + ByteArrayHelper.ToHexString(System.Text.Encoding.ASCII.GetBytes(p.ProcessName)) + "___");
            // A zero timeout only probes; false means another process already owns the name.
            if (m.WaitOne(0, false) == false)
            {
                var evt = new CancelEventArgs<bool>(false);
                callback?.Invoke(evt);
                m.Close();
                if (!evt.Cancel)
                {
                    p.Kill();
                }
                else
                {
                    Mutexs.Add(new System.Threading.Mutex(true, "___" + ByteArrayHelper.ToHexString(System.Text.Encoding.ASCII.GetBytes(p.ProcessName)) + "___"));
                }
            }
            else
            {
                Mutexs.Add(m);
            }
        }
    }
}
