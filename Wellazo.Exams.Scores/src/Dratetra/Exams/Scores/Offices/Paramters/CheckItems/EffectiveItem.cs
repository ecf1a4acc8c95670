/*
 * Check item codes for drawing effects; each field's PropertyName gives the short key read from a
 * rule line and the type its expected value is parsed as, mostly OpenXml drawing enumerations,
 * with Direction for the shadow, perspective and reflection items.
 */
using DocumentFormat.OpenXml.Drawing;
using Wellazo.Drawing;
using Wellazo.Dratetra.Exams.Scores.Attributes;

namespace Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems
{
    public enum EffectiveItem
    {
        [PropertyName("IS", typeof(Direction))]
        InnerShandow = 1001,
        [PropertyName("OS", typeof(Direction))]
        OuterShandow= 1002,
        [PropertyName("PP", typeof(Direction))]
        Perspectives = 1003,
        [PropertyName("RF", typeof(Direction))]
        Reflection = 1004,
        [PropertyName("GL", typeof(SchemeColorValues))]
        Glow = 1005,
        [PropertyName("SE", typeof(SchemeColorValues))]
        SoftEdge = 1006,
        [PropertyName("S3", typeof(BevelPresetValues))]
        Shape3DType = 1007,
        [PropertyName("SC", typeof(PresetCameraValues))]
        Scene3DType = 1008
    }
}
