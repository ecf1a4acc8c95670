/*
 * Piecewise-linear lookup over sorted breakpoints, plus a search for the segment index a value
 * falls in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Mathematics
{
    public static class LinearFunction
    {
        /// <summary>
        /// Keys are x and values are y; an s outside the keys clamps to the first or last y, and an
        /// empty dictionary throws from Last. Example: {0:0, 10:100} with s = 2.5 gives 100 / 10 *
        /// 2.5 + 0 = 25.
        /// </summary>
        public static double PiecewiseTransform(SortedDictionary<double, double> linearspan, double s)
        {
            var l = linearspan.Keys.ToList();
            if (s >= l.Last())
            {
                return linearspan.Last().Value;
            }
            if (s < l.First())
            {
                return linearspan.FirstOrDefault().Value;
            }
            for (var i = 0; i < l.Count - 1; i++)
            {
                if (s >= l[i] && s < l[i + 1])
                {
                    return ((linearspan[l[i + 1]] - linearspan[l[i]]) / (l[i + 1] - l[i])) * (s - l[i]) + linearspan[l[i]];
                }
            }
            // Only an s that is not a number falls through to here and returns 0.
            return 0;
        }

        /// <summary>
        /// Returns the index of the first element not less than s, or Count when s is above all.
        /// Example: {1, 5, 9} gives 1 for 5, 2 for 6 and 3 for 10.
        /// </summary>
        public static int IndexOfPieceWise(SortedSet<double> linear, double s)
        {
            if (s < linear.First())
            {
                return 0;
            }
            for (var i = 0; i < linear.Count(); i++)
            {
                if (s <= linear.ElementAt(i))
                {
                    return i;
                }
            }
            return linear.Count;
        }
    }
}
