/*
 * Same parameters as IReceiptEvents_OnCompleteEventHandler, an in-only BSTR MacId and a bool t,
 * but a distinct type with its own identifier string.
 */
using System.Runtime.InteropServices;

namespace velrilia
{
	[TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITDefBarCodeEvents_OnCompleteEventHandler")]
	public delegate void ITDefBarCodeEvents_OnCompleteEventHandler([In][MarshalAs(UnmanagedType.BStr)] string MacId, [In]bool t);
}
