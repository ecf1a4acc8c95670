/*
 * Parses text made of a number, optional blanks and a unit name into a Measure<T>.
 */
using System;
using System.Collections.Generic;

using Wellazo.IO;
using Wellazo.Text;

namespace Wellazo.Measurements
{
    public class MeasureTypeStringMatch<T> : TypeStringMatch<Measure<T>>
        where T : Enum
    {
        private IDictionary<T, string> Names { get; } = new Dictionary<T, string>();

        public MeasureTypeStringMatch(IDictionary<T, string> names = null)
        {
            // The argument replaces the initial empty dictionary, so Names is null when no names
            // are passed.
            this.Names = names;
        }

        public override TypeReadResult<Measure<T>> Match(string str, out int len)
        {
            var s = str.CreateTypeReader(StringComparison.CurrentCulture);
            var value = s.Read<double>();
            s.ReadSkipChars("\t ");
            var unit = s.ReadEnum<T>(this.Names);
            // len is the reader position after the unit; ReadAny comes only from the number, and a
            // null unit result yields the enum's default member.
            len = s.Current;
            return new TypeReadResult<Measure<T>>()
            {
                ReadAny = value.ReadAny,
                Value = new Measure<T>(value.Value, unit != null ? unit.Value : default),
            };
        }
    }
}
