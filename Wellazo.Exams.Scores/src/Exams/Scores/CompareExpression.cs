using System;
using Wellazo.Text;
using System.Drawing;
using Wellazo.Attributes;
using Wellazo.Operations.Comparisons;

namespace Wellazo.Exams.Scores
{
    /// <summary>
    /// 比较
    /// </summary>
    public class CompareExpression
    {
        /// <summary>
        /// 值
        /// </summary>
        public object Value { set; get; }

        /// <summary>
        /// 比较操作
        /// </summary>
        public CompareOperation Operation { set; get; }

        /// <summary>
        /// 比较
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="u"></param>
        /// <returns></returns>
        public bool Compare<T>(T u) where T : IComparable
        {
            // A null on either side counts as no match.
            if ((u == null) || (Value == null)) { return false; }
            // Value is converted to T before comparing.
            return Operation.IsCompareOf<T>(u, Value.To<T>());
        }
        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="u"></param>
        /// <param name="stringCompareMethod"></param>
        /// <returns></returns>
        public bool Compare(string u, StringCompareMethod stringCompareMethod)
        {
            if ((u == null) || (Value == null)) { return false; }
            return Operation.IsCompareOf(u, Value.To<string>(), stringCompareMethod);
        }
        /// <summary>
        /// 比较
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="u"></param>
        /// <returns></returns>
        public bool Compare<T>(T? u) where T : struct, IComparable
        {
            // An empty nullable counts as no match.
            if (!u.HasValue) { return false; }
            return this.Compare<T>(u.Value);
        }
        /// <summary>
        /// 比较
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="u"></param>
        /// <returns></returns>
        public bool CompareWithEnumMap<T>(T u) where T : IComparable
        {
            if (u == null) { return false; }
            // Value must be an Enum carrying EnumValueMapAttribute, and its mapped value must cast
            // to T.
            return this.Operation.IsCompareOf<T>(u, (T)(object)AttributeHelper.Attribute<EnumValueMapAttribute>((Enum)Value).Value);
        }
        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public bool Compare(Color u)
        {
            // Colors are compared as ARGB integers, so alpha counts. Value must be a Color.
            return this.Operation.IsCompareOf<int>(u.ToArgb(), ((Color)this.Value).ToArgb());
        }

        /// <summary>
        /// 比较
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="u"></param>
        /// <returns></returns>
        public bool Compare<T>(T u, double scale = 1, FloatCompareMethod method = default(FloatCompareMethod)) where T : IFloatComparable<T>
        {
            // Value is cast to T directly, with no conversion.
            return this.Operation.IsCompareOf<T>(u, ((T)this.Value), scale, method);
        }

        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public bool Compare(double u, double scale, FloatCompareMethod method = default(FloatCompareMethod))
        {
            // Value is converted to double; scale and method pass through unchanged.
            return this.Operation.IsCompareOf(new double?(u), new double?(this.Value.To<double>()), scale, method);
        }
    }
}
