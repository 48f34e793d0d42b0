/*
 * Shows the User table's rows in an editable grid and writes them back. Display fills each row
 * with the name, a blank password cell that keeps the stored value in its Tag, and the id in a
 * hidden third column. Saving empties the table and inserts every named grid row again, so ids are
 * renumbered. Delete removes one row by id and then reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using velveRex.Class;
using System.Data;
using System.Data.SQLite;
using PLUManager.FormBase;
namespace PLUManager
{
    public class Machinemanger : basegform
    {
        private ToolStripButton appendbutton;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private ToolStripButton deletebutton;
        private DataGridView GridView1;
        private DataGridViewTextBoxColumn idColumn;
        private ToolStripButton RefreshButton;
        private ToolStripButton savebutton;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator4;
        private System.ComponentModel.IContainer components = null;
        DbClass db1 = new DbClass();

        public Machinemanger()
        {
            this.InitializeComponent();
            // The title is translated at run time, replacing the fixed text set in
            // InitializeComponent.
            this.Text = PublicDefine.translatelanguage1.TrMsg("Account View", "用户管理");
        }

        private void appendbutton_Click(object sender, EventArgs e)
        {
            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            dataGridViewRow.CreateCells(this.GridView1);
            // The header numbers rows from 1, counted before the add: with 3 rows the new one
            // shows "4".
            dataGridViewRow.HeaderCell.Value = (this.GridView1.Rows.Count + 1).ToString();
            // Empty strings rather than null let Post call ToString on these cells.
            dataGridViewRow.Cells[0].Value = "";
            dataGridViewRow.Cells[1].Value = "";
            this.GridView1.Rows.Add(dataGridViewRow);
        }

        private void deletebutton_Click(object sender, EventArgs e)
        {
            DataGridViewRow dataGridViewRow = this.GridView1.CurrentRow;
            if ((dataGridViewRow != null) && 
                (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("DeleteMessage", "确定要删除?"), 
                    PublicDefine.translatelanguage1.GetMsg("DeleteHint", "删除提示"), MessageBoxButtons.YesNo) == DialogResult.Yes))
            {
                int id;
                // A row added but not yet saved has an empty id cell, so parsing fails and nothing
                // is deleted. The reload that follows still drops that row from the grid.
                if (int.TryParse(Convert.ToString(dataGridViewRow.Cells[2].Value), out id))
                {
                    this.db1.DeleteRows("delete from User where id = " + id.ToString());
                }
                this.Display();
            }
        }

        private void Display()
        {
            this.GridView1.Rows.Clear();
            DataTable table = this.db1.ReadRowsDataTable("select * from User order by id");
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells(this.GridView1);
                dataGridViewRow.HeaderCell.Value = (i + 1).ToString();
                dataGridViewRow.Cells[0].Value = row["name"].ToString();
                // The stored hash stays out of sight; a password left blank keeps it on save.
                dataGridViewRow.Cells[1].Value = "";
                // Post reads this Tag when the password cell is left empty.
                dataGridViewRow.Cells[1].Tag = row["psw"].ToString();
                dataGridViewRow.Cells[2].Value = row["id"].ToString();
                this.GridView1.Rows.Add(dataGridViewRow);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void GridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the shown text changes, so "abc" displays as "***" while the cell value stays
            // "abc".
            if ((e.ColumnIndex == 1) && ((e.Value != null) && (e.Value.ToString().Length > 0)))
            {
                e.Value = new string('*', e.Value.ToString().Length);
            }
        }

        private void GridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox tb = e.Control as TextBox;
            if (tb != null)
            {
                // The grid reuses one text box editor across columns, so the mask must be cleared
                // for other columns or names would show as stars.
                if (((DataGridView)sender).CurrentCell.ColumnIndex == 1)
                {
                    tb.PasswordChar = '*';
                }
                else
                {
                    tb.PasswordChar = '\0';
                }
            }
        }

        private void InitializeComponent()
        {
            this.savebutton = new System.Windows.Forms.ToolStripButton();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deletebutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.appendbutton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.RefreshButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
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
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.Column1,
            this.idColumn});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Location = new System.Drawing.Point(0, 40);
            this.GridView1.Name = "GridView1";
            this.GridView1.RowHeadersWidth = 60;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.Size = new System.Drawing.Size(498, 168);
            this.GridView1.TabIndex = 10;
            this.GridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridView1_CellFormatting);
            this.GridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.GridView1_EditingControlShowing);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "text";
            this.dataGridViewTextBoxColumn2.HeaderText = "名称";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 20;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "密码";
            this.Column1.Name = "Column1";
            // 
            // idColumn
            // 
            this.idColumn.HeaderText = "Column1";
            this.idColumn.Name = "idColumn";
            this.idColumn.Visible = false;
            // 
            // deletebutton
            // 
            this.deletebutton.Image = global::PLUManager.Properties.Resources.Delete;
            this.deletebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deletebutton.Name = "deletebutton";
            this.deletebutton.Size = new System.Drawing.Size(36, 37);
            this.deletebutton.Text = "删除";
            this.deletebutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deletebutton.Click += new System.EventHandler(this.deletebutton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 40);
            // 
            // appendbutton
            // 
            this.appendbutton.Image = global::PLUManager.Properties.Resources.Add;
            this.appendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.appendbutton.Name = "appendbutton";
            this.appendbutton.Size = new System.Drawing.Size(36, 37);
            this.appendbutton.Text = "新增";
            this.appendbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.appendbutton.Click += new System.EventHandler(this.appendbutton_Click);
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
            this.toolStrip1.Size = new System.Drawing.Size(498, 40);
            this.toolStrip1.TabIndex = 9;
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
            // Machinemanger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(498, 208);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Machinemanger";
            this.Text = "AccountManager";
            this.Load += new System.EventHandler(this.Machinemanger_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void Machinemanger_Load(object sender, EventArgs e)
        {
            this.Display();
        }

        private void Post()
        {
            int nextId = 0;
            // Commits a cell still being edited so its typed value is read below.
            this.GridView1.EndEdit();
            // Every user is deleted first, so the grid contents become the whole table.
            this.db1.DeleteRows("delete from User");
            for (int i = 0; i < this.GridView1.Rows.Count; i++)
            {
                DataGridViewRow row = this.GridView1.Rows[i];
                string name = row.Cells[0].Value.ToString();
                // Rows with an empty name are skipped without using an id: for the names "a", "",
                // "b", "a" gets id 0 and "b" gets id 1.
                if (!string.IsNullOrEmpty(name))
                {
                    string psw = row.Cells[1].Value.ToString();
                    // An empty password with a Tag keeps the stored value. Otherwise the entry is
                    // hashed, so a new row left blank stores the hash of "".
                    this.db1.PostRow("insert into User (id,name,psw) Values(@id,@name,@psw)", new SQLiteParameter("@id", nextId), new SQLiteParameter("@name", name),
                        new SQLiteParameter("@psw", (psw == "" && row.Cells[1].Tag != null) ? row.Cells[1].Tag : Login.Hash(psw)));
                    nextId++;
                }
            }
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            this.Display();
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            this.Post();
            // Reloading makes the Tags and ids match what Post just wrote.
            this.Display();
        }
    }
}
