/*
 * Adapts a one-argument function to Task<R> by passing p as the task's state object.
 */
using System;
using System.Threading.Tasks;

namespace Wellazo.Threading.Tasks
{
    public class Task<P, R> : Task<R>
    {
        public Task(Func<P, R> func, P p) : base(
                  (object a) => func((P)a)

            , p)
        { }
    }
}
