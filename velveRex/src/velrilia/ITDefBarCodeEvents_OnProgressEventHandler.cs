/*
 * Same parameter order as IReceiptEvents_OnProgressEventHandler: Max and Value first, then MacId,
 * all in-only.
 */
using System.Runtime.InteropServices;

namespace velrilia
{
	[TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITDefBarCodeEvents_OnProgressEventHandler")]
	public delegate void ITDefBarCodeEvents_OnProgressEventHandler([In]int Max, [In]int Value, [In][MarshalAs(UnmanagedType.BStr)] string MacId);
}
