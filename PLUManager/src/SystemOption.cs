using System;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// 选项: the language, picked from PublicDefine.language1 (Language\Config.ini).
    /// </summary>
    public partial class SystemOption : Form
    {
        public SystemOption()
        {
            InitializeComponent();
            this.Text = PublicDefine.translatelanguage1.TrMsg("Options", "选项");
        }

        /// <summary>
        /// Shows the languages with the current one selected; returns the id picked, or -1 on cancel.
        /// </summary>
        public int Execute(int currentLanguageId)
        {
            lstLanguage.Items.Clear();
            for (int i = 0; i < PublicDefine.language1.Count; i++)
            {
                lstLanguage.Items.Add(PublicDefine.language1[i].Caption);
                if (PublicDefine.language1[i].Id == currentLanguageId)
                {
                    lstLanguage.SelectedIndex = i;
                }
            }
            if (this.ShowDialog() == DialogResult.OK && lstLanguage.SelectedIndex >= 0)
            {
                return PublicDefine.language1[lstLanguage.SelectedIndex].Id;
            }
            return -1;
        }

        private void SystemOption_Load(object sender, EventArgs e)
        {
            PublicDefine.translatelanguage1.Execute("MANAGER", this);
        }
    }
}
