/*
 * Shows a modeless dialog with two progress bars and a value/max label. The caller calls execute
 * once, then calls Position at each step and stops when it returns true after Cancel was clicked.
 */
using System;
using System.Windows.Forms;
using PLUManager.FormBase;

namespace PLUManager
{
    /// <summary>
    /// 数据打包进度：行进度和列进度，可取消
    /// </summary>
    public partial class PackageWd : basegform
    {
        private bool cancelled = false;

        public PackageWd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示进度窗口（不等待）
        /// </summary>
        public void execute()
        {
            cancelled = false;
            Show();
        }

        /// <summary>
        /// 更新进度，返回用户是否已取消
        /// </summary>
        public bool Position(int max1, int value1, int max2, int value2)
        {
            // Each Maximum is set before its Value and the Value is clamped to 0..Maximum, because
            // ProgressBar rejects an out-of-range Value.
            progressBar1.Maximum = Math.Max(max1, 0);
            progressBar1.Value = Math.Max(0, Math.Min(value1, progressBar1.Maximum));
            progressBar2.Maximum = Math.Max(max2, 0);
            progressBar2.Value = Math.Max(0, Math.Min(value2, progressBar2.Maximum));
            label1.Text = value1.ToString() + "/" + max1.ToString();
            // Pumping messages here is what lets the Cancel click run and set cancelled.
            Application.DoEvents();
            return cancelled;
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            cancelled = true;
        }
    }
}
