/*
 * Builds a new ascending list by walking the input once and inserting each item before the first
 * kept element that compares greater than it.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.Algorithms.Sorters
{
    public partial class InsertSorter<T> : ISorter<T> where T : IComparable
    {
        public IEnumerable<T> OrderByAsc(IEnumerable<T> datas)
        {
            IList<T> ts = new List<T>();
            foreach (var data in datas)
            {
                bool inserted = false;
                for (int i = 0; i < ts.Count; i++)
                {
                    // Strict less-than places an item after any equal ones, so equal items keep
                    // their input order; for example, input 3,1,2 gives [3], then [1,3], then
                    // [1,2,3].
                    if (data.CompareTo(ts[i]) < 0)
                    {
                        ts.Insert(i, data);
                        inserted = true;
                        break;
                    }
                }
                if (!inserted)
                {
                    ts.Add(data);
                }
            }
            return ts;
        }
    }
}
