using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 登录: the name and password are checked against table User; on success the user becomes
    /// PublicDefine.CurUserInfo and the dialog returns OK.
    /// </summary>
    public partial class Login : Form
    {
        public Login()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("Login", "登录");
        }

        private void Login_Load(object sender, EventArgs e)
        {
            PublicDefine.translatelanguage1.Execute("MANAGER", this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DbClass db = new DbClass();
            DataTable dt = db.ReadRowsDataTable("select * from User where name = @name and psw = @psw order by id",
                new SQLiteParameter("@name", txtUser.Text), new SQLiteParameter("@psw", txtPsw.Text));
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                PublicDefine.CurUserInfo.Id = Convert.ToInt32(dr["id"]);
                PublicDefine.CurUserInfo.UserName = dr["name"].ToString();
                PublicDefine.CurUserInfo.PassWord = dr["psw"].ToString();
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(PublicDefine.translatelanguage1.TrMsg("Wrong user name or password!", "用户名或密码错误!"));
            txtPsw.Text = "";
            txtPsw.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
