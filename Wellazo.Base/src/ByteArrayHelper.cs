using System.Collections.Generic;
using System.Text;

namespace Wellazo
{
    /// <summary>
    /// 字节数组的转义和文本表示。
    /// </summary>
    public static class ByteArrayHelper
    {
        /// <summary>
        /// 映射中的字节写成转义字符加上映射后的字节，其余原样写出。
        /// </summary>
        public static byte[] Escape(byte[] bytes, byte escapeChar, IDictionary<byte, byte> mapping)
        {
            var result = new List<byte>(bytes.Length);
            foreach (var b in bytes)
            {
                if (mapping.TryGetValue(b, out var mapped))
                {
                    result.Add(escapeChar);
                    result.Add(mapped);
                }
                else
                    result.Add(b);
            }
            return result.ToArray();
        }

        /// <summary>
        /// 转义字符后面的字节按反向映射还原；转义字符位于末尾时原样保留。
        /// </summary>
        public static byte[] UnEscape(byte[] bytes, byte escapeChar, IDictionary<byte, byte> revertMapping)
        {
            var result = new List<byte>(bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == escapeChar && i + 1 < bytes.Length && revertMapping.TryGetValue(bytes[i + 1], out var raw))
                {
                    result.Add(raw);
                    i++;
                }
                else
                    result.Add(bytes[i]);
            }
            return result.ToArray();
        }

        public static string ToHexString(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (var b in bytes)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
