using System;

namespace Wellazo.Text.Extensions
{
    /// <summary>
    /// 解析支持方法
    /// </summary>
    public static partial class ParseHelper
    {
        /// <summary>
        /// 解析器
        /// </summary>
        private delegate bool ParseAction<T>(string str, out T v);

        /// <summary>
        /// 将当前字符串解析到指定的类型
        /// </summary>
        /// <typeparam name="T">解析到的类型</typeparam>
        /// <param name="str">字符串</param>
        /// <param name="v">输出的值</param>
        /// <returns></returns>
        public static bool ParseTo<T>(this string str, out T v)
        {
            var type = typeof(T);
            // A string target is returned as is, even when null, and always reports success.
            if (type == typeof(string))
            {
                v = (T)(str as object);
                return true;
            }
            bool result = false, next;
            // The candidates are tried in this order. || stops at the first call that returns
            // true, and result holds the outcome of the last call evaluated.
            next = (
                TryParse<int, T>(int.TryParse, type, str, out v, out result)
                || TryParse<double, T>(double.TryParse, type, str, out v, out result)
                || TryParse<bool, T>(bool.TryParse, type, str, out v, out result)
                || TryParse<long, T>(long.TryParse, type, str, out v, out result)
                || TryParse<char, T>(char.TryParse, type, str, out v, out result));
            return result;
        }

        /// <summary>
        /// 将当前字符串解析到指定的类型
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public static object ParseTo(this string str,Type type)
        {
            // string, double, long and bool are matched against type; for any other type the text is
            // tried as int, then bool, then double. So "5" gives an int 5 and "abc" gives null.
            if(type == typeof(string))
            {
                return str as object;
            }
            else if(type == typeof(double))
            {
                return double.TryParse(str, out var dv) ? (object)dv : null;
            }
            else if(type == typeof(long))
            {
                return long.TryParse(str, out var lv) ? (object)lv : null;
            }
            else if(type == typeof(bool))
            {
                return bool.TryParse(str, out var bv) ? (object)bv : null;
            }
            else if(int.TryParse(str,out var value))
            {
                return value;
            }
            else if(bool.TryParse(str,out var bvalue))
            {
                return bvalue;
            }
            else if(double.TryParse(str,out var dvalue))
            {
                return dvalue;
            }
            return null;
        }
    }
}
