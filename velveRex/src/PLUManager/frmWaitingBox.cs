using System;
using System.Threading;
using System.Windows.Forms;

namespace PLUManager
{
    /// <summary>
    /// 等待框: runs a piece of work off the UI thread while the box is shown, and closes when the
    /// work ends or the allowed time (in seconds) has passed.
    /// </summary>
    public partial class frmWaitingBox : Form
    {
        private EventHandler<EventArgs> work;
        private int maxWaitTime;
        private int elapsed = 0;
        private volatile bool finished = false;

        public frmWaitingBox(EventHandler<EventArgs> work, int maxWaitTime, string waitMessage, bool cancelEnable, bool timerVisible)
        {
            InitializeComponent();
            this.work = work;
            this.maxWaitTime = maxWaitTime;
            this.lblMessage.Text = waitMessage;
            this.btnCancel.Visible = cancelEnable;
            this.lblTime.Visible = timerVisible;
        }

        private void frmWaitingBox_Shown(object sender, EventArgs e)
        {
            Thread workThread = new Thread(() =>
            {
                try
                {
                    work(this, EventArgs.Empty);
                }
                catch
                {
                    // A failed piece of work ends the wait like a finished one.
                }
                finished = true;
            });
            workThread.IsBackground = true;
            workThread.Start();
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            elapsed += timer1.Interval;
            lblTime.Text = (elapsed / 1000).ToString() + "s";
            if (finished || elapsed >= maxWaitTime * 1000)
            {
                timer1.Stop();
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            Close();
        }
    }
}
