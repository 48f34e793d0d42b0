/*
 * Declares a COM interface with the same Count getter and Next method, under DispIds 91012 and
 * 91016, as IHourRe and IMonthRe. It adds six read/write properties at DispIds 201 to 206: PCS,
 * PTotalPrice, Weight and WTotalPrice are doubles, and PSaleTimes and WSaleTimes are ints. The
 * runtime forwards each call to the COM object, and the declaration order sets the vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace velrilia
{
	[TypeIdentifier]
	[Guid("E4BE2B76-D792-474B-9F37-B5334CD840DE")]
	[ComImport]
	public interface ILinRe : ITInterfaceBase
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

		/// <summary>
		/// DispId 201 names PCS here, while the same number names Buyernum in IMonthRe and Align in
		/// IReceipt, because DispIds are scoped to each interface.
		/// </summary>
		[DispId(201)]
		double PCS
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
		int PSaleTimes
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
		double PTotalPrice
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
		double Weight
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			[param: In]
			set;
		}

		[DispId(205)]
		int WSaleTimes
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
		double WTotalPrice
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			[param: In]
			set;
		}
	}
}
