using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Wellazo.Text
{
    /// <summary>
    /// 按StringCompareMethod比较两个字符串，0表示满足。
    /// 低四位是比较方法(全等、包含、模糊、正则)，其余位先规格化两个字符串(忽略大小写、剪切、规格化空白、
    /// 去除干扰字符)，Not对结果取反。模糊和正则以y为模式。
    /// </summary>
    public class ExtensionStringComparer : IComparer<string>
    {
        public ExtensionStringComparer(StringCompareMethod method, string acidChars)
        {
            Method = method;
            AcidChars = acidChars;
        }

        public StringCompareMethod Method { get; }

        /// <summary>
        /// RemoveChar要去除的字符。
        /// </summary>
        public string AcidChars { get; }

        public int Compare(string x, string y)
        {
            if (x == null || y == null)
                return Invert(x == y ? 0 : (x == null ? -1 : 1));
            x = Normalize(x);
            y = Normalize(y);
            bool ignoreCase = (Method & StringCompareMethod.OrdinalIgnoreCase) != 0;
            int order = string.Compare(x, y, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
            bool? matched;
            switch ((StringCompareMethod)((ushort)Method & 0x0F))
            {
                case StringCompareMethod.Include:
                    var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                    matched = x.IndexOf(y, comparison) >= 0 || y.IndexOf(x, comparison) >= 0;
                    break;
                case StringCompareMethod.Like:
                    var like = "^" + string.Join(".*", y.Split('*').Select(Regex.Escape)) + "$";
                    matched = Regex.IsMatch(x, like, ignoreCase ? RegexOptions.IgnoreCase | RegexOptions.Singleline : RegexOptions.Singleline);
                    break;
                case StringCompareMethod.Regluar:
                    matched = Regex.IsMatch(x, y, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
                    break;
                default:
                    matched = null;
                    break;
            }
            // A failed match keeps the ordinal order, or 1 where the strings are equal by it.
            int result = matched == null ? order : matched.Value ? 0 : (order != 0 ? order : 1);
            return Invert(result);
        }

        private int Invert(int result)
        {
            if ((Method & StringCompareMethod.Not) == 0)
                return result;
            return result == 0 ? 1 : 0;
        }

        private string Normalize(string s)
        {
            if ((Method & StringCompareMethod.RemoveChar) != 0 && !string.IsNullOrEmpty(AcidChars))
                s = new string(s.Where(c => AcidChars.IndexOf(c) < 0).ToArray());
            if ((Method & StringCompareMethod.RemoveMulityChar) != 0)
                s = Regex.Replace(s, @"\s+", " ");
            if ((Method & StringCompareMethod.Trim) != 0)
                s = s.Trim();
            return s;
        }
    }
}
