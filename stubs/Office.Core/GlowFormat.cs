// Stand-in for Microsoft.Office.Core.GlowFormat (Office core, office.dll): a plain class with settable state, no COM.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	/// <summary>
	/// Glow effect settings of text or a shape.
	/// </summary>
	[Guid("000C03BD-0000-0000-C000-000000000046")]
	public class GlowFormat : _IMsoDispObj
	{
		/// <summary>
		/// Glow radius as a float.
		/// </summary>
		public float Radius
		{
			[DispId(1)]
			get;
			[DispId(1)]
			[param: In]
			set;
		}

		/// <summary>
		/// Read-only; the colour is changed through the returned ColorFormat.
		/// </summary>
		public ColorFormat Color
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			set;
		} = new ColorFormat();

		/// <summary>
		/// Glow transparency as a float.
		/// </summary>
		public float Transparency
		{
			[DispId(3)]
			get;
			[DispId(3)]
			[param: In]
			set;
		}
	}
}
