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
	[ComImport]
	[TypeIdentifier]
	public interface EffectParameters : _IMsoDispObj, IEnumerable
	{
		/// <summary>
		/// Dispatch id -4 is the COM enumerator slot; the custom marshaler turns the returned
		/// enumerator into a .NET IEnumerator.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
