// Stand-in for Microsoft.Office.Core.FillFormat (Office core, office.dll): a plain class with settable state, no COM.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	[Guid("000C0314-0000-0000-C000-000000000046")]
	public class FillFormat : _IMsoDispObj
	{
		public MsoGradientColorType GradientColorType { get; set; }
		public MsoPatternType Pattern { get; set; }
		public PictureEffects PictureEffects { get; set; } = new PictureEffects();
		public MsoPresetGradientType PresetGradientType { get; set; }
		public MsoPresetTexture PresetTexture { get; set; }
		public MsoTextureAlignment TextureAlignment { get; set; }
		public MsoTextureType TextureType { get; set; }
		public ColorFormat BackColor
		{
			[DispId(100)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(100)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		} = new ColorFormat();

		public ColorFormat ForeColor
		{
			[DispId(101)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(101)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		} = new ColorFormat();

		/// <summary>
		/// Read-only in Office, which changes it through methods such as TwoColorGradient; this
		/// stub gives it a plain setter.
		/// </summary>
		public MsoGradientStyle GradientStyle
		{
			[DispId(104)]
			get;
			set;
		}

		public float Transparency
		{
			[DispId(111)]
			get;
			[DispId(111)]
			[param: In]
			set;
		}

		/// <summary>
		/// Also read-only in Office. Here it is settable and starts at the enum's zero value.
		/// </summary>
		public MsoFillType Type
		{
			[DispId(112)]
			get;
			set;
		}

		public float GradientAngle
		{
			[DispId(123)]
			get;
			[DispId(123)]
			[param: In]
			set;
		}
	
		public float GradientDegree { get; set; }

		public int GradientVariant { get; set; }
		public MsoTriState Visible { get; set; }
	}
}
