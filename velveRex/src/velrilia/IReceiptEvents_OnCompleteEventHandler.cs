/*
 * Handler signature taking an in-only BSTR MacId and a bool t, type-equivalent across assemblies
 * by its TypeIdentifier scope and name.
 */
using System.Runtime.InteropServices;
namespace velrilia
{
	[TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.IReceiptEvents_OnCompleteEventHandler")]
	public delegate void IReceiptEvents_OnCompleteEventHandler([In][MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);
}
