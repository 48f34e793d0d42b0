/*
 * Checks PublicDefine's two exports of a DataGridView to a tab-separated file named .xls. SaveXls
 * writes the data rows only; ExportExcel first writes a line of column names and then shows a
 * window, which is closed. The grid is bound to a two-row table. A DBNull price becomes an empty
 * last field, and the grid's empty new row is not written.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using velveRex.Class;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    [Collection("db")]
    public class ExcelExportTests
    {
        // Two PLU rows bound as the PLU editor binds its table; the grid adds its empty new row.
        static DataGridView PluGrid()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("lfcode", typeof(int));
            dt.Columns.Add("name1", typeof(string));
            dt.Columns.Add("price", typeof(decimal));
            dt.Rows.Add(1, "Apple", 2.5m);
            dt.Rows.Add(2, "Pear", DBNull.Value);
            DataGridView grid = new DataGridView();
            // A grid that is never shown needs a BindingContext before it builds rows from its
            // DataSource.
            grid.BindingContext = new BindingContext();
            grid.DataSource = dt;
            return grid;
        }

        [Fact]
        public void SaveXlsWritesTheGridRows()
        {
            string file = Path.Combine(NewFolder(), "plu.xls");
            Assert.True(PublicDefine.SaveXls(file, PluGrid()));
            Assert.Equal(new[] { "1\tApple\t2.5", "2\tPear\t" }, File.ReadAllLines(file));
        }

        [Fact]
        public void ExportExcelWritesHeadersAndRows()
        {
            string file = Path.Combine(NewFolder(), "c:plu.xls");   // a path without a colon counts as cancelled
            // After writing, ExportExcel shows a modal window, which the callback closes.
            WithModals(() => PublicDefine.ExportExcel(file, PluGrid()), saved => saved.Close());
            Assert.Equal(new[] { "lfcode\tname1\tprice", "1\tApple\t2.5", "2\tPear\t" }, File.ReadAllLines(file));
        }
    }
}
