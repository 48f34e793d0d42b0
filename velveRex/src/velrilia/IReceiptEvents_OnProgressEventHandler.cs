/*
 * Handler signature taking in-only ints Max and Value, then a BSTR MacId last, whereas the
 * complete and error handlers put MacId first.
 */
using System.Runtime.InteropServices;
namespace velrilia
{
	[TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.IReceiptEvents_OnProgressEventHandler")]
	public delegate void IReceiptEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In][MarshalAs(UnmanagedType.BStr)] string MacId);
}
