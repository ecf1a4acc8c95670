// Stand-in for Office core (office.dll) format objects: plain classes with settable state, no COM.
namespace Microsoft.Office.Core
{
	public class LineFormat : _IMsoDispObj
	{
		public ColorFormat ForeColor { get; set; } = new ColorFormat();
		public MsoTriState Visible { get; set; }
		public float Weight { get; set; }
		public float Transparency { get; set; }
		public MsoLineDashStyle DashStyle { get; set; }
		public MsoLineStyle Style { get; set; }
	}

	public class ShadowFormat : _IMsoDispObj
	{
		public MsoTriState Visible { get; set; }
		public MsoShadowType Type { get; set; }
		public MsoShadowStyle Style { get; set; }
		public ColorFormat ForeColor { get; set; } = new ColorFormat();
		public float Blur { get; set; }
		public float OffsetX { get; set; }
		public float OffsetY { get; set; }
		public float Size { get; set; }
		public float Transparency { get; set; }
	}

	public class ReflectionFormat : _IMsoDispObj
	{
		public MsoReflectionType Type { get; set; }
		public float Blur { get; set; }
		public float Offset { get; set; }
		public float Size { get; set; }
		public float Transparency { get; set; }
	}
}
