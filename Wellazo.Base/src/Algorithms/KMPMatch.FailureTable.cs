namespace Wellazo.Algorithms
{
   public static partial class KMP
    {
        /// <summary>
        /// 优化的失配表：next[0]为-1；失配字符与回退位置的字符相同时继续回退。
        /// </summary>
        private static int[] Next<T>(T[] pattern)
        {
            var next = new int[pattern.Length];
            if (pattern.Length == 0)
                return next;
            next[0] = -1;
            int j = 0, k = -1;
            while (j < pattern.Length - 1)
            {
                if (k == -1 || pattern[j].Equals(pattern[k]))
                {
                    ++j;
                    ++k;
                    next[j] = pattern[j].Equals(pattern[k]) ? next[k] : k;
                }
                else
                {
                    k = next[k];
                }
            }
            return next;
        }
    }
}
