/*
 * Copies an untyped sequence into an array of a given element type, sized by a first counting
 * pass, so the sequence is enumerated twice and must yield the same items both times.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Wellazo.Reflection;

namespace Wellazo.Linq
{
    public static class IEnumerableHelper
    {
        public static Array ToArray(this IEnumerable data, Type t)
        {
            var array = Array.CreateInstance(t, Count(data));
            int j = 0;
            foreach (var o in data)
            {
                array.SetValue(o, j++);
            }

            return array;
        }

        public static int Count(this IEnumerable data)
        {
            var i = 0;
            foreach (var o in data)
            {
                i++;
            }
            return i;
        }
    }
}
