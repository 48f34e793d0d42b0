using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace velrilia
{
	/// <summary>
	/// Per-department sales report: IZuRe's members with Depart in the place of group.
	/// </summary>
	[ComImport, Guid("12162996-E46D-454C-B27F-F7979BAC9D57"), TypeIdentifier]
	public interface IBuReClass : ITInterfaceBase
	{
		[DispId(91012)] int Count { get; }
		[DispId(91016)] void Next([In] int idx);
		[DispId(201)] int Depart { get; set; }
		[DispId(202)] int IsPcsFlag { get; set; }
		[DispId(203)] int SaleTimes { get; set; }
		[DispId(204)] double TotalPrice { get; set; }
		[DispId(205)] double WeightPcs { get; set; }
	}
}
