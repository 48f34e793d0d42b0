/*
 * Handler signature with an in-only BSTR MacId and a bool t, sharing the TypeIdentifier scope used
 * by every handler delegate here.
 */
using System.Runtime.InteropServices;

namespace velrilia
{
	[TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITDepartmentEvents_OnCompleteEventHandler")]
	public delegate void ITDepartmentEvents_OnCompleteEventHandler([In][MarshalAs(UnmanagedType.BStr)] string MacId, [In]bool t);
}
