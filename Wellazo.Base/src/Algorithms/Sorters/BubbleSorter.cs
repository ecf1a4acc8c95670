/*
 * Sorts any sequence ascending by copying it into a new array, sorting that array in place with
 * the array overload of OrderByAsc, and returning the array, so the caller's sequence is not
 * reordered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;

namespace Wellazo.Algorithms.Sorters
{
    public partial class BubbleSorter<T> where T: IComparable
    {
        public IEnumerable<T> OrderByAsc(IEnumerable<T> datas)
        {
            var collection = datas.ToArray();
            OrderByAsc(collection);
            return collection;
        }
    }
}
