/*
 * Declares the PLU record that the scale library exposes through COM, as an embedded,
 * type-equivalent interface. Calls are matched to the library by DispId, so each number must stay
 * the same as the library's own. Record fields are numbered from 201 in one block, while Count,
 * Add, Next and Ping use the library's shared numbers above 91000.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace velrilia
{
	/// <summary>
	/// A scale's PLU table. Setting the fields and calling Add queues one record for Write; after
	/// Read, Next(idx) moves the fields to record idx. Flags and indexes are ints, not bools: they
	/// are written unquoted into SQL.
	/// </summary>
	[ComImport, Guid("7E303EF6-A210-49E1-B417-1083F696CE13"), TypeIdentifier]
	public interface TPLU : ITInterfaceBase
	{
		/// <summary>
		/// Count is the number of records the fields can be moved to with Next.
		/// </summary>
		[DispId(91012)] int Count { get; }
		[DispId(91014)] void Add();
		[DispId(91016)] void Next([In] int idx);
		/// <summary>
		/// Ping answers with a bool; this is the only member here that is neither a record field
		/// nor a list operation.
		/// </summary>
		[DispId(920027)] bool Ping();

		/// <summary>
		/// lfCode is the numeric key, while code and barcode are kept as strings.
		/// </summary>
		[DispId(201)] int lfCode { get; set; }
		[DispId(202)] string code { get; set; }
		[DispId(203)] string barcode { get; set; }
		[DispId(204)] int dept { get; set; }
		[DispId(205)] string name1 { get; set; }
		[DispId(206)] string name2 { get; set; }
		[DispId(207)] double price { get; set; }
		[DispId(208)] int pricetype { get; set; }
		[DispId(209)] int barcode1 { get; set; }
		[DispId(210)] int barcode2 { get; set; }
		[DispId(211)] int packagedate { get; set; }
		[DispId(212)] string vailddate { get; set; }
		[DispId(213)] int saledate { get; set; }
		[DispId(214)] string packagetime { get; set; }
		[DispId(215)] string saletime { get; set; }
		[DispId(216)] int label1 { get; set; }
		[DispId(217)] int label2 { get; set; }
		[DispId(218)] int unitweight { get; set; }
		[DispId(219)] int Overprice { get; set; }
		[DispId(220)] int Ingredients { get; set; }
		[DispId(221)] int OtherMsg { get; set; }
		[DispId(222)] int Discount { get; set; }
		[DispId(223)] double tareweight { get; set; }
		[DispId(224)] int icetbl { get; set; }
		[DispId(225)] double limtMaxPrice { get; set; }
		[DispId(226)] int PrintVaildDate { get; set; }
		[DispId(227)] int PrintPackageDate { get; set; }
		[DispId(228)] int PrintPackageTime { get; set; }
		[DispId(229)] int PrintSaleDate { get; set; }
		[DispId(230)] int PrintSaleTime { get; set; }
		[DispId(231)] int OverDiscountCheck { get; set; }
		[DispId(232)] double FixWeight { get; set; }
		[DispId(233)] int tareidx { get; set; }
		[DispId(234)] int tarechk { get; set; }
		[DispId(235)] double FixPrice { get; set; }
		/// <summary>
		/// group is a contextual keyword only inside query expressions, so it can name a property
		/// here.
		/// </summary>
		[DispId(236)] int group { get; set; }
	}
}
