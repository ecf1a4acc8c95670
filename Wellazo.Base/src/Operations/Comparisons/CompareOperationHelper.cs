/*
 * Evaluates a CompareOperation against two values. The supported inputs are nullable doubles and
 * float-comparable structs with a tolerance, IComparable and IComparer-based values, nullable
 * comparables, and strings. The nullable overloads switch over the six named operations and treat
 * null as equal to another null and lower than any value. The other overloads reduce the pair to a
 * sign with a comparer and pass that sign to CompareOperationCompare, which decides by the
 * operation's flag bits. The string overload turns its comparison into an int and re-enters
 * through the IComparable path against 0.
 */
using Wellazo.Text;
using System;
using System.Collections.Generic;

namespace Wellazo.Operations.Comparisons
{
    /// <summary>
    /// 比较操作的支持方法
    /// </summary>
    public static class CompareOperationHelper
    {
        /// <summary>
        /// 进行指定的比较
        /// </summary>
        /// <param name="op">操作</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="scale">误差范围</param>
        /// <param name="floatCompare">浮点数比较方法</param>
        /// <returns>是否满足</returns>
        public static bool IsCompareOf(this CompareOperation op, double? x, double? y, double scale, FloatCompareMethod floatCompare = FloatCompareMethod.ScaleRound)
        {
            // Null rules shared by the nullable overloads: null equals null and sorts below every
            // value. So Greate(5, null) is true, Less(null, 5) is true, and LessEqual(null, y) is
            // true for any y. Non-null pairs go through the double CompareTo extension with scale
            // and floatCompare, so values within the tolerance count as equal. Any operation
            // outside the six cases gives false.
            switch (op)
            {
                case CompareOperation.Equal:
                    return (!x.HasValue && !y.HasValue) || (x.HasValue && y.HasValue && x.Value.CompareTo(y.Value, scale, floatCompare) == 0);
                case CompareOperation.NotEqual:
                    // Exactly one null means unequal; two nulls are equal, so they fall through to
                    // the second clause and give false.
                    return ((!x.HasValue) ^ (!y.HasValue)) || (x.HasValue && y.HasValue && x.Value.CompareTo(y.Value, scale, floatCompare) != 0);
                case CompareOperation.Greate:
                    return x.HasValue && (!y.HasValue || x.Value.CompareTo(y.Value, scale, floatCompare) > 0);
                case CompareOperation.LessEqual:
                    // A null x passes before y is examined, so both LessEqual(null, null) and
                    // LessEqual(null, 3) are true.
                    return (!x.HasValue) || (y.HasValue && x.Value.CompareTo(y.Value, scale, floatCompare) <= 0);
                case CompareOperation.Less:
                    return (!x.HasValue && y.HasValue) || (x.HasValue && y.HasValue && x.Value.CompareTo(y.Value, scale, floatCompare) < 0);
                case CompareOperation.GreateEqaul:
                    // Two nulls pass as equal, and any value passes against a null y because null
                    // sorts lowest.
                    return (!x.HasValue && !y.HasValue) || (x.HasValue && (!y.HasValue || x.Value.CompareTo(y.Value, scale, floatCompare) >= 0));
                default:
                    return false;
            }
        }

        /// <summary>
        /// 进行指定的比较
        /// </summary>
        /// <typeparam name="T">实现了IFloatComparable的数值</typeparam>
        /// <param name="op">操作</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="scale">误差范围</param>
        /// <returns>是否满足</returns>
        public static bool IsCompareOf<T>(this CompareOperation op, T? x, T? y, double scale) where T : struct, IFloatComparable<T>
        {
            // Uses the same null rules as the double? overload, written as conditional
            // expressions. The float method is always ScaleRound here, and the tolerance is
            // applied by T's own CompareTo.
            switch (op)
            {
                case CompareOperation.Equal:
                    return !(x.HasValue || y.HasValue) ? true : (x.HasValue && y.HasValue) ? x.Value.CompareTo(y.Value, scale, FloatCompareMethod.ScaleRound) == 0 : false;
                case CompareOperation.NotEqual:
                    return ((!x.HasValue) ^ (!y.HasValue)) ? true : (x.HasValue && y.HasValue) ? x.Value.CompareTo(y.Value, scale, FloatCompareMethod.ScaleRound) != 0 : false;
                case CompareOperation.Greate:
                    return x.HasValue ? (!y.HasValue ? true : x.Value.CompareTo(y.Value, scale, FloatCompareMethod.ScaleRound) > 0) : false;
                case CompareOperation.LessEqual:
                    return !x.HasValue || (y.HasValue && x.Value.CompareTo(y.Value, scale, FloatCompareMethod.ScaleRound) <= 0);
                case CompareOperation.Less:
                    return (!x.HasValue && y.HasValue) ? true : (x.HasValue && y.HasValue ? x.Value.CompareTo(y.Value, scale, FloatCompareMethod.ScaleRound) < 0 : false);
                case CompareOperation.GreateEqaul:
                    return !(x.HasValue || y.HasValue) ? true : (x.HasValue ? (!y.HasValue || x.Value.CompareTo(y.Value, scale, FloatCompareMethod.ScaleRound) >= 0) : false);
                default:
                    return false;
            }
        }

        /// <summary>
        /// 检查当前操作与默认的比较操作是否满足
        /// </summary>
        /// <typeparam name="T">比较器类型</typeparam>
        /// <param name="op">操作</param>
        /// <param name="x">要比较的值</param>
        /// <param name="y">比较的值</param>
        /// <returns>是否满足</returns>
        public static bool IsCompareOf<T>(this CompareOperation op, T x, T y) where T : IComparable
        {
            // Gets a comparer for x through ComparableHelper.DefaultComparer and defers to the
            // IComparer overload, so the answer comes from the shared sign mapping in
            // CompareOperationCompare.
            return op.IsCompareOf(x, y, ComparableHelper.DefaultComparer<T>(x));
        }

        /// <summary>
        /// 检查当前操作与默认的比较操作是否满足
        /// </summary>
        /// <typeparam name="T">比较器类型</typeparam>
        /// <param name="op">操作</param>
        /// <param name="comparer">比较器</param>
        /// <param name="x">值X</param>
        /// <param name="y">值Y</param>
        /// <returns>是否满足</returns>
        public static bool IsCompareOf<T>(this CompareOperation op, T x, T y, IComparer<T> comparer)
        {
            // Only the sign of comparer.Compare matters: results of -3 and -1 give the same
            // answer.
            return CompareOperationCompare(op, comparer.Compare(x, y));
        }

        /// <summary>
        /// Maps a comparison sign to pass or fail by testing the operation's flag bits rather than
        /// switching on it, so combined flag values also get an answer. The switch-based overloads,
        /// by contrast, return false for anything but the six named values. A zero result fails
        /// only when op contains all of NotEqual's bits.
        /// </summary>
        private static bool CompareOperationCompare(CompareOperation op, int compareResult)
        {
            if (compareResult == 0)
            {
                if (op.HasFlag(CompareOperation.NotEqual))
                    return false;
                return true;
            }
            else if (compareResult < 0)
            {
                // Smaller values pass for any op containing the LessEqual bits, and for Less and NotEqual.
                if (op.HasFlag(CompareOperation.LessEqual))
                    return true;
                // These exact checks let NotEqual and Less pass on a negative result whether or
                // not their bits include those of LessEqual.
                if (op == CompareOperation.NotEqual || op == CompareOperation.Less)
                    return true;
                return false;
            }
            else
            {
                // Greater values pass for any op containing the GreateEqaul bits, and for Greate and NotEqual.
                if (op.HasFlag(CompareOperation.GreateEqaul))
                    return true;
                if (op == CompareOperation.NotEqual || op == CompareOperation.Greate)
                    return true;
                return false;
            }
        }


        /// <summary>
        /// 使用指定的浮点数比较器进行比较
        /// </summary>
        /// <typeparam name="T">浮点数比较</typeparam>
        /// <param name="op">操作</param>
        /// <param name="x">X的值</param>
        /// <param name="y">Y的值</param>
        /// <param name="scale">容差</param>
        /// <param name="method">方法</param>
        /// <returns>是否满足条件</returns>
        public static bool IsCompareOf<T>(this CompareOperation op, T x, T y, double scale, FloatCompareMethod method) where T : IFloatComparable<T>
        {
            // There is no null handling here: for a reference type T, a null x makes the
            // x.CompareTo call throw NullReferenceException.
            return CompareOperationCompare(op, x.CompareTo(y, scale, method));
        }


        /// <summary>
        /// 检查当前操作与是否满足
        /// </summary>
        /// <typeparam name="T">比较器类型</typeparam>
        /// <param name="op">操作</param>
        /// <param name="x">值X</param>
        /// <param name="y">值Y</param>
        /// <returns>是否满足</returns>
        public static bool IsCompareOf<T>(this CompareOperation op, T? x, T? y) where T : struct, IComparable
        {
            // Equal and NotEqual use Nullable<T>.Equals, which is true for two nulls and false
            // when only one is null. The ordering cases keep the null-is-lowest rules of the other
            // nullable overloads but use plain CompareTo, with no tolerance.
            switch (op)
            {
                case CompareOperation.Equal:
                    return x.Equals(y);
                case CompareOperation.NotEqual:
                    return (!x.Equals(y));
                case CompareOperation.Greate:
                    return x.HasValue ? (y.HasValue ? x.Value.CompareTo(y.Value) > 0 : true) : false;
                case CompareOperation.LessEqual:
                    return !x.HasValue || (y.HasValue && x.Value.CompareTo(y.Value) <= 0);
                case CompareOperation.Less:
                    return (!x.HasValue && y.HasValue) ? true : (x.HasValue && y.HasValue ? x.Value.CompareTo(y.Value) < 0 : false);
                case CompareOperation.GreateEqaul:
                    return !(x.HasValue || y.HasValue) ? true : (x.HasValue ? (!y.HasValue || x.Value.CompareTo(y.Value) >= 0) : false);
                default:
                    return false;
            }
        }

        /// <summary>
        /// 进行指定的操作
        /// </summary>
        /// <param name="op">操作</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="stringCompare">比较的方法</param>
        /// <param name="acidchar">特殊的字符</param>
        /// <returns>是否满足</returns>
        public static bool IsCompareOf(this CompareOperation op, string x, string y, StringCompareMethod stringCompare = StringCompareMethod.Default,string acidchar = null)
        {
            // A new ExtensionStringComparer is built on every call from stringCompare and
            // acidchar, and its int result is what gets tested.
            int compareResult = new ExtensionStringComparer(stringCompare,acidchar).Compare(x, y);
            // The explicit <int> with two int arguments binds to the IComparable overload rather
            // than the int? one, because identity conversions win overload resolution. The sign is
            // then tested against 0: a compare result of -1 with Less passes because -1 < 0.
            return op.IsCompareOf<int>(compareResult, 0);
        }
    }
}
