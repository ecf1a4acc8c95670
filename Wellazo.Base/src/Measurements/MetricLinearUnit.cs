/*
 * Metric length units, each with a ScaleConvert factor relative to Metre at 1, so 5 Centimetre is
 * 5 × 0.01 = 0.05 Metre.
 */
using Wellazo.Attributes;
using Wellazo.Measurements.Attributes;

namespace Wellazo.Measurements
{
    [Unit]
    public enum MetricLinearUnit
    {
        [Description("米")]
        [EnumString("米")]
        [ScaleConvert(1)]
        Metre,
        [Wellazo.Attributes.Description("毫米")]
        [EnumString("毫米")]
        [ScaleConvert(0.001)]
        Millimetre,
        [Wellazo.Attributes.Description("厘米")]
        [EnumString("厘米")]
        [ScaleConvert(0.01)]
        Centimetre,
    }
}
