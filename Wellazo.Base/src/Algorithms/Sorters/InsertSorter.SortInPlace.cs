using System;

namespace Wellazo.Algorithms.Sorters
{
    public partial class InsertSorter<T>
    {
        /// <summary>
        /// Sorts the array in place, moving each item back past the greater items before it.
        /// </summary>
        public void OrderByAsc(T[] datas)
        {
            for (int i = 1; i < datas.Length; i++)
            {
                T data = datas[i];
                int j = i - 1;
                while (j >= 0 && data.CompareTo(datas[j]) < 0)
                {
                    datas[j + 1] = datas[j];
                    j--;
                }
                datas[j + 1] = data;
            }
        }
    }
}
