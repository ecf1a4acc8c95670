/*
 * Two attributes with settable properties and no behavior: one holds a split string, the other
 * holds a name and a format string.
 */
using System;
namespace Wellazo.Attributes
{
    public class EnumeratorSerialMarkupAttribute : Attribute
    {
        public string SplitString { get; set; }
    }
    public class MemberSerialMarkupAttribute : Attribute
    {
        public string Name { get; set; }
        public string FormatString { get; set; }
        public MemberSerialMarkupAttribute()
        {
        }
    }
}
