using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PLUManager.FormBase;
using velveRex.Class;
using velveRex.Controls;

namespace PLUManager
{
    /// <summary>
    /// 选择PLU: lists table PLU; after OK, SelectedDatas holds the chosen rows in list order.
    /// </summary>
    public partial class PLUSelect : basegform
    {
        private DbClass db1 = new DbClass();
        private List<ButtonLayoutData> selectedDatas = new List<ButtonLayoutData>();

        public PLUSelect()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("PLUSelect", "选择PLU");
        }

        public List<ButtonLayoutData> SelectedDatas
        {
            get { return selectedDatas; }
        }

        private void Display()
        {
            // Display runs on every show, so old rows must go first or the list would repeat.
            GridView1.Rows.Clear();
            DataTable dt = db1.ReadRowsDataTable("select lfcode,name1,price from PLU order by lfcode");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                GridView1.Rows.Add(dr["lfcode"].ToString(), dr["name1"].ToString(), dr["price"].ToString());
            }
        }

        private void PLUSelect_VisibleChanged(object sender, EventArgs e)
        {
            // The form is reused, so the list is read again each time it is shown.
            if (Visible)
                Display();
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            // Cleared first so a second OK on this reused form does not add to the earlier choice;
            // the list returned by SelectedDatas is the same object and changes with it.
            selectedDatas.Clear();
            foreach (DataGridViewRow row in GridView1.Rows)
            {
                if (!row.Selected)
                    continue;
                double price;
                // A price that does not parse, in the current culture, becomes 0 instead of
                // raising an error.
                double.TryParse(Convert.ToString(row.Cells[2].Value), out price);
                selectedDatas.Add(new ButtonLayoutData(Convert.ToString(row.Cells[0].Value),
                    Convert.ToString(row.Cells[1].Value), price));
            }
        }
    }
}
