/*
 * Ties a matcher to the Type it serves, which the reader uses as its registry key; the generic
 * subclass sets that Type to T and declares Match.
 */
using Wellazo.IO;
using System;
using System.Text.RegularExpressions;

namespace Wellazo.Text
{
    public class TypeStringMatch : TypeReaderMatch
    {
        public TypeStringMatch(Type t)
        {
            Type = t;
        }
    }

    public abstract class TypeStringMatch<T> : TypeStringMatch
    {
        public abstract TypeReadResult<T> Match(string str, out int len);
        public TypeStringMatch() : base(typeof(T))
        {
        }
    }
    
}
