using System;

namespace Wellazo.Text.Extensions
{
    public static partial class ParseHelper
    {
        /// <summary>
        /// 当目标类型是P时用parser解析：返回true表示已处理，result为解析是否成功。
        /// </summary>
        private static bool TryParse<P, T>(ParseAction<P> parser, Type type, string str, out T v, out bool result)
        {
            v = default(T);
            result = false;
            if (type != typeof(P))
                return false;
            result = parser(str, out var value);
            if (result)
                v = (T)(object)value;
            return true;
        }
    }
}
