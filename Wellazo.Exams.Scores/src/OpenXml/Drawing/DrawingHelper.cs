using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using Wellazo.Drawing;

namespace Wellazo.OpenXml.Drawing
{
    /// <summary>
    /// Reads shape effects out of OpenXML drawing elements.
    /// </summary>
    public static class DrawingHelper
    {
        /// <summary>
        /// Turns an OpenXML angle (60000ths of a degree, clockwise from the right) into the nearest
        /// of the eight directions; null when the angle is not set.
        /// </summary>
        public static Direction? ToDirection(this Int64Value angle)
        {
            if (angle == null || !angle.HasValue) { return null; }
            long sector = ((angle.Value / 60000 + 22) % 360 + 360) % 360 / 45;
            switch (sector)
            {
                case 0: return Direction.Right;
                case 1: return Direction.RightBottom;
                case 2: return Direction.Bottom;
                case 3: return Direction.LeftBottom;
                case 4: return Direction.Left;
                case 5: return Direction.LeftTop;
                case 6: return Direction.Top;
                default: return Direction.RightTop;
            }
        }

        public static Direction? ToDirection(this Int32Value angle)
        {
            return angle == null || !angle.HasValue ? null : new Int64Value((long)angle.Value).ToDirection();
        }

        /// <summary>
        /// The shape's effect list; null when it has none.
        /// </summary>
        public static EffectList EffectList(this DocumentFormat.OpenXml.Drawing.Pictures.ShapeProperties sp)
        {
            return sp.GetFirstChild<EffectList>();
        }

        /// <summary>
        /// The preset of the shape's top bevel; null when none is set.
        /// </summary>
        public static BevelPresetValues? Shape3DType(this DocumentFormat.OpenXml.Drawing.Pictures.ShapeProperties sp)
        {
            return sp.GetFirstChild<DocumentFormat.OpenXml.Drawing.Shape3DType>()?.BevelTop?.Preset?.Value;
        }

        /// <summary>
        /// The preset camera of the shape's 3D scene; null when none is set.
        /// </summary>
        public static PresetCameraValues? Scene3DType(this DocumentFormat.OpenXml.Drawing.Pictures.ShapeProperties sp)
        {
            return sp.GetFirstChild<DocumentFormat.OpenXml.Drawing.Scene3DType>()?.Camera?.Preset?.Value;
        }
    }
}
