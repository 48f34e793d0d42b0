/*
 * Declares a COM interface with the shared Count getter and Next method plus nine read/write
 * properties at DispIds 201 to 209. Buyernum, CancelTime, ItemTime and Times are ints, and PluDis,
 * Ptime, SaleTotal, TotalDis and WeightTotal are doubles. The runtime forwards each call to the
 * COM object, and the declaration order sets the vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace velrilia
{
	/// <summary>
	/// The Guid, not the interface name, identifies this type for equivalence and for casting a COM
	/// object to it; IHourRe, ILinRe, IMonthRe and IReceipt each carry a different Guid.
	/// </summary>
	[TypeIdentifier]
	[Guid("E715C7E2-939B-49AE-88D8-0BBF05431688")]
	[ComImport]
	public interface IMonthRe : ITInterfaceBase
	{
		[DispId(91012)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(91012)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91016)]
		void Next([In] int idx);

		[DispId(201)]
		int Buyernum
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
		int CancelTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			[param: In]
			set;
		}

		[DispId(203)]
		int ItemTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(203)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(203)]
			[param: In]
			set;
		}

		[DispId(204)]
		double PluDis
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			[param: In]
			set;
		}

		/// <summary>
		/// Ptime is declared double while CancelTime, ItemTime and Times are int, so code that
		/// copies these values must follow the declared types rather than the names.
		/// </summary>
		[DispId(205)]
		double Ptime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(205)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(205)]
			[param: In]
			set;
		}

		[DispId(206)]
		double SaleTotal
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			[param: In]
			set;
		}

		[DispId(207)]
		int Times
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(207)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(207)]
			[param: In]
			set;
		}

		[DispId(208)]
		double TotalDis
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(208)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(208)]
			[param: In]
			set;
		}

		[DispId(209)]
		double WeightTotal
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(209)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(209)]
			[param: In]
			set;
		}
	}
}
