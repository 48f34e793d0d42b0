namespace PLUManager
{
    partial class syncdatafrm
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
            this.chkDan = new System.Windows.Forms.CheckBox();
            this.chkBu = new System.Windows.Forms.CheckBox();
            this.chkZu = new System.Windows.Forms.CheckBox();
            this.chkTotal = new System.Windows.Forms.CheckBox();
            this.chkMonth = new System.Windows.Forms.CheckBox();
            this.chkDay = new System.Windows.Forms.CheckBox();
            this.chkWeek = new System.Windows.Forms.CheckBox();
            this.chkHour = new System.Windows.Forms.CheckBox();
            this.chkLin = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkDan
            // 
            this.chkDan.AutoSize = true;
            this.chkDan.Location = new System.Drawing.Point(14, 16);
            this.chkDan.Name = "chkDan";
            this.chkDan.Size = new System.Drawing.Size(84, 16);
            this.chkDan.TabIndex = 0;
            this.chkDan.Text = "单品统计表";
            this.chkDan.UseVisualStyleBackColor = true;
            // 
            // chkBu
            // 
            this.chkBu.AutoSize = true;
            this.chkBu.Location = new System.Drawing.Point(134, 16);
            this.chkBu.Name = "chkBu";
            this.chkBu.Size = new System.Drawing.Size(84, 16);
            this.chkBu.TabIndex = 1;
            this.chkBu.Text = "部门报表";
            this.chkBu.UseVisualStyleBackColor = true;
            // 
            // chkZu
            // 
            this.chkZu.AutoSize = true;
            this.chkZu.Location = new System.Drawing.Point(254, 16);
            this.chkZu.Name = "chkZu";
            this.chkZu.Size = new System.Drawing.Size(84, 16);
            this.chkZu.TabIndex = 2;
            this.chkZu.Text = "组报表";
            this.chkZu.UseVisualStyleBackColor = true;
            // 
            // chkTotal
            // 
            this.chkTotal.AutoSize = true;
            this.chkTotal.Location = new System.Drawing.Point(14, 44);
            this.chkTotal.Name = "chkTotal";
            this.chkTotal.Size = new System.Drawing.Size(84, 16);
            this.chkTotal.TabIndex = 3;
            this.chkTotal.Text = "总营业额表";
            this.chkTotal.UseVisualStyleBackColor = true;
            // 
            // chkMonth
            // 
            this.chkMonth.AutoSize = true;
            this.chkMonth.Location = new System.Drawing.Point(134, 44);
            this.chkMonth.Name = "chkMonth";
            this.chkMonth.Size = new System.Drawing.Size(84, 16);
            this.chkMonth.TabIndex = 4;
            this.chkMonth.Text = "月营业额表";
            this.chkMonth.UseVisualStyleBackColor = true;
            // 
            // chkDay
            // 
            this.chkDay.AutoSize = true;
            this.chkDay.Location = new System.Drawing.Point(254, 44);
            this.chkDay.Name = "chkDay";
            this.chkDay.Size = new System.Drawing.Size(84, 16);
            this.chkDay.TabIndex = 5;
            this.chkDay.Text = "日营业额表";
            this.chkDay.UseVisualStyleBackColor = true;
            // 
            // chkWeek
            // 
            this.chkWeek.AutoSize = true;
            this.chkWeek.Location = new System.Drawing.Point(14, 72);
            this.chkWeek.Name = "chkWeek";
            this.chkWeek.Size = new System.Drawing.Size(84, 16);
            this.chkWeek.TabIndex = 6;
            this.chkWeek.Text = "周时段表";
            this.chkWeek.UseVisualStyleBackColor = true;
            // 
            // chkHour
            // 
            this.chkHour.AutoSize = true;
            this.chkHour.Location = new System.Drawing.Point(134, 72);
            this.chkHour.Name = "chkHour";
            this.chkHour.Size = new System.Drawing.Size(84, 16);
            this.chkHour.TabIndex = 7;
            this.chkHour.Text = "小时时段表";
            this.chkHour.UseVisualStyleBackColor = true;
            // 
            // chkLin
            // 
            this.chkLin.AutoSize = true;
            this.chkLin.Location = new System.Drawing.Point(254, 72);
            this.chkLin.Name = "chkLin";
            this.chkLin.Size = new System.Drawing.Size(84, 16);
            this.chkLin.TabIndex = 8;
            this.chkLin.Text = "临时销售表";
            this.chkLin.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(194, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(279, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // syncdatafrm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 145);
            this.Controls.Add(this.chkDan);
            this.Controls.Add(this.chkBu);
            this.Controls.Add(this.chkZu);
            this.Controls.Add(this.chkTotal);
            this.Controls.Add(this.chkMonth);
            this.Controls.Add(this.chkDay);
            this.Controls.Add(this.chkWeek);
            this.Controls.Add(this.chkHour);
            this.Controls.Add(this.chkLin);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "syncdatafrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "syncdatafrm";
            this.Load += new System.EventHandler(this.syncdatafrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkDan;
        private System.Windows.Forms.CheckBox chkBu;
        private System.Windows.Forms.CheckBox chkZu;
        private System.Windows.Forms.CheckBox chkTotal;
        private System.Windows.Forms.CheckBox chkMonth;
        private System.Windows.Forms.CheckBox chkDay;
        private System.Windows.Forms.CheckBox chkWeek;
        private System.Windows.Forms.CheckBox chkHour;
        private System.Windows.Forms.CheckBox chkLin;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
