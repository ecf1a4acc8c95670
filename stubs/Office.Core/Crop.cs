// Stand-in for Microsoft.Office.Core.Crop (Office core, office.dll): a plain class with settable state, no COM.
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	/// <summary>
	/// Only two members of the Office crop interface are declared here; dispatch ids 5 and 7 must
	/// match the library.
	/// </summary>
	[Guid("000C03D3-0000-0000-C000-000000000046")]
	[DefaultMember("PictureOffsetX")]
	public class Crop : _IMsoDispObj
	{
		/// <summary>
		/// Left position of the cropped shape as a float.
		/// </summary>
		public float ShapeLeft
		{
			[DispId(5)]
			get;
			[DispId(5)]
			[param: In]
			set;
		}

		public float ShapeWidth
		{
			[DispId(7)]
			get;
			[DispId(7)]
			[param: In]
			set;
		}
	}
}
