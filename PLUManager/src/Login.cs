using System;
using System.Data;
using System.Data.SQLite;
using System.Security.Cryptography;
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
            DataTable dt = db.ReadRowsDataTable("select * from User where name = @name order by id",
                new SQLiteParameter("@name", txtUser.Text));
            foreach (DataRow dr in dt.Rows)
            {
                if (!Verify(txtPsw.Text, dr["psw"].ToString()))
                    continue;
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

        /// <summary>
        /// A password as table User keeps it: a random salt and the password's PBKDF2 hash, in
        /// Base64 and joined by ':'.
        /// </summary>
        public static string Hash(string psw)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(psw, 16, 100000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(kdf.Salt) + ":" + Convert.ToBase64String(kdf.GetBytes(32));
        }

        /// <summary>
        /// Whether psw is the password whose Hash is stored. A password kept before passwords were
        /// hashed (a database made earlier), even one with a ':', is compared as it is.
        /// </summary>
        public static bool Verify(string psw, string stored)
        {
            string[] parts = stored.Split(':');
            if (parts.Length != 2 || parts[0].Length != 24 || parts[1].Length != 44)
                return psw == stored;
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(psw, Convert.FromBase64String(parts[0]), 100000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(kdf.GetBytes(32)) == parts[1];
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
