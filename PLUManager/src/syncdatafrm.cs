/*
 * A dialog in which each of nine check boxes stands for one report DeviceInterfaceOption. When OK
 * is clicked, btnOK_Click rebuilds the public DeviceOp list from the ticked boxes, keeping the box
 * order, and then closes the dialog with OK. Cancel leaves DeviceOp as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 报表选择: tick the report kinds to upload or delete; DeviceOp holds their interface options.
    /// </summary>
    public partial class syncdatafrm : Form
    {
        public List<DeviceInterfaceOption> DeviceOp = new List<DeviceInterfaceOption>();

        public syncdatafrm()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("Reports", "报表选择");
        }

        private void syncdatafrm_Load(object sender, EventArgs e)
        {
            PublicDefine.translatelanguage1.Execute("MANAGER", this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Clearing the list first stops repeated OKs on the same instance from adding
            // duplicates.
            DeviceOp.Clear();
            CheckBox[] boxes = { chkDan, chkBu, chkZu, chkTotal, chkMonth, chkDay, chkWeek, chkHour, chkLin };
            // This array pairs with boxes by index, so both arrays must keep the same length and
            // order.
            DeviceInterfaceOption[] ops = { DeviceInterfaceOption.diOTDanRe, DeviceInterfaceOption.diOTBuRe, DeviceInterfaceOption.diOTZuRe,
                DeviceInterfaceOption.dioTTotalRe, DeviceInterfaceOption.dioTMonthRe, DeviceInterfaceOption.dioTDayRe,
                DeviceInterfaceOption.dioTWeekRe, DeviceInterfaceOption.dioTHourRe, DeviceInterfaceOption.diOTLinRe };
            for (int i = 0; i < boxes.Length; i++)
            {
                if (boxes[i].Checked)
                {
                    DeviceOp.Add(ops[i]);
                }
            }
            // btnOK has no DialogResult of its own, so the modal dialog closes only here, after
            // DeviceOp is filled. With nothing ticked, the result is still OK and the list is
            // empty.
            this.DialogResult = DialogResult.OK;
        }
    }
}
