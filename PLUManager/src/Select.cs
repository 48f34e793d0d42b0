/*
 * A dialog that runs a SQL query into a grid, moves one column to the front, and returns the
 * key-column value of the row the user confirms. execute stores keyfield and current in fields,
 * then Select_Shown uses them to move the current cell to the row whose key equals current.
 * Double-clicking a data row presses btnok, the same as clicking it.
 */
using System;
using System.Windows.Forms;
using PLUManager.FormBase;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 从查询结果中选择一行，返回它的主键值
    /// </summary>
    public partial class Select : basegform
    {
        private DbClass db1 = new DbClass();
        private string keyfield = "";
        private string current = "";

        public Select()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示 sql 的结果（showfield 列在最前），选中主键为 current 的行
        /// </summary>
        /// <param name="keyfield">返回值所在的列</param>
        /// <param name="showfield">最前面显示的列</param>
        /// <param name="sql">查询语句</param>
        /// <param name="current">当前值</param>
        /// <param name="caption">窗口标题，空时不变</param>
        /// <returns>OK 时为所选行的主键，否则为 current</returns>
        public string execute(string keyfield, string showfield, string sql, string current, string caption)
        {
            this.keyfield = keyfield;
            this.current = current;
            if (!string.IsNullOrEmpty(caption)) Text = caption;
            GridView1.DataSource = db1.ReadRowsDataTable(sql);
            // If showfield is not a column of the result, the column order is left unchanged.
            if (GridView1.Columns.Contains(showfield)) GridView1.Columns[showfield].DisplayIndex = 0;
            // On cancel, or when the grid has no current row (for example an empty result), the
            // caller's current value is returned unchanged.
            if (ShowDialog() == DialogResult.OK && GridView1.CurrentRow != null)
                return Convert.ToString(GridView1.CurrentRow.Cells[keyfield].Value);
            return current;
        }

        private void Select_Shown(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in GridView1.Rows)
            {
                // Keys are compared as strings, so a numeric key 5 matches current "5".
                if (Convert.ToString(row.Cells[keyfield].Value) == current)
                {
                    GridView1.CurrentCell = row.Cells[keyfield];
                    // Only the first matching row is selected when keys repeat.
                    break;
                }
            }
        }

        private void GridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header, so double-clicking a header does nothing.
            if (e.RowIndex >= 0) btnok.PerformClick();
        }
    }
}
