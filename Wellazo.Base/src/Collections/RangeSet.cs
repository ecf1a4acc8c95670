/*
 * Holds a list of Range<T>: Add stores a single value as the closed range [t, t], Remove drops a
 * given range, and In tests a value against the stored ranges.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.Collections
{
    /// <summary>
    /// 用于总体的样本分发。
    /// 由一个增序的连续范围线段组合的一个值的数据管理结构。
    /// </summary>
    public class RangeSet<T> where T : System.IComparable<T>
    {
        /// <summary>
        ///  保留做未来使用，可能的脏增加。
        /// </summary>
        public void Add(T t)
        {
            Ranges.Add(new Range<T>(t, t, IntervalType.Closed));
        }
        public void Remove(Range<T> range)
        {
            Ranges.Remove(range);
        }
        /// <summary>
        /// 判断属于这个概念范围
        /// </summary>
        public bool In(T value)
        {
            // In returns true only if every range contains the value, so it is true for an empty
            // list and false when a subclass has set Ranges to null.
            if (Ranges == null)
                return false;
            foreach (var v in Ranges)
            {
                if (!v.In(value))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 增序的线段集合
        /// </summary>
        public IList<Range<T>> Ranges { get; protected set; } = new List<Range<T>>();
    }
}
