using System;
using System.Data.SQLite;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 密码修改: the logged-in user's old password, the new one and its repetition; table User
    /// and PublicDefine.CurUserInfo take the new one.
    /// </summary>
    public partial class Pswchange : Form
    {
        public Pswchange()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("Change Password", "密码修改");
        }

        private void Pswchange_Load(object sender, EventArgs e)
        {
            PublicDefine.translatelanguage1.Execute("MANAGER", this);
        }

        private void Pswchange_VisibleChanged(object sender, EventArgs e)
        {
            // The one instance is shown again at each change.
            if (this.Visible)
            {
                lblUserName.Text = PublicDefine.CurUserInfo.UserName;
                txtOld.Text = "";
                txtNew.Text = "";
                txtNew2.Text = "";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtNew.Text != txtNew2.Text)
            {
                MessageBox.Show(PublicDefine.translatelanguage1.TrMsg("The new passwords differ!", "两次输入的新密码不一致!"));
                return;
            }
            DbClass db = new DbClass();
            // The old password is checked against the hash read at login, which the row must still hold.
            string psw = Login.Hash(txtNew.Text);
            if (!Login.Verify(txtOld.Text, PublicDefine.CurUserInfo.PassWord) || db.PostRow("update User set psw = @newpsw where name = @name and psw = @oldpsw",
                new SQLiteParameter("@newpsw", psw), new SQLiteParameter("@name", PublicDefine.CurUserInfo.UserName),
                new SQLiteParameter("@oldpsw", PublicDefine.CurUserInfo.PassWord)) == 0)
            {
                MessageBox.Show(PublicDefine.translatelanguage1.TrMsg("Wrong old password!", "旧密码错误!"));
                return;
            }
            PublicDefine.CurUserInfo.PassWord = psw;
            MessageBox.Show(PublicDefine.translatelanguage1.TrMsg("Password changed.", "密码已修改。"));
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
