/*
 * An amount tagged with a unit from an enum marked with UnitAttribute, with conversion, comparison
 * and parsing. Within one enum, values pass through the enum's default member using each member's
 * ScaleConvertAttribute. Across enums, BuildConvertChain links the two default units through
 * ConvertTo and ConvertFrom attributes, and From, To and the comparers all rely on it.
 */
#region Imports

using Wellazo.Attributes;
using Wellazo.IO;
using Wellazo.Measurements.Attributes;
using Wellazo.Text;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion Imports

namespace Wellazo.Measurements
{
    public sealed class Measure<T> : IMeasure<T>
        where T : Enum
    {
        /// <summary>
        /// Runs once per closed type; the exception makes any use of Measure&lt;T&gt; with an
        /// unmarked enum fail with a TypeInitializationException.
        /// </summary>
        static Measure()
        {
            if (typeof(T).Attribute<UnitAttribute>(false) == null)
                throw new Exception("无法将未声明特性UnitAttribute的枚举用于Measure");
        }

        public static bool TryParse(string str, out Measure<T> t)
        {
            var match = new MeasureTypeStringMatch<T>();
            var x = match.Match(str, out var xx);
            // ReadAny reflects only whether a number was read, so the unit does not decide
            // success.
            t = x.ReadAny ? x.Value : null;
            return x.ReadAny;
        }

        public Measure(double v, T u = default)
        {
            this.Value = v;
            this.Unit = u;
        }

        public double Value { get; set; }

        public T Unit { get; set; }

        object IMeasure.Unit
        {
            get => this.Unit;
            set => this.Unit = (T)value;
        }

        public Measure<T> ToDefault()
        {
            return new Measure<T>(this.Unit.Attribute<ScaleConvertAttribute>().To(this.Value), default);
        }

        /// <summary>
        /// Changes this instance, unlike ToUnit, going through the default unit: 2 in a unit of
        /// scale 1000 becomes 2000 in a unit of scale 1.
        /// </summary>
        public double ConvertUnit(T t)
        {
            var x = this.Unit.Attribute<ScaleConvertAttribute>().To(this.Value);
            this.Unit = t;
            return this.Value = t.Attribute<ScaleConvertAttribute>().From(x);
        }

        public Measure<T> ToUnit(T u)
        {
            var x = this.Unit.Attribute<ScaleConvertAttribute>().To(this.Value);
            return new Measure<T>(u.Attribute<ScaleConvertAttribute>().From(x), u);
        }

        /// <summary>
        /// First walks ConvertFrom links back from TO; if FROM is reached, from holds that chain
        /// and to is empty. Otherwise it walks ConvertTo links forward from FROM until a target is
        /// TO or a source on the from chain, keeping from only up to that meeting point. Callers
        /// apply to in order, then from in reverse.
        /// </summary>
        private static bool BuildConvertChain<FROM, TO>
             (out ConvertFromAttribute[] from, out ConvertToAttribute[] to)
        {
            IList<ConvertFromAttribute> froms = new List<ConvertFromAttribute>();
            var tos = new List<ConvertToAttribute>();

            var f = typeof(TO).Attribute<ConvertFromAttribute>(false);
            while (f != null)
            {
                froms.Add(f);
                if (f.SourceType == typeof(FROM))
                {
                    from = froms.ToArray();
                    to = tos.ToArray();
                    return true;
                }
                f = f.SourceType.Attribute<ConvertFromAttribute>(false);
            }

            var t = typeof(FROM).Attribute<ConvertToAttribute>(false);
            while (t != null)
            {
                tos.Add(t);
                var fs = typeof(TO);
                // i counts from links: fs is TO at i = 0 and the source of froms[i - 1] after
                // that, so Take(i) keeps just the links from the meeting type to TO.
                for (var i = 0; i <= froms.Count; i++)
                {
                    if (fs == t.TargetType)
                    {
                        from = froms.Take(i).ToArray();
                        to = tos.ToArray();
                        return true;
                    }
                    if (i < froms.Count)
                        fs = froms[i].SourceType;
                }
                t = t.TargetType.Attribute<ConvertToAttribute>(false);
            }
            from = null;
            to = null;
            return false;
        }

        public static Measure<T> From<U>(Measure<U> source)
            where U : Enum
        {
            if (typeof(U) == typeof(T))
                return new Measure<T>(source.Value, (T)(object)source.Unit);

            // Example: T has ConvertFrom(B, 2, 0) and U has ConvertTo(B, 3, 1); 5 in U's default
            // unit becomes 3 * 5 + 1 = 16 in B, then 2 * 16 = 32 in T's default unit.
            var b = BuildConvertChain<U, T>(out var from, out var to);
            if (b)
            {
                var x = source.ToDefault().Value;
                foreach (var t in to)
                    x = t.Calc(x);
                for (var i = from.Length - 1; i >= 0; i--)
                    x = from[i].Calc(x);
                // The result is in T's default member; returning null means no chain links the two
                // enums.
                return new Measure<T>(x);
            }
            return null;
        }

        public IMeasure<U> To<U>(U u)
            where U : Enum
        {
            if (typeof(U) == typeof(T))
                return new Measure<U>(this.Value, (U)(object)this.Unit).ToUnit(u);
            var b = BuildConvertChain<T, U>(out var from, out var to);
            if (b)
            {
                var x = ToDefault().Value;
                foreach (var t in to)
                    x = t.Calc(x);
                for (var i = from.Length - 1; i >= 0; i--)
                    x = from[i].Calc(x);
                // Unlike From, the result is moved into the requested unit u.
                return new Measure<U>(x).ToUnit(u);
            }
            return null;
        }

        public override string ToString()
        {
            // The unit's description, or else its member name, follows the number with no space
            // between.
            var x = this.Value.ToString();
            var str = this.Unit.Attribute<DescriptionAttribute>()?.Text;
            if (str == null)
                str = this.Unit.ToString();
            return x + str;
        }

        public int CompareTo(IMeasure other)
        {
            // The other measure is converted into this unit through To first; a null other or a
            // missing conversion chain throws UnitInvalidCastException.
            var other1 = other?.To(this.Unit);
            if (other1 is null)
                throw new UnitInvalidCastException();
            return this.Value.CompareTo(other1.Value);
        }

        public int CompareTo(IMeasure other, double scale, FloatCompareMethod floatCompareMethod = FloatCompareMethod.ScaleRound)
        {
            var other1 = other?.To(this.Unit);
            if (other1 is null)
                throw new UnitInvalidCastException();
            return MathExtend.CompareTo(this.Value, other1.Value, scale, floatCompareMethod);
        }

        public static TypeStringMatch CreateTypeStringMatch()
        {
            return new MeasureTypeStringMatch<T>();
        }

        public int CompareTo(object obj)
        {
            if (obj is Measure<T> meaure)
                return this.CompareTo((IMeasure)meaure);
            throw new UnitInvalidCastException();
        }
    }

    public static class MeasureComparer
    {
        public static int CompareTo<T, U>(this Measure<T> m1, Measure<U> m2)
             where T : Enum
             where U : Enum
        {
            // m2 is converted into m1's unit; with no chain, To returns null and reading Value
            // throws, a case IsComparable reports in advance.
            return m1.Value.CompareTo(m2.To<T>(m1.Unit).Value);
        }

        public static bool IsComparable<T, U>(this Measure<T> m1, Measure<U> m2)
             where T : Enum
             where U : Enum
            => m2.To<T>(m1.Unit) != null;
    }

    public class Unit
    {
    }

    public class UnitInvalidCastException : InvalidCastException
    {
    }
}
