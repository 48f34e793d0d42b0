namespace PLUManager
{
    partial class Pswchange
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblUser = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblOld = new System.Windows.Forms.Label();
            this.txtOld = new System.Windows.Forms.TextBox();
            this.lblNew = new System.Windows.Forms.Label();
            this.txtNew = new System.Windows.Forms.TextBox();
            this.lblNew2 = new System.Windows.Forms.Label();
            this.txtNew2 = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(12, 20);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(82, 18);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "用户名";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(100, 20);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(160, 18);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Tag = "99";
            // 
            // lblOld
            // 
            this.lblOld.Location = new System.Drawing.Point(12, 50);
            this.lblOld.Name = "lblOld";
            this.lblOld.Size = new System.Drawing.Size(82, 18);
            this.lblOld.TabIndex = 2;
            this.lblOld.Text = "旧密码";
            this.lblOld.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtOld
            // 
            this.txtOld.Location = new System.Drawing.Point(100, 50);
            this.txtOld.MaxLength = 20;
            this.txtOld.Name = "txtOld";
            this.txtOld.PasswordChar = '*';
            this.txtOld.Size = new System.Drawing.Size(160, 21);
            this.txtOld.TabIndex = 3;
            this.txtOld.Tag = "99";
            // 
            // lblNew
            // 
            this.lblNew.Location = new System.Drawing.Point(12, 80);
            this.lblNew.Name = "lblNew";
            this.lblNew.Size = new System.Drawing.Size(82, 18);
            this.lblNew.TabIndex = 4;
            this.lblNew.Text = "新密码";
            this.lblNew.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtNew
            // 
            this.txtNew.Location = new System.Drawing.Point(100, 80);
            this.txtNew.MaxLength = 20;
            this.txtNew.Name = "txtNew";
            this.txtNew.PasswordChar = '*';
            this.txtNew.Size = new System.Drawing.Size(160, 21);
            this.txtNew.TabIndex = 5;
            this.txtNew.Tag = "99";
            // 
            // lblNew2
            // 
            this.lblNew2.Location = new System.Drawing.Point(12, 110);
            this.lblNew2.Name = "lblNew2";
            this.lblNew2.Size = new System.Drawing.Size(82, 18);
            this.lblNew2.TabIndex = 6;
            this.lblNew2.Text = "确认新密码";
            this.lblNew2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtNew2
            // 
            this.txtNew2.Location = new System.Drawing.Point(100, 110);
            this.txtNew2.MaxLength = 20;
            this.txtNew2.Name = "txtNew2";
            this.txtNew2.PasswordChar = '*';
            this.txtNew2.Size = new System.Drawing.Size(160, 21);
            this.txtNew2.TabIndex = 7;
            this.txtNew2.Tag = "99";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(100, 148);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 148);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Pswchange
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(282, 185);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblOld);
            this.Controls.Add(this.txtOld);
            this.Controls.Add(this.lblNew);
            this.Controls.Add(this.txtNew);
            this.Controls.Add(this.lblNew2);
            this.Controls.Add(this.txtNew2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pswchange";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pswchange";
            this.Load += new System.EventHandler(this.Pswchange_Load);
            this.VisibleChanged += new System.EventHandler(this.Pswchange_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblOld;
        private System.Windows.Forms.TextBox txtOld;
        private System.Windows.Forms.Label lblNew;
        private System.Windows.Forms.TextBox txtNew;
        private System.Windows.Forms.Label lblNew2;
        private System.Windows.Forms.TextBox txtNew2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
