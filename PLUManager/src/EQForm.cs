using System;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 二维码信息: the text the label editor's QR element prints (table EqMessage, kept by Main).
    /// </summary>
    public partial class EQForm : Form
    {
        public EQForm()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("QR Code Message", "二维码信息");
        }

        public string EqMessage
        {
            get { return txtMsg.Text; }
            set { txtMsg.Text = value; }
        }

        private void EQForm_Load(object sender, EventArgs e)
        {
            PublicDefine.translatelanguage1.Execute("MANAGER", this);
        }
    }
}
