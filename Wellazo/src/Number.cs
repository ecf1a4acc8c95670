/*
 * Wraps an int, double or float as IComparable; the constructor is private, so these implicit
 * conversions are the only way in.
 */
using System;

namespace Wellazo
{
    public class Number
    {
        public IComparable Value;
        Number(IComparable v)
        {
            this.Value = v;
        }
        public static implicit operator Number(int i) => new Number(i);
        public static implicit operator Number(double d) => new Number(d);
        public static implicit operator Number(float f) => new Number(f);
    }
}
