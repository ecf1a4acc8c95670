/*
 * Typographic length units scaled against Point: an Inch is 72 points and a Twip is 0.05, one
 * twentieth of a point.
 */
using Wellazo.Measurements.Attributes;

namespace Wellazo.Measurements
{
    [Unit]
    [ConvertFrom(typeof(MetricLinearUnit), 2834.645669291339,0)]
    [ConvertTo(typeof(MetricLinearUnit), 0.00035277777777777776, 0)]
    public enum USLinearUnit
    {
        [ScaleConvert(1)]
        Point,//1/72 = 0.01388888888888888888888888888889
        [ScaleConvert(72)]
        Inch,//2.54cm
        [ScaleConvert(0.05)]
        Twip,
    }
}
