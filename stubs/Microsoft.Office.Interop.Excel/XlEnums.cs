// Stand-in for Excel's interop assembly: the option enums the export code passes. The
// stand-in keeps every workbook as tab-separated text, so the options pick no other format.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet }

    public enum XlFileFormat { xlWorkbookNormal }

    public enum XlSaveAsAccessMode { xlExclusive }
}
