/*
 * Edits the MachineType list that supplies the type menu of the device editor. Display reads each
 * record's name and id into a two-column grid with the id hidden. Saving rewrites the whole table
 * from the grid, renumbering from 0, then reloads. Deleting removes one record by its hidden id
 * and reloads at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using velveRex.Class;
using PLUManager.FormBase;
using System.Data;
using velveRex.PLUManager;
namespace PLUManager
{
    public class Machinetype : basegform
    {
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton RefreshButton;
        private System.Windows.Forms.ToolStripButton savebutton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton appendbutton;
        private System.Windows.Forms.ToolStripButton deletebutton;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn idColumn;
        private DbClass db1 = new DbClass();
        private System.ComponentModel.IContainer components = null;
        public Machinetype()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds rows from MachineType ordered by id and discards unsaved edits. Hidden cell 1
        /// keeps the id that delete needs.
        /// </summary>
        private void Display()
        {
            GridView1.Rows.Clear();
            DataTable table = db1.ReadRowsDataTable("select * from MachineType order by id");
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow record = table.Rows[i];
                DataGridViewRow Row = new DataGridViewRow();
                Row.CreateCells(GridView1);
                Row.HeaderCell.Value = (i + 1).ToString();
                Row.Cells[0].Value = record["name"].ToString();
                Row.Cells[1].Value = record["id"].ToString();
                GridView1.Rows.Add(Row);
            }
        }

        /// <summary>
        /// Clears MachineType and reinserts each named row with ids from 0 in grid order, so ids
        /// shift after a deletion: types A, B, C at 0, 1, 2 with B removed save as A 0 and C 1.
        /// MachineManger stores type ids by number, so its rows then show whichever type now holds
        /// that number.
        /// </summary>
        private void Post()
        {
            int nextId = 0;
            GridView1.EndEdit();
            db1.DeleteRows("delete from MachineType");
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                DataGridViewRow row = GridView1.Rows[i];
                string typeName = row.Cells[0].Value.ToString();
                // Blank names are skipped and take no id, so the following rows close the gap.
                if (string.IsNullOrEmpty(typeName)) continue;
                string sql = "insert into MachineType (id,name) Values(";
                sql = sql + nextId.ToString() + ",";
                sql = sql + PublicDefine.QuotedStr(typeName) + ")";
                db1.PostRow(sql);
                nextId++;
            }
        }

        private void Machinetype_Load(object sender, EventArgs e)
        {
            Display();
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            Display();
        }

        /// <summary>
        /// Reloading after saving shows the new ids.
        /// </summary>
        private void savebutton_Click(object sender, EventArgs e)
        {
            Post();
            Display();
        }

        /// <summary>
        /// Deletes at once by the hidden id. A row added but not saved has id -1 and matches no
        /// record, and the reload removes it from the grid along with other unsaved edits.
        /// </summary>
        private void deletebutton_Click(object sender, EventArgs e)
        {
            DataGridViewRow Row = GridView1.CurrentRow;
            if (Row != null)
            {
                if (MessageBox.Show("确定要删除?", "删除提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    db1.DeleteRows("delete from MachineType where id = " + Row.Cells[1].Value.ToString());
                    Display();
                }
            }
        }

        /// <summary>
        /// The placeholder id -1 marks an unsaved row. Post ignores it and assigns its own id.
        /// </summary>
        private void appendbutton_Click(object sender, EventArgs e)
        {
            DataGridViewRow Row = new DataGridViewRow();
            Row.CreateCells(GridView1);
            Row.HeaderCell.Value = (GridView1.Rows.Count + 1).ToString();
            Row.Cells[0].Value = "";
            Row.Cells[1].Value = "-1";
            GridView1.Rows.Add(Row);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.appendbutton = new System.Windows.Forms.ToolStripButton();
            this.deletebutton = new System.Windows.Forms.ToolStripButton();
            this.RefreshButton = new System.Windows.Forms.ToolStripButton();
            this.savebutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.idColumn});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Location = new System.Drawing.Point(0, 35);
            this.GridView1.Name = "GridView1";
            this.GridView1.RowHeadersWidth = 60;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.Size = new System.Drawing.Size(705, 305);
            this.GridView1.TabIndex = 8;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "text";
            this.dataGridViewTextBoxColumn2.HeaderText = "内容";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 20;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // idColumn
            // 
            this.idColumn.HeaderText = "Column1";
            this.idColumn.Name = "idColumn";
            this.idColumn.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appendbutton,
            this.deletebutton,
            this.savebutton,
            this.toolStripSeparator4,
            this.RefreshButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(705, 35);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // appendbutton
            // 
            this.appendbutton.Image = ResourceImages.Add;
            this.appendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.appendbutton.Name = "appendbutton";
            this.appendbutton.Size = new System.Drawing.Size(33, 32);
            this.appendbutton.Text = "新增";
            this.appendbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.appendbutton.Click += new System.EventHandler(this.appendbutton_Click);
            // 
            // deletebutton
            // 
            this.deletebutton.Image = ResourceImages.Delete;
            this.deletebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deletebutton.Name = "deletebutton";
            this.deletebutton.Size = new System.Drawing.Size(33, 32);
            this.deletebutton.Text = "删除";
            this.deletebutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deletebutton.Click += new System.EventHandler(this.deletebutton_Click);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Image = ResourceImages.Refresh;
            this.RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(33, 32);
            this.RefreshButton.Text = "刷新";
            this.RefreshButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // savebutton
            // 
            this.savebutton.Image = ResourceImages.Save;
            this.savebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.savebutton.Name = "savebutton";
            this.savebutton.Size = new System.Drawing.Size(33, 32);
            this.savebutton.Text = "保存";
            this.savebutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.savebutton.Click += new System.EventHandler(this.savebutton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
            // 
            // Machinetype
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(705, 340);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Name = "Machinetype";
            this.Text = "设备类型";
            this.Load += new System.EventHandler(this.Machinetype_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
