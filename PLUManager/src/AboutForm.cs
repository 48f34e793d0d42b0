using System;
using System.Reflection;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 关于: the program's name and the version of its assembly.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("About", "关于");
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            PublicDefine.translatelanguage1.Execute("MANAGER", this);
            AssemblyName an = Assembly.GetExecutingAssembly().GetName();
            lblProduct.Text = an.Name;
            lblVersionValue.Text = an.Version.ToString();
        }
    }
}
