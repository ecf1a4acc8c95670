// Stand-in for Microsoft.Office.Core.Font2 (Office core, office.dll): a plain class with settable state, no COM.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	[Guid("000C039A-0000-0000-C000-000000000046")]
	public class Font2 : _IMsoDispObj
	{
		public string NameAscii { get; set; }
		public string NameFarEast { get; set; }
		public float Spacing { get; set; }
		public MsoTriState Bold
		{
			[DispId(2)]
			get;
			[DispId(2)]
			[param: In]
			set;
		}

		public float Size
		{
			[DispId(9)]
			get;
			[DispId(9)]
			[param: In]
			set;
		}

		/// <summary>
		/// Office exposes Fill, Glow, Reflection, Line and Shadow as read-only. This stub adds
		/// setters and gives each Font2 its own new object for each.
		/// </summary>
		public FillFormat Fill
		{
			[DispId(15)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			set;
		} = new FillFormat();

		public GlowFormat Glow
		{
			[DispId(16)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			set;
		} = new GlowFormat();

		public ReflectionFormat Reflection
		{
			[DispId(17)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			set;
		} = new ReflectionFormat();

		public LineFormat Line
		{
			[DispId(18)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			set;
		} = new LineFormat();

		public ShadowFormat Shadow
		{
			[DispId(19)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			set;
		} = new ShadowFormat();

		public string Name
		{
			[DispId(30)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(30)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
