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
        private DataTable dt1 = new DataTable();
        private inifiles inifile1 = new inifiles(PublicDefine.engendertmpfile("Config", "Receipt.ini"));

        public Receipt()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("Receipt", "小票");
            DataTable aligns = new DataTable();
            aligns.Columns.Add("id", typeof(int));
            aligns.Columns.Add("name", typeof(string));
            aligns.Rows.Add(0, PublicDefine.translatelanguage1.TrMsg("Left", "左对齐"));
            aligns.Rows.Add(1, PublicDefine.translatelanguage1.TrMsg("Center", "居中"));
            aligns.Rows.Add(2, PublicDefine.translatelanguage1.TrMsg("Right", "右对齐"));
            AlignColumn.DataSource = aligns;
            AlignColumn.ValueMember = "id";
            AlignColumn.DisplayMember = "name";
            foreach (DataGridViewColumn c in GridView1.Columns)
            {
                dt1.Columns.Add(c.DataPropertyName, c.ValueType);
            }
        }

        private void Receipt_Load(object sender, EventArgs e)
        {
            dt1.Rows.Clear();
            for (int r = 0; r < 2; r++)
            {
                DataRow dr = dt1.NewRow();
                foreach (DataColumn c in dt1.Columns)
                {
                    string v = inifile1.IniReadValue("Receipt" + r.ToString(), c.ColumnName, c.DataType == typeof(int) ? "0" : "");
                    dr[c] = c.DataType == typeof(int) ? (object)Convert.ToInt32(v) : v;
                }
                dt1.Rows.Add(dr);
            }
            GridView1.DataSource = dt1;
            GridView1.Rows[0].HeaderCell.Value = PublicDefine.translatelanguage1.TrMsg("Header", "票头");
            GridView1.Rows[1].HeaderCell.Value = PublicDefine.translatelanguage1.TrMsg("Footer", "票尾");
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            GridView1.EndEdit();
            for (int r = 0; r < dt1.Rows.Count; r++)
            {
                foreach (DataColumn c in dt1.Columns)
                {
                    inifile1.IniWriteValue("Receipt" + r.ToString(), c.ColumnName, dt1.Rows[r][c].ToString());
                }
            }
        }

        private void sendbutton_Click(object sender, EventArgs e)
        {
            GridView1.EndEdit();
            CommunicateWindow cw = new CommunicateWindow(true);
            if (cw.ShowDialog() == DialogResult.OK)
            {
                DataPackageClass.ReceiptPackage(PublicDefine.TaskManager1.AddTask(cw.Items, TaskOption.toWrite,
                    new DeviceInterfaceOption[] { DeviceInterfaceOption.diOTReceipt }), dt1);
                base.PrintCommunicateView();
            }
        }
    }
}
