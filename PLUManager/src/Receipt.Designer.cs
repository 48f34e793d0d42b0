namespace PLUManager
{
    partial class Receipt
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.savebutton = new System.Windows.Forms.ToolStripButton();
            this.sendbutton = new System.Windows.Forms.ToolStripButton();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.Line0Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Line1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Line2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Line3Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlignColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.FonttypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.savebutton,
            this.sendbutton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(884, 40);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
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
            // sendbutton
            // 
            this.sendbutton.Image = global::PLUManager.Properties.Resources.Synchronize;
            this.sendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendbutton.Name = "sendbutton";
            this.sendbutton.Size = new System.Drawing.Size(36, 37);
            this.sendbutton.Text = "发送";
            this.sendbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sendbutton.Click += new System.EventHandler(this.sendbutton_Click);
            // 
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Line0Column,
            this.Line1Column,
            this.Line2Column,
            this.Line3Column,
            this.AlignColumn,
            this.FonttypeColumn});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Location = new System.Drawing.Point(0, 40);
            this.GridView1.Name = "GridView1";
            this.GridView1.RowHeadersWidth = 60;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.Size = new System.Drawing.Size(884, 90);
            this.GridView1.TabIndex = 1;
            // 
            // Line0Column
            // 
            this.Line0Column.DataPropertyName = "Line0";
            this.Line0Column.HeaderText = "第一行";
            this.Line0Column.MaxInputLength = 40;
            this.Line0Column.Name = "Line0Column";
            this.Line0Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Line0Column.Width = 160;
            // 
            // Line1Column
            // 
            this.Line1Column.DataPropertyName = "Line1";
            this.Line1Column.HeaderText = "第二行";
            this.Line1Column.MaxInputLength = 40;
            this.Line1Column.Name = "Line1Column";
            this.Line1Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Line1Column.Width = 160;
            // 
            // Line2Column
            // 
            this.Line2Column.DataPropertyName = "Line2";
            this.Line2Column.HeaderText = "第三行";
            this.Line2Column.MaxInputLength = 40;
            this.Line2Column.Name = "Line2Column";
            this.Line2Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Line2Column.Width = 160;
            // 
            // Line3Column
            // 
            this.Line3Column.DataPropertyName = "Line3";
            this.Line3Column.HeaderText = "第四行";
            this.Line3Column.MaxInputLength = 40;
            this.Line3Column.Name = "Line3Column";
            this.Line3Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Line3Column.Width = 160;
            // 
            // AlignColumn
            // 
            this.AlignColumn.DataPropertyName = "Align";
            this.AlignColumn.HeaderText = "对齐";
            this.AlignColumn.Name = "AlignColumn";
            this.AlignColumn.Width = 80;
            // 
            // FonttypeColumn
            // 
            this.FonttypeColumn.DataPropertyName = "Fonttype";
            this.FonttypeColumn.HeaderText = "字体";
            this.FonttypeColumn.MaxInputLength = 2;
            this.FonttypeColumn.Name = "FonttypeColumn";
            this.FonttypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FonttypeColumn.Width = 60;
            // 
            // Receipt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 130);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Receipt";
            this.Text = "Receipt";
            this.Load += new System.EventHandler(this.Receipt_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton savebutton;
        private System.Windows.Forms.ToolStripButton sendbutton;
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Line0Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn Line1Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn Line2Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn Line3Column;
        private System.Windows.Forms.DataGridViewComboBoxColumn AlignColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FonttypeColumn;
    }
}
