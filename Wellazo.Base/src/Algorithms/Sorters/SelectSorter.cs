/*
 * Copies the sequence into an array, hands it to the array overload of OrderByAsc, and returns
 * that same array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Algorithms.Sorters
{
    public partial class SelectSorter<T> : ISorter<T> where T : IComparable
    {
        public IEnumerable<T> OrderByAsc(IEnumerable<T> datas)
        {
            var array = datas.ToArray();
            OrderByAsc(array);
            return array;
        }
    }
}
