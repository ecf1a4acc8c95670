/*
 * Compares doubles within an absolute or relative tolerance, or after rounding to the nearest
 * integer, where two null nullables count as equal.
 */
using System;

namespace Wellazo
{
    public static class NumbericHelper
    {
        public static bool IsEqual(this double a, double b, double absError, double relError)
        {
            if (a==b)return true;
            if (Math.Abs(a-b)<absError)return true;
            // Divides by the smaller magnitude: 100 and 101 give 1 / 100 = 0.01.
            if (Math.Abs(a)<Math.Abs(b))return Math.Abs(b-a)/Math.Abs(a)<=relError;
            return Math.Abs(a-b)/Math.Abs(b)<=relError;
        } 

        public static bool IsEqual(this double d1,double d2)
        {
            // Math.Round rounds halves to even, so 2.5 and 2 compare equal.
            return Math.Round(d1) == Math.Round(d2);
        }
        


        public static bool IsEqual(this double? d1, double? d2)
        {
            return !(d1.HasValue || d2.HasValue) || (d1.HasValue && d2.HasValue && Math.Round(d1.Value)==Math.Round(d2.Value));
        }
    }
}
