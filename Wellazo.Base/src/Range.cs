using System;

namespace Wellazo
{
    /// <summary>
    /// 范围。IntervalType决定两端是否包含在内。
    /// </summary>
    public class Range<T> : IRange<T> where T : IComparable<T>
    {
        public Range(T min, T max, IntervalType intervalType = IntervalType.Closed)
        {
            Min = min;
            Max = max;
            IntervalType = intervalType;
        }

        public T Max { get; set; }

        public T Min { get; set; }

        public IntervalType IntervalType { get; set; }

        /// <summary>
        /// 值是否在范围内。
        /// </summary>
        public bool In(T value)
        {
            var front = value.CompareTo(Min);
            var back = value.CompareTo(Max);
            return ((IntervalType & IntervalType.FrontClosed) != 0 ? front >= 0 : front > 0)
                && ((IntervalType & IntervalType.PosteriorClosed) != 0 ? back <= 0 : back < 0);
        }
    }
}
