/*
 * Attributes that describe unit enums and the linear conversions between them, read by Measure<T>.
 * UnitAttribute marks an enum as a unit set, ScaleConvertAttribute on each member scales to the
 * enum's default member, and the ConvertFrom and ConvertTo attributes link one enum's default unit
 * to another's.
 */
using Wellazo.Measurements.Attributes;
using System;
namespace Wellazo.Measurements.Attributes
{
    [AttributeUsage(AttributeTargets.Enum)]
    public class ConvertFromAttribute : Attribute
    {
        public Type SourceType { get; }

        public double Scale { get; private set; } = 1;

        public double Offset { get; private set; }

        public ConvertFromAttribute(Type t, double scale, double offset)
        {
            this.SourceType = t;
            this.Scale = scale;
            this.Offset = offset;
        }

        /// <summary>
        /// Applies Scale * d + Offset; for example, scale 1.8 and offset 32 map 100 to 212.
        /// </summary>
        public double Calc(double d)
        {
            return this.Scale * d + this.Offset;
        }
    }

    [AttributeUsage(AttributeTargets.Enum)]
    public class ConvertToAttribute : Attribute
    {
        public Type TargetType { get; }

        public double Scale { get; private set; } = 1;

        public double Offset { get; private set; }

        public ConvertToAttribute(Type t, double scale, double offset)
        {
            this.TargetType = t;
            this.Scale = scale;
            this.Offset = offset;
        }

        public double Calc(double d)
        {
            return this.Scale * d + this.Offset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ScaleConvertAttribute : Attribute
    {
        public double Scale { get; private set; } = 1;

        public ScaleConvertAttribute(double s)
        {
            this.Scale = s;
        }

        /// <summary>
        /// To multiplies into the default unit and From divides back: with Scale 1000, To(2) is
        /// 2000 and From(2000) is 2.
        /// </summary>
        public double To(double o)
        {
            return o * this.Scale;
        }

        public double From(double o)
        {
            return o / this.Scale;
        }
    }

    [AttributeUsage(AttributeTargets.Enum)]
    public class UnitAttribute : Attribute
    {
        public UnitAttribute() : base()
        {
        }
    }
}
