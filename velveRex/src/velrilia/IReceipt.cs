/*
 * Declares a COM interface holding two int properties, Align and Fonttype, and four string
 * properties, Line0 to Line3, at DispIds 201 to 206, plus a parameterless Add method under DispId
 * 91014. Unlike IHourRe, ILinRe and IMonthRe, it has no Count or Next. The runtime forwards each
 * call to the COM object in declared slot order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace velrilia
{
	[TypeIdentifier]
	[Guid("ECADBFCF-CDBA-4A0C-BBFF-5B0DBE861172")]
	[ComImport]
	public interface IReceipt : ITInterfaceBase
	{
		/// <summary>
		/// Add is the only method on this interface, and no other interface here uses DispId 91014.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91014)]
		void Add();

		[DispId(201)]
		int Align
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(201)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(201)]
			[param: In]
			set;
		}

		[DispId(202)]
		int Fonttype
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			[param: In]
			set;
		}

		/// <summary>
		/// Each LineN string is marshalled as a BSTR in both directions, as the getter's return
		/// value and as the setter's in-only argument, so a .NET string crosses the boundary as a
		/// length-prefixed COM string.
		/// </summary>
		[DispId(203)]
		string Line0
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(203)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(203)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(204)]
		string Line1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(205)]
		string Line2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(205)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(205)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(206)]
		string Line3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
