namespace PLUManager
{
    partial class Department
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.RefreshButton = new System.Windows.Forms.ToolStripButton();
            this.savebutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.sendbutton = new System.Windows.Forms.ToolStripButton();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.deptname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefreshButton,
            this.savebutton,
            this.toolStripSeparator4,
            this.sendbutton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(496, 40);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // RefreshButton
            // 
            this.RefreshButton.Image = global::PLUManager.Properties.Resources.Refresh;
            this.RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(36, 37);
            this.RefreshButton.Text = "刷新";
            this.RefreshButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // savebutton
            // 
            this.savebutton.Image = global::PLUManager.Properties.Resources.Save;
            this.savebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.savebutton.Name = "savebutton";
            this.savebutton.Size = new System.Drawing.Size(36, 37);
            this.savebutton.Text = "保存";
            this.savebutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.savebutton.Click += new System.EventHandler(this.savebutton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 40);
            // 
            // sendbutton
            // 
            this.sendbutton.Image = global::PLUManager.Properties.Resources.Ok;
            this.sendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendbutton.Name = "sendbutton";
            this.sendbutton.Size = new System.Drawing.Size(60, 37);
            this.sendbutton.Text = "发送到秤";
            this.sendbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sendbutton.Click += new System.EventHandler(this.sendbutton_Click);
            // 
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.deptname});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Location = new System.Drawing.Point(0, 40);
            this.GridView1.Name = "GridView1";
            this.GridView1.RowHeadersWidth = 60;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.Size = new System.Drawing.Size(496, 286);
            this.GridView1.TabIndex = 7;
            // 
            // deptname
            // 
            this.deptname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.deptname.DataPropertyName = "deptname";
            this.deptname.HeaderText = "内容";
            this.deptname.MaxInputLength = 20;
            this.deptname.Name = "deptname";
            this.deptname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Department
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 326);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Department";
            this.Text = "Department";
            this.Load += new System.EventHandler(this.Department_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton RefreshButton;
        private System.Windows.Forms.ToolStripButton savebutton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton sendbutton;
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn deptname;
    }
}
