using System;
using System.Globalization;

namespace Wellazo
{
    /// <summary>
    /// 类型转换扩展。
    /// </summary>
    public static class ConvertExtension
    {
        /// <summary>
        /// 将值转换为T：null得到default(T)；枚举由名称或数值转换；可空类型按其基础类型转换；
        /// 其余按不变区域性通过IConvertible转换。
        /// </summary>
        public static T To<T>(this object value)
        {
            if (value == null || value is DBNull)
                return default(T);
            if (value is T t)
                return t;
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
                return (T)(value is string s ? Enum.Parse(type, s, true) : Enum.ToObject(type, value));
            if (value is string str && str.Length == 0 && type != typeof(string))
                return default(T);
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
