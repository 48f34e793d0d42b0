/*
 * Each time the form becomes visible it clears the flag and password box and shows the current
 * user's name; the button checks the typed password with Login.Verify against that user's stored
 * one, and only then sets the flag that FormClosing reads.
 */
using System;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 锁定: covers the program until the logged-in user's password is typed; it cannot be closed
    /// any other way.
    /// </summary>
    public partial class LockForm : Form
    {
        private bool unlocked = false;

        public LockForm()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("Locked", "已锁定");
        }

        private void LockForm_Load(object sender, EventArgs e)
        {
            PublicDefine.translatelanguage1.Execute("MANAGER", this);
        }

        private void LockForm_VisibleChanged(object sender, EventArgs e)
        {
            // The one instance is shown again at each lock.
            if (this.Visible)
            {
                // Without this reset, a flag left true by the last unlock would let this showing
                // be closed.
                unlocked = false;
                txtPsw.Text = "";
                lblUserName.Text = PublicDefine.CurUserInfo.UserName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Login.Verify(txtPsw.Text, PublicDefine.CurUserInfo.PassWord))
            {
                unlocked = true;
                // The flag is set first because the close this starts passes through FormClosing.
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(PublicDefine.translatelanguage1.TrMsg("Wrong password!", "密码错误!"));
            txtPsw.Text = "";
            txtPsw.Focus();
        }

        private void LockForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes the user starts are blocked; other close reasons, such as application
            // exit, go through.
            if (!unlocked && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
    }
}
