/*
 * Lists the scales of PublicDefine.Machines as checkable rows. On OK it copies the ticked ones, in
 * list order, into Items and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using velveRex.Class;
using PLUManager.FormBase;

namespace velveRex.Controls
{
    /// <summary>
    /// 选择电子秤：从设备管理(MachineManger)的秤中选出要通讯的秤，确定后由 Items 给出
    /// </summary>
    public partial class CommunicateWindow : basegform
    {
        private bool checkall = true;
        private MachineItems items = new MachineItems();

        /// <summary>
        /// 选中的电子秤
        /// </summary>
        public MachineItems Items
        {
            get { return items; }
        }

        /// <param name="checkall">all scales start ticked</param>
        public CommunicateWindow(bool checkall)
        {
            InitializeComponent();
            this.checkall = checkall;
        }

        private void CommunicateWindow_Load(object sender, EventArgs e)
        {
            // Reloaded before listing, so the rows match the scales as they are now.
            PublicDefine.Machines.loadDevice();
            machinelist.Items.Clear();
            foreach (MachineItem m in PublicDefine.Machines)
            {
                // COM scales show their port name; all other scales show their network address.
                string address = m.Mode == deviceoption.doCOM ? m.PortName : m.Address;
                machinelist.Items.Add(m.ScaleNum + " " + m.Name + " (" + address + ")", checkall);
            }
            allcheck.Checked = checkall;
        }

        /// <summary>
        /// Click runs after Checked has toggled, so the new state is applied to every row.
        /// </summary>
        private void allcheck_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < machinelist.Items.Count; i++)
                machinelist.SetItemChecked(i, allcheck.Checked);
        }

        private void okbutton_Click(object sender, EventArgs e)
        {
            // Cleared first, so pressing OK again does not add the same scales twice.
            items.Clear();
            for (int i = 0; i < machinelist.Items.Count; i++)
            {
                // Row i maps to PublicDefine.Machines[i] because Load added the rows in that same
                // order.
                if (machinelist.GetItemChecked(i))
                    items.AddDevice(PublicDefine.Machines[i]);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
