using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace velrilia
{
	// The kinds that are only sent to a scale. Like IReceipt, each takes its records through its
	// fields and Add (DispId 91014); Write then sends what was added. Field names are those of
	// the database columns the records come from.

	[ComImport, Guid("EE280FAD-7EB3-42AC-9239-9BEEBB226F88"), TypeIdentifier]
	public interface TDepartment : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] int deptid { get; set; }
		[DispId(202)] string deptname { get; set; }
	}

	[ComImport, Guid("55162CE0-5CEE-4893-A7DF-D55AD40FBA37"), TypeIdentifier]
	public interface TGroup : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] int groupid { get; set; }
		[DispId(202)] string groupName { get; set; }
	}

	[ComImport, Guid("A87DB2DA-5352-4F52-9FFF-0C14CFD4D4E2"), TypeIdentifier]
	public interface TDefBarCode : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] int Pid { get; set; }
		[DispId(202)] int BarCodeType { get; set; }
		[DispId(203)] string Name { get; set; }
		[DispId(204)] int LenVal { get; set; }
		[DispId(205)] int ShiftVal { get; set; }
		[DispId(206)] int CheckSum { get; set; }
		[DispId(207)] string Value { get; set; }
	}

	[ComImport, Guid("7A84DE35-1F40-4E7E-B7CF-F6E9F2E76CA1"), TypeIdentifier]
	public interface TDiscount : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] int lfCode { get; set; }
		[DispId(202)] int typeflag { get; set; }
		[DispId(203)] double bargainprice { get; set; }
		[DispId(204)] string bargainstartdate { get; set; }
		[DispId(205)] string bargainstarttime { get; set; }
		[DispId(206)] string bargainenddate { get; set; }
		[DispId(207)] string bargainendtime { get; set; }
		[DispId(208)] string Name { get; set; }
	}

	[ComImport, Guid("1CB4B16B-BFA5-42F2-9DCB-FBA485FC5750"), TypeIdentifier]
	public interface THotKey : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] int id { get; set; }
		[DispId(202)] string UpCaption { get; set; }
		[DispId(203)] string UpCode { get; set; }
		[DispId(204)] double UpPrice { get; set; }
		[DispId(205)] string UpFontName { get; set; }
		[DispId(206)] double UpFontSize { get; set; }
		[DispId(207)] int UpStyle { get; set; }
		[DispId(208)] int Upfcolor { get; set; }
		[DispId(209)] int Upbcolor { get; set; }
		[DispId(210)] string DownCaption { get; set; }
		[DispId(211)] string DownCode { get; set; }
		[DispId(212)] double DownPrice { get; set; }
		[DispId(213)] string DownFontName { get; set; }
		[DispId(214)] double DownFontSize { get; set; }
		[DispId(215)] int Downstyle { get; set; }
		[DispId(216)] int Downfcolor { get; set; }
		[DispId(217)] int Downbcolor { get; set; }
		[DispId(218)] int isline { get; set; }
		[DispId(219)] int uptypeindex { get; set; }
		[DispId(220)] int downtypeindex { get; set; }
	}

	/// <summary>
	/// Ingredient texts and extra texts have the same shape: the PLU (lfcode) a text belongs to.
	/// </summary>
	[ComImport, Guid("4D114D45-48F8-41FF-AFF0-4556E0283B6B"), TypeIdentifier]
	public interface TIngredient : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] int id { get; set; }
		[DispId(202)] int lfcode { get; set; }
		[DispId(203)] string text { get; set; }
	}

	[ComImport, Guid("A69FB6FF-85A4-4117-9295-71954934FDCE"), TypeIdentifier]
	public interface TOtherMsg : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] int id { get; set; }
		[DispId(202)] int lfcode { get; set; }
		[DispId(203)] string text { get; set; }
	}

	[ComImport, Guid("9EDBF1A2-EBEC-4B57-854F-3CBE17A873ED"), TypeIdentifier]
	public interface TUnitWeight : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] int WeightNo { get; set; }
		[DispId(202)] string WeightName { get; set; }
		[DispId(203)] string description { get; set; }
	}

	[ComImport, Guid("CADED29A-831C-4C79-8E3D-59FBAC460249"), TypeIdentifier]
	public interface TTaretable : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] int id { get; set; }
		[DispId(202)] string name { get; set; }
		[DispId(203)] double tareweight { get; set; }
	}

	[ComImport, Guid("7354D821-0B44-4118-9FEC-5E065F6C3A54"), TypeIdentifier]
	public interface TIAdMessage : ITInterfaceBase
	{
		[DispId(91014)] void Add();
		[DispId(201)] string Msg { get; set; }
	}

	/// <summary>
	/// UpDate sends the file FileName names (a scale program) to the scale.
	/// </summary>
	[ComImport, Guid("1FF729FC-E849-4BC4-B02A-C18026E46CDC"), TypeIdentifier]
	public interface TProgram : ITInterfaceBase
	{
		[DispId(201)] string FileName { get; set; }
	}

	/// <summary>
	/// UpDate sends the font file FileName names to the scale.
	/// </summary>
	[ComImport, Guid("56D7719C-C397-4AD1-B8E8-0BE945CE9E9B"), TypeIdentifier]
	public interface TFont : ITInterfaceBase
	{
		[DispId(201)] string FileName { get; set; }
	}

	/// <summary>
	/// Label read from a scale; nothing of it is read here yet.
	/// </summary>
	[ComImport, Guid("1A5D536F-339C-4AE8-8F83-6A76B4902D7A"), TypeIdentifier]
	public interface TXcLabel : ITInterfaceBase
	{
	}

	/// <summary>
	/// The scale itself, for the communication test (CheckStatus).
	/// </summary>
	[ComImport, Guid("1F6BD1D0-852E-47D5-83EF-B43A0B05F96B"), TypeIdentifier]
	public interface IJiQi : ITInterfaceBase
	{
	}
}
