/*
 * Handler signature taking in-only BSTR strings MacId and ErrMessage with an int ErrId between
 * them; a handler must match this parameter order exactly.
 */
using System.Runtime.InteropServices;
namespace velrilia
{
	[TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.IReceiptEvents_OnErrorEventHandler")]
	public delegate void IReceiptEvents_OnErrorEventHandler([In][MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In][MarshalAs(UnmanagedType.BStr)] string ErrMessage);
}
