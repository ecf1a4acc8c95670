/*
 * Settable Max and Min bounds over a type comparable with itself.
 */
using System;

namespace Wellazo
{
    public interface IRange<T> where T : IComparable<T>
    {
        T Max { get; set; }

        T Min { get; set; }
    }
}
