using System;

namespace Wellazo
{
    /// <summary>
    /// 带误差的浮点比较。
    /// </summary>
    public static class MathExtend
    {
        /// <summary>
        /// ScaleRound：两边乘以scale后取整再比较；Relative：差的绝对值不超过较大者的scale倍为相等；
        /// Absolute：差的绝对值不超过scale为相等。
        /// </summary>
        public static int CompareTo(this double x, double y, double scale, FloatCompareMethod method = FloatCompareMethod.ScaleRound)
        {
            switch (method)
            {
                case FloatCompareMethod.Relative:
                    return Math.Abs(x - y) <= Math.Abs(scale) * Math.Max(Math.Abs(x), Math.Abs(y)) ? 0 : x.CompareTo(y);
                case FloatCompareMethod.Absolute:
                    return Math.Abs(x - y) <= Math.Abs(scale) ? 0 : x.CompareTo(y);
                default:
                    return Math.Round(x * scale).CompareTo(Math.Round(y * scale));
            }
        }
    }
}
