/*
 * Edits the receipt header and footer as two grid rows, which load from and save to sections
 * Receipt0 and Receipt1 of an ini file. The rows can also be queued as a write task to devices
 * picked in a communicate window. Both saving and sending go through ReceiptTable, so an alignment
 * is always stored as its item index and not its displayed text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using velveRex;
using velveRex.Class;
using velveRex.Controls;
using PLUManager.FormBase;

namespace PLUManager
{
    /// <summary>
    /// 小票: the receipt's header and footer, four lines each with their alignment and font; kept in
    /// Config\Receipt.ini and sent to scales.
    /// </summary>
    public partial class Receipt : basegform
    {
        private inifiles inifile1 = new inifiles(PublicDefine.engendertmpfile("Config", "Receipt.ini"));

        public Receipt()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("Receipt", "小票");
            // The item's index is the Align value the scale takes.
            AlignColumn.Items.AddRange(PublicDefine.translatelanguage1.TrMsg("Left", "左对齐"),
                PublicDefine.translatelanguage1.TrMsg("Center", "居中"), PublicDefine.translatelanguage1.TrMsg("Right", "右对齐"));
        }

        private void Receipt_Load(object sender, EventArgs e)
        {
            GridView1.Rows.Clear();
            // Row r maps to section "Receipt" + r, with row 0 as the header and row 1 as the
            // footer. Missing keys default to empty text, alignment 0 and font 0.
            for (int r = 0; r < 2; r++)
            {
                string s = "Receipt" + r.ToString();
                // The stored Align value is used as an index into the three combo items, so it
                // must be 0, 1 or 2.
                GridView1.Rows.Add(inifile1.IniReadValue(s, "Line0", ""), inifile1.IniReadValue(s, "Line1", ""),
                    inifile1.IniReadValue(s, "Line2", ""), inifile1.IniReadValue(s, "Line3", ""),
                    AlignColumn.Items[Convert.ToInt32(inifile1.IniReadValue(s, "Align", "0"))], inifile1.IniReadValue(s, "Fonttype", "0"));
            }
            GridView1.Rows[0].HeaderCell.Value = PublicDefine.translatelanguage1.TrMsg("Header", "票头");
            GridView1.Rows[1].HeaderCell.Value = PublicDefine.translatelanguage1.TrMsg("Footer", "票尾");
        }

        /// <summary>
        /// The grid as records of Line0-Line3, Align and Fonttype, header first.
        /// </summary>
        private DataTable ReceiptTable()
        {
            // EndEdit commits a cell that is still being typed in, so its text reaches the table.
            GridView1.EndEdit();
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn c in GridView1.Columns)
            {
                // Columns take their DataPropertyName, so Line0 to Line3, Align and Fonttype
                // become both the record fields and the ini keys.
                dt.Columns.Add(c.DataPropertyName);
            }
            foreach (DataGridViewRow row in GridView1.Rows)
            {
                DataRow dr = dt.NewRow();
                foreach (DataGridViewColumn c in GridView1.Columns)
                {
                    // Every cell is copied as text. Align is then overwritten with the item's
                    // index, so "Center" becomes "1".
                    dr[c.DataPropertyName] = Convert.ToString(row.Cells[c.Index].Value);
                }
                // A cell left empty counts as the first alignment.
                dr["Align"] = Math.Max(0, AlignColumn.Items.IndexOf(row.Cells[AlignColumn.Index].Value)).ToString();
                dt.Rows.Add(dr);
            }
            return dt;
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            DataTable dt = ReceiptTable();
            // Row r is written to section "Receipt" + r, the same section Receipt_Load reads back.
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                foreach (DataColumn c in dt.Columns)
                {
                    inifile1.IniWriteValue("Receipt" + r.ToString(), c.ColumnName, dt.Rows[r][c].ToString());
                }
            }
        }

        private void sendbutton_Click(object sender, EventArgs e)
        {
            CommunicateWindow cw = new CommunicateWindow(true);
            if (cw.ShowDialog() == DialogResult.OK)
            {
                // The package is built from the grid as it is now, so edits that were never saved
                // are sent too.
                DataPackageClass.ReceiptPackage(PublicDefine.TaskManager1.AddTask(cw.Items, TaskOption.toWrite,
                    new DeviceInterfaceOption[] { DeviceInterfaceOption.diOTReceipt }), ReceiptTable());
                base.RaiseCommunicateView();
            }
        }
    }
}
