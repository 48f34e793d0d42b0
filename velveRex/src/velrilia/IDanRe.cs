using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace velrilia
{
	/// <summary>
	/// Per-PLU sales report: IZuRe's members with PluNum in the place of group.
	/// </summary>
	[ComImport, Guid("CCF7ECF8-E6F9-4642-97B2-62D101841AB8"), TypeIdentifier]
	public interface IDanRe : ITInterfaceBase
	{
		[DispId(91012)] int Count { get; }
		[DispId(91016)] void Next([In] int idx);
		[DispId(201)] int PluNum { get; set; }
		[DispId(202)] int IsPcsFlag { get; set; }
		[DispId(203)] int SaleTimes { get; set; }
		[DispId(204)] double TotalPrice { get; set; }
		[DispId(205)] double WeightPcs { get; set; }
	}
}
