using System;
using System.Windows.Forms;
using PLUManager.FormBase;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 编辑自定义条码的一段: the row's cells name1, len1, shift1, checksum1, Value1 and the hidden
    /// idValue (the segment's BarCodeType, the barcodeitem's ID).
    /// </summary>
    public partial class DefbarCodeedit : basegform
    {
        private barcodeitems items = new barcodeitems();

        public DefbarCodeedit()
        {
            InitializeComponent();
            foreach (barcodeitem item in items)
            {
                typecombo1.Items.Add(item.Caption);
            }
        }

        /// <summary>
        /// Shows the row's segment; on OK writes the chosen type and its values back into the row.
        /// Shift, checksum and value are kept only where the type allows them.
        /// </summary>
        public bool Execute(DataGridViewRow row)
        {
            if (row == null)
                return false;
            int type;
            int.TryParse(Convert.ToString(row.Cells["idValue"].Value), out type);
            typecombo1.SelectedIndex = items.FindIndex(i => i.ID == type);
            lentext1.Value = Math.Min(ToNumber(row.Cells["len1"].Value), lentext1.Maximum);
            shifttext1.Value = Math.Min(ToNumber(row.Cells["shift1"].Value), shifttext1.Maximum);
            checksum1.Checked = ToNumber(row.Cells["checksum1"].Value) > 0;
            valuetext1.Text = Convert.ToString(row.Cells["Value1"].Value);

            if (ShowDialog() != DialogResult.OK || typecombo1.SelectedIndex < 0)
                return false;

            barcodeitem item = items[typecombo1.SelectedIndex];
            row.Cells["name1"].Value = item.Caption;
            row.Cells["len1"].Value = lentext1.Value.ToString();
            row.Cells["shift1"].Value = item.IsShift ? shifttext1.Value.ToString() : "0";
            row.Cells["checksum1"].Value = item.IsChecksum && checksum1.Checked ? "1" : "0";
            row.Cells["Value1"].Value = item.IsValue ? valuetext1.Text : "";
            row.Cells["idValue"].Value = item.ID.ToString();
            return true;
        }

        private static decimal ToNumber(object value)
        {
            decimal d;
            return decimal.TryParse(Convert.ToString(value), out d) && d > 0 ? d : 0;
        }

        private void typecombo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (typecombo1.SelectedIndex < 0)
                return;
            // 长度不超过该类型的最大长度
            barcodeitem item = items[typecombo1.SelectedIndex];
            lentext1.Maximum = item.Maxlen;
            if (lentext1.Value == 0)
                lentext1.Value = item.Maxlen;
            shifttext1.Enabled = item.IsShift;
            checksum1.Enabled = item.IsChecksum;
            valuetext1.Enabled = item.IsValue;
            valuetext1.MaxLength = item.Maxlen;
        }

        private void valuetext1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 定值只能是数字
            e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == 8);
        }
    }
}
