/*
 * A base WinForms form whose Load, KeyDown and KeyPress handlers are attached in
 * InitializeComponent. Setting KeyPreview on load routes every key to the form first, so the
 * Enter-to-Tab rule and the two Ctrl+Shift chords apply whichever control has focus. Forms derived
 * from it, such as SearchProgressForm, inherit that behaviour and the load-time translation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager.FormBase
{
    /// <summary>
    /// Base form: Enter moves to the next control, Ctrl+Shift+8 and Ctrl+Shift+9 raise
    /// OnToggleImport and OnShowFont, and control texts are translated under "MANAGER" on load.
    /// </summary>
    public class basegform : Form
    {
        /// <summary>
        /// OnCommunicateView is raised only through RaiseCommunicateView, never by the key
        /// handlers.
        /// </summary>
        public event EventHandler OnCommunicateView;
        public event EventHandler OnToggleImport;
        public event EventHandler OnShowFont;

        private System.ComponentModel.IContainer components = null;
        public basegform()
        {
            InitializeComponent();
        }

        private void basegform_KeyDown(object sender, KeyEventArgs e)
        {
            // The two chords are checked independently. Keys.D8 is the top-row 8, so keypad 8 does
            // not match.
            if (e.KeyCode == Keys.D8 && e.Control == true && e.Shift== true)
            {
                // The key is consumed even when nobody subscribes.
                e.Handled = true;
                if (OnToggleImport != null)
                {
                    // Subscribers receive null as EventArgs, not EventArgs.Empty.
                    this.OnToggleImport(this, null);
                }
            }
            if (e.KeyCode == Keys.D9 && e.Control == true && e.Shift==true)
            {
                e.Handled = true;
                if (OnShowFont != null)
                {
                    this.OnShowFont(this, null);
                }
            }
        }

        private void basegform_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, which is turned into Tab.
            if (System.Convert.ToInt32(e.KeyChar) == 13 )
            {
                // The Enter character is not marked handled, so the focused control still receives
                // it after the Tab is queued.
                SendKeys.Send("{tab}");
            }
        }

        private void basegform_Load(object sender, EventArgs e)
        {
            // This lets the form see keys before the focused control does.
            KeyPreview = true;

            // No translation runs inside the designer.
            if (this.DesignMode == false)
            {
                PublicDefine.translatelanguage1.Execute("MANAGER", this);
            }
        }

        /// <summary>
        /// This runs the same translation as Load but skips the DesignMode check.
        /// </summary>
        public void LoadLanguage()
        {
            PublicDefine.translatelanguage1.Execute("MANAGER", this);
        }
		#region Windows 窗体设计器生成的代码

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(basegform));
            this.SuspendLayout();
            // 
            // basegform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 340);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "basegform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "basegform";
            this.Load += new System.EventHandler(this.basegform_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.basegform_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.basegform_KeyPress);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// C# events can be raised only inside their declaring class, so this gives outside code a
        /// way to raise OnCommunicateView.
        /// </summary>
        public void RaiseCommunicateView()
        {
            if (this.OnCommunicateView != null)
            {
                this.OnCommunicateView(this, null);
            }
        }
    }
}
