/*
 * Untyped quantity: a double value with an object unit, float-comparable and convertible to an
 * enum unit.
 */
using System;

namespace Wellazo.Measurements
{
    public interface IMeasure : IFloatComparable<IMeasure>
    {
        double Value { get; set; }

        object Unit { get; set; }

        IMeasure<U> To<U>(U u) where U : Enum;
    }
}
