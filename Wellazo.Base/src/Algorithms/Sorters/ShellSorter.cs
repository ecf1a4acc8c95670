/*
 * Implements the sorter contract; the sequence overload returns null and the array overload leaves
 * the array as given.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.Algorithms.Sorters
{
    public class ShellSorter<T> : ISorter<T> where T : IComparable
    {
        public IEnumerable<T> OrderByAsc(IEnumerable<T> datas)
        {
            return null;
        }

        public void OrderByAsc(T[] datas)
        {
        }
    }
}
