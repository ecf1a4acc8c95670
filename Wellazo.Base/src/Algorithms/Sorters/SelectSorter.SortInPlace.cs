using System;

namespace Wellazo.Algorithms.Sorters
{
    public partial class SelectSorter<T>
    {
        /// <summary>
        /// Sorts the array in place, putting the smallest remaining item at each position in turn.
        /// </summary>
        public void OrderByAsc(T[] datas)
        {
            for (int i = 0; i < datas.Length - 1; i++)
            {
                int min = i;
                for (int j = i + 1; j < datas.Length; j++)
                {
                    if (datas[j].CompareTo(datas[min]) < 0)
                    {
                        min = j;
                    }
                }
                if (min != i)
                {
                    T tmp = datas[i];
                    datas[i] = datas[min];
                    datas[min] = tmp;
                }
            }
        }
    }
}
