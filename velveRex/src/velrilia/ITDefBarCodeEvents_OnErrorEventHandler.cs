/*
 * Same parameters as IReceiptEvents_OnErrorEventHandler; its identifier string matches the
 * namespace-qualified type name used for equivalence.
 */
using System.Runtime.InteropServices;
namespace velrilia
{
	[TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITDefBarCodeEvents_OnErrorEventHandler")]
	public delegate void ITDefBarCodeEvents_OnErrorEventHandler([In][MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In][MarshalAs(UnmanagedType.BStr)] string ErrMessage);
}
