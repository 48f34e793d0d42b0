using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace velrilia
{
	/// <summary>
	/// Daily sales report, with the same members and DispIds as the month and total reports.
	/// </summary>
	[ComImport, Guid("CF3DF022-5654-4DAB-8FE7-1BDCCFA1E718"), TypeIdentifier]
	public interface IDayRe : ITInterfaceBase
	{
		[DispId(91012)] int Count { get; }
		[DispId(91016)] void Next([In] int idx);
		[DispId(301)] int Buyernum { get; set; }
		[DispId(302)] int CancelTime { get; set; }
		[DispId(303)] int ItemTime { get; set; }
		[DispId(304)] double PluDis { get; set; }
		[DispId(305)] double Ptime { get; set; }
		[DispId(306)] double SaleTotal { get; set; }
		[DispId(307)] int Times { get; set; }
		[DispId(308)] double TotalDis { get; set; }
		[DispId(309)] double WeightTotal { get; set; }
	}
}
