/*
 * Contract for ascending sorters over IComparable items, returning a sequence or taking an array.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.Algorithms.Sorters
{
    public interface ISorter<T> where T : IComparable
    {
        IEnumerable<T> OrderByAsc(IEnumerable<T> datas);

        void OrderByAsc(T[] datas);
    }
}
