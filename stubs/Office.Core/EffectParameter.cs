// Stand-in for Microsoft.Office.Core.EffectParameter (Office core, office.dll): a plain class with settable state, no COM.
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	/// <summary>
	/// One named effect setting, read through dispatch id 0 for the name and 1 for the value.
	/// </summary>
	[Guid("000C03CF-0000-0000-C000-000000000046")]
	[DefaultMember("Name")]
	public class EffectParameter : _IMsoDispObj
	{
		public string Name
		{
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			set;
		}

		/// <summary>
		/// Marshalled as a VARIANT, so the value arrives boxed and must be cast by the caller.
		/// </summary>
		public object Value
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
	}
}
