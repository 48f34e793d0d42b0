/*
 * Declares a COM interface that .NET code calls through the runtime. It holds a read-only Count, a
 * Next method that takes an int index, and twenty-four read/write double properties, Hour0 to
 * Hour23. Because the interface is ComImport and its accessors and methods are marked
 * InternalCall, the runtime forwards every call to the COM object behind the reference. Members
 * map to vtable slots in the order declared, so inserting, removing or reordering them changes
 * which slot a call reaches. Each member also carries a DispId for late-bound calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace velrilia
{
	/// <summary>
	/// With no arguments, TypeIdentifier makes this interface type-equivalent to any interface
	/// carrying the same Guid, so the Guid must stay unchanged for objects from other assemblies to
	/// cast to this type.
	/// </summary>
	[TypeIdentifier]
	[Guid("AC619322-8E3A-47D8-9EC0-E15F05B13AF3")]
	[ComImport]
	public interface IHourRe : ITInterfaceBase
	{
		/// <summary>
		/// Count declares only a getter, so it is read-only from .NET, unlike the HourN properties,
		/// which can also be set; its DispId 91012 is shared with ILinRe and IMonthRe.
		/// </summary>
		[DispId(91012)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(91012)]
			get;
		}

		/// <summary>
		/// The index is marked In, so it is marshalled to the COM object only and nothing is copied
		/// back through it; DispId 91016 is shared with ILinRe and IMonthRe.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91016)]
		void Next([In] int idx);

		/// <summary>
		/// Each HourN property carries DispId 301 + N on the property and on both of its accessors,
		/// and the three numbers must stay equal; for example, Hour0 uses 301 and Hour23 uses 324,
		/// giving 24 consecutive IDs.
		/// </summary>
		[DispId(301)]
		double Hour0
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(301)]
			get;
			// The setter's value is marked In, so the double goes to the COM side only and nothing
			// flows back through the argument.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(301)]
			[param: In]
			set;
		}

		[DispId(302)]
		double Hour1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(302)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(302)]
			[param: In]
			set;
		}

		[DispId(303)]
		double Hour2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(303)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(303)]
			[param: In]
			set;
		}

		[DispId(304)]
		double Hour3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(304)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(304)]
			[param: In]
			set;
		}

		[DispId(305)]
		double Hour4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(305)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(305)]
			[param: In]
			set;
		}

		[DispId(306)]
		double Hour5
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(306)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(306)]
			[param: In]
			set;
		}

		[DispId(307)]
		double Hour6
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(307)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(307)]
			[param: In]
			set;
		}

		[DispId(308)]
		double Hour7
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(308)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(308)]
			[param: In]
			set;
		}

		[DispId(309)]
		double Hour8
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(309)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(309)]
			[param: In]
			set;
		}

		[DispId(310)]
		double Hour9
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(310)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(310)]
			[param: In]
			set;
		}

		/// <summary>
		/// Hour10 follows the same rule: 301 + 10 gives 311, the number a late-bound caller passes
		/// to reach this property.
		/// </summary>
		[DispId(311)]
		double Hour10
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(311)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(311)]
			[param: In]
			set;
		}

		[DispId(312)]
		double Hour11
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(312)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(312)]
			[param: In]
			set;
		}

		[DispId(313)]
		double Hour12
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(313)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(313)]
			[param: In]
			set;
		}

		[DispId(314)]
		double Hour13
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(314)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(314)]
			[param: In]
			set;
		}

		[DispId(315)]
		double Hour14
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(315)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(315)]
			[param: In]
			set;
		}

		[DispId(316)]
		double Hour15
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(316)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(316)]
			[param: In]
			set;
		}

		[DispId(317)]
		double Hour16
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(317)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(317)]
			[param: In]
			set;
		}

		[DispId(318)]
		double Hour17
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(318)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(318)]
			[param: In]
			set;
		}

		[DispId(319)]
		double Hour18
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(319)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(319)]
			[param: In]
			set;
		}

		[DispId(320)]
		double Hour19
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(320)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(320)]
			[param: In]
			set;
		}

		[DispId(321)]
		double Hour20
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(321)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(321)]
			[param: In]
			set;
		}

		[DispId(322)]
		double Hour21
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(322)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(322)]
			[param: In]
			set;
		}

		[DispId(323)]
		double Hour22
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(323)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(323)]
			[param: In]
			set;
		}

		/// <summary>
		/// Hour23 ends the run at DispId 324; a member added after it leaves every earlier slot and
		/// ID intact, while one inserted between HourN members would shift the vtable slots after
		/// it.
		/// </summary>
		[DispId(324)]
		double Hour23
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(324)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(324)]
			[param: In]
			set;
		}
	}
}
