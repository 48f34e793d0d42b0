using System;
using System.Windows.Forms;
using velveRex.Class;
using velveRex.Controls;
using PLUManager.FormBase;

namespace PLUManager
{
    /// <summary>
    /// 广告信息: edits the advert text (table AdMessage, kept by Main) and sends it to scales.
    /// </summary>
    public partial class AdForm : basegform
    {
        public AdForm()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("Advert Message", "广告信息");
        }

        public string AdMessage
        {
            get { return txtMsg.Text; }
            set { txtMsg.Text = value; }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            CommunicateWindow cw = new CommunicateWindow(true);
            if (cw.ShowDialog() == DialogResult.OK)
            {
                DataPackageClass.AdMessagePackage(PublicDefine.TaskManager1.AddTask(cw.Items, TaskOption.toWrite,
                    new DeviceInterfaceOption[] { DeviceInterfaceOption.diOTADMessage }), txtMsg.Text);
                base.RaiseCommunicateView();
            }
        }
    }
}
