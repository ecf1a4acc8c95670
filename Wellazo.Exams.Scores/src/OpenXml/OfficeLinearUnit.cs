using Wellazo.Attributes;
using Wellazo.Measurements.Attributes;

namespace Wellazo.OpenXml
{
    /// <summary>
    /// Lengths as Office shows them; OpenXML stores them in twentieths of a point, which
    /// SizeHelper turns into points.
    /// </summary>
    [Unit]
    public enum OfficeLinearUnit
    {
        [Description("磅")]
        [EnumString("磅")]
        [ScaleConvert(1)]
        Point,
    }
}
