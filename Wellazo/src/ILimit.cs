/*
 * Declares a value paired with a range, plus an abstract base that stores both, converts
 * implicitly to its value and compares by it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Wellazo
{
    /// <summary>
    /// 数据范围接口
    /// </summary>
    public interface ILimit<T> where T : IComparable<T>
    {
        IRange<T> Range { get; set; }
        T Value { get; set; }
    }

    public abstract class Limit<T> : ILimit<T>, IComparable<T> where T:IComparable<T>
    {
        internal Limit(T t)
        {
            this.Value = t;
        }

        public T Value
        {
            get; set;
        }

        /// <summary>
        /// Reads v.Value, so converting a null Limit throws NullReferenceException.
        /// </summary>
        public static implicit operator T(Limit<T> v)
        {
            return v.Value;
        }

        public static Limit<T> CreateInstance(T max,T min,T value)
        {
            return null;
        }

        public IRange<T> Range { get; set; }
        /// <summary>
        /// A null reference Value throws NullReferenceException.
        /// </summary>
        public int CompareTo(T other) => Value.CompareTo(other);
    }
}
