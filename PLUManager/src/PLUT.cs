/*
 * Lists the PLU table sorted by lfcode in GridView1. OK, or a double-click on a data row, copies
 * the current row into the static SelectedPlu, which outlives the form.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using PLUManager.FormBase;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 选择单品：OK 时 SelectedPlu 为所选的单品
    /// </summary>
    public partial class PLUT : basegform
    {
        /// <summary>
        /// 最近一次选中的单品
        /// </summary>
        public static PLU SelectedPlu = new PLU();
        private DbClass db1 = new DbClass();

        public PLUT()
        {
            InitializeComponent();
        }

        private void PLUT_Load(object sender, EventArgs e)
        {
            // The column names selected here are the cell names btnok_Click reads, so renaming one
            // in the query breaks that lookup.
            GridView1.DataSource = db1.ReadRowsDataTable("select lfcode, name1, dept, price, vailddate from PLU order by lfcode");
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = GridView1.CurrentRow;
            // With no current row (an empty table), the dialog ends as Cancel and the previous
            // SelectedPlu is kept.
            if (row == null)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // A fresh object is assigned, so a reference taken from an earlier pick keeps its
            // values.
            SelectedPlu = new PLU();
            SelectedPlu.LfCode = Convert.ToString(row.Cells["lfcode"].Value);
            SelectedPlu.Name = Convert.ToString(row.Cells["name1"].Value);
            // Convert.ToInt32 rounds the parsed double to the nearest value, ties to even: 2.5
            // gives 2 and 3.7 gives 4.
            SelectedPlu.FatherID = Convert.ToInt32(Number(row.Cells["dept"].Value));
            SelectedPlu.Price = Number(row.Cells["price"].Value);
            SelectedPlu.KeepDays = Convert.ToInt32(Number(row.Cells["vailddate"].Value));
        }

        private void GridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the column header, so only data rows act as OK.
            if (e.RowIndex >= 0) btnok.PerformClick();
        }

        /// <summary>
        /// Parsing uses the invariant culture, so "12.50" gives 12.5 on any locale; null, DBNull or
        /// text that does not parse leaves d at 0.
        /// </summary>
        private static double Number(object value)
        {
            double d;
            double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return d;
        }
    }
}
