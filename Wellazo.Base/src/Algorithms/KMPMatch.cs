/*
 * Searches source from start for the first occurrence of pattern without ever moving i backward: a
 * mismatch only moves j to next[j] from the Next table, and a -1 taken from there moves i on with
 * j reset to 0.
 */
using System;

namespace Wellazo.Algorithms
{
    /// <summary>
    /// KMP算法的实现。这个算法对KMP的原始算法进行了优化。
    /// </summary>
   public static partial class KMP
    {
        /// <summary>
        /// 用于字符串、数值数组等的模式匹配查找。比Raman算法要快。注意－1的映射存在。
        /// </summary>
        /// <param name="start">搜索开始的下标</param>
        public static int IndexOfArray<T>(this T[] source, T[] pattern, int start = 0)
        {
           
            int i = start;
            int j = 0;


            var next = Next(pattern);

            while (i < source.Length && j < pattern.Length)
            {
                if (j == -1 || source[i].Equals(pattern[j]))
                {
                    ++j;
                    ++i;
                }
                else
                {
                    /*i不回溯有效的依赖*/
                    j = next[j];
                }
            }
            // When j reaches pattern.Length, i has just passed the match, so i - j is its first
            // index; e.g. a length-3 match ending at i = 6 gives 3, and otherwise the result is
            // -1.
            return (j != pattern.Length) ? -1 : i - j;
        }
    }
}
