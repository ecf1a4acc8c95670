// Stand-in for Microsoft.Office.Core.EffectParameters (Office core, office.dll): a plain class with settable state, no COM.
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	/// <summary>
	/// Collection of EffectParameter objects that can be enumerated with foreach.
	/// </summary>
	[Guid("000C03D0-0000-0000-C000-000000000046")]
	[DefaultMember("Item")]
	public class EffectParameters : _IMsoDispObj, IEnumerable
	{
		/// <summary>
		/// Dispatch id -4 is the COM enumerator slot; the custom marshaler turns the returned
		/// enumerator into a .NET IEnumerator.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

		/// <summary>Stand-in state: the parameters held, in order.</summary>
		public System.Collections.Generic.List<EffectParameter> Items { get; } = new System.Collections.Generic.List<EffectParameter>();
	}
}
