/*
 * Declares a comparable value paired with a range of the same type.
 */
using System;

namespace Wellazo
{
    public interface ILimit<T>:IComparable<T> where T:IComparable<T>
    {
        IRange<T> Range { get; set; }

        T Value { get; set; }
    }
}
