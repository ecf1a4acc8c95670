// Stand-in for Microsoft.Office.Core.ColorFormat (Office core, office.dll): a plain class with settable state, no COM.
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	/// <summary>
	/// Local COM type identified by this GUID; the interface GUID and dispatch ids must match the
	/// Office type library.
	/// </summary>
	[Guid("000C0312-0000-0000-C000-000000000046")]
	[DefaultMember("RGB")]
	public class ColorFormat : _IMsoDispObj
	{
		/// <summary>
		/// Colour held in a single integer; dispatch id 0 makes it the default property.
		/// </summary>
		public int RGB
		{
			[DispId(0)]
			get;
			[DispId(0)]
			[param: In]
			set;
		}
	
		public MsoThemeColorIndex ObjectThemeColor { get; set; }

		public float TintAndShade { get; set; }
	}
}
