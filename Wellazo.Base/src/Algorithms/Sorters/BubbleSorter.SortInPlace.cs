using System;

namespace Wellazo.Algorithms.Sorters
{
    public partial class BubbleSorter<T>
    {
        /// <summary>
        /// Sorts the array in place by swapping neighbours until a pass makes no swap.
        /// </summary>
        public void OrderByAsc(T[] datas)
        {
            for (int i = datas.Length - 1; i > 0; i--)
            {
                bool swapped = false;
                for (int j = 0; j < i; j++)
                {
                    if (datas[j].CompareTo(datas[j + 1]) > 0)
                    {
                        T tmp = datas[j];
                        datas[j] = datas[j + 1];
                        datas[j + 1] = tmp;
                        swapped = true;
                    }
                }
                if (!swapped)
                {
                    break;
                }
            }
        }
    }
}
