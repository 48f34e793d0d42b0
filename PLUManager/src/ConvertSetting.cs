/*
 * A form for editing conversion formats, each with a name, a file extension and a script file,
 * shown in a grid. Display loads the shared FieldManager list and copies each entry into a grid
 * row, keeping its id in a hidden column. Delete sends one SQL delete per selected row through
 * DbClass, then reloads the grid. Save rebuilds the same FieldManager list from the grid rows,
 * matching rows to loaded entries by id, and then calls Post once. The list is both the grid's
 * source and save's target, so Display must run before save for ids to match.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// A dialog form built on basegform; its grid rows are the only editable copy of the format
    /// list.
    /// </summary>
    public class ConvertSetting : PLUManager.FormBase.basegform
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton deletebutton;
        private System.Windows.Forms.ToolStripButton refreshbutton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton savebutton;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn name1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ext1;
        private System.Windows.Forms.DataGridViewTextBoxColumn pyfile1;
        private System.Windows.Forms.DataGridViewButtonColumn openfile1;

        private System.Windows.Forms.DataGridViewTextBoxColumn id1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ConvertSetting()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Display adds rows and fills cells by index, so the grid must not generate columns of
            // its own.
            dataGridView1.AutoGenerateColumns = false;
            this.Text = PublicDefine.translatelanguage1.TrMsg("ConvertSetting", "格式转换");
        }
        /// <summary>
        /// Used only by delete, which sends it SQL text.
        /// </summary>
        DbClass db1 = new DbClass();
        /// <summary>
        /// Shared by Display and save: Display reads it after Load, and save clears and refills it
        /// before Post.
        /// </summary>
        FieldManager filem1 = new FieldManager();

        private void ConvertSetting_Load(object sender, EventArgs e)
        {
            Display();
        }
        private void Display()
        {
            filem1.Load();
            // Display rebuilds the grid from the reloaded list, so unsaved edits in the grid are
            // dropped.
            dataGridView1.Rows.Clear();
            // One row per loaded entry, in list order.
            for (int i = 0; i < filem1.Count; i++)
            {
                int index = dataGridView1.Rows.Add();
                DataGridViewRow row = dataGridView1.Rows[index];
                // Cell indexes 0 to 4 follow the designer column order: name1, ext1, pyfile1,
                // openfile1, id1.
                row.Cells[0].Value = filem1[i].Caption;
                row.Cells[1].Value = filem1[i].Ext;
                row.Cells[2].Value = filem1[i].Pyfile;
                row.Cells[3].Value = "...";
                // The id goes into the hidden id1 column so delete can find the database row.
                row.Cells[4].Value = filem1[i].Id.ToString();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的初始化器 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.deletebutton = new System.Windows.Forms.ToolStripButton();
            this.refreshbutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.savebutton = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.name1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ext1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pyfile1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openfile1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.id1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deletebutton,
            this.refreshbutton,
            this.toolStripSeparator3,
            this.savebutton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(705, 40);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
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
            // refreshbutton
            // 
            this.refreshbutton.Image = global::PLUManager.Properties.Resources.Refresh;
            this.refreshbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshbutton.Name = "refreshbutton";
            this.refreshbutton.Size = new System.Drawing.Size(36, 37);
            this.refreshbutton.Text = "刷新";
            this.refreshbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.refreshbutton.ToolTipText = "刷新";
            this.refreshbutton.Click += new System.EventHandler(this.refreshbutton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 40);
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
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.name1,
            this.ext1,
            this.pyfile1,
            this.openfile1,
            this.id1});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(705, 300);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // name1
            // 
            this.name1.DataPropertyName = "caption";
            this.name1.HeaderText = "Name";
            this.name1.Name = "name1";
            this.name1.Width = 200;
            // 
            // ext1
            // 
            this.ext1.DataPropertyName = "ext";
            this.ext1.HeaderText = "Ext";
            this.ext1.Name = "ext1";
            this.ext1.Width = 70;
            // 
            // pyfile1
            // 
            this.pyfile1.DataPropertyName = "pyfile";
            this.pyfile1.HeaderText = "Py file";
            this.pyfile1.Name = "pyfile1";
            this.pyfile1.Width = 200;
            // 
            // openfile1
            // 
            this.openfile1.HeaderText = "";
            this.openfile1.Name = "openfile1";
            this.openfile1.Width = 50;
            // 
            // id1
            // 
            this.id1.HeaderText = "Column1";
            this.id1.Name = "id1";
            this.id1.Visible = false;
            // 
            // ConvertSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(705, 340);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Name = "ConvertSetting";
            this.Load += new System.EventHandler(this.ConvertSetting_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Only the button column reacts to clicks. The other cells are edited in place and read
        /// back on save.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A header's content click comes with row index -1.
            if (e.RowIndex < 0)
                return;
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            int columnIndex = e.ColumnIndex;
            switch (columnIndex)
            {
                // Column 3 is the "..." button column.
                case 3:
                    OpenFileDialog fd = new OpenFileDialog();
                    // The dialog offers .py and .exe files as two filter choices.
                    fd.Filter = "Py file(*.py)|*.py|Py file(*.exe)|*.exe";
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        FileInfo info = new FileInfo(fd.FileName);
                        // Only the file name is kept, not its folder.
                        row.Cells["pyfile1"].Value = info.Name;
                    }
                    break;
            }
        }

        private void refreshbutton_Click(object sender, EventArgs e)
        {
            Display();
        }

        /// <summary>
        /// Deletes go straight to the database by id. The grid is then reloaded, so rows whose id
        /// was removed disappear.
        /// </summary>
        private void deletebutton_Click(object sender, EventArgs e)
        {
            string sql = "";
            int count = dataGridView1.SelectedRows.Count;
            // With no whole row selected, the current row is selected so delete acts on it.
            if (count == 0)
            {
                if (dataGridView1.CurrentRow != null)
                    dataGridView1.CurrentRow.Selected = true;
            }
            // Recounted because the current row may have just been selected.
            count = dataGridView1.SelectedRows.Count;
            if ((dataGridView1.SelectedRows.Count > 0))
            {
                if (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("DelAsAsk", "Delete?"), PublicDefine.translatelanguage1.GetMsg("MessageBoxTitle", "Delete"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // The grid is not changed inside this loop, so SelectedRows keeps the same
                        // count and indexes throughout.
                        DataGridViewRow row = dataGridView1.SelectedRows[i];
                        // Rows with no id, such as rows not yet saved, are skipped.
                        if (row.Cells[4].Value == null)
                            continue;
                        if (row != null)
                        {
                            long id;
                            // Only an id that parses as a long is put into the SQL text.
                            if (long.TryParse(row.Cells[4].Value.ToString(), out id))
                            {
                                sql = "delete from ConvertDataMain where id = " + id.ToString();
                                db1.PostRow(sql);
                            }
                        }
                    }
                }
                // Reloads even when the user answers No, which drops unsaved grid edits.
                Display();
            }
        }

        /// <summary>
        /// The list is rebuilt from the grid in row order. A loaded entry whose row is gone from
        /// the grid is not added back.
        /// </summary>
        private void savebutton_Click(object sender, EventArgs e)
        {
            // A saved format keeps its id and settings, so its ConvertDataItem rows stay attached;
            // a new row takes the next id above the largest.
            List<FieldItems> saved = new List<FieldItems>(filem1);
            // Starts at 0, so with an empty list the first new row gets id 1.
            int newid = 0;
            // Example: loaded ids 3 and 7 give newid 7, and two new rows then get 8 and 9 through
            // the pre-increment below.
            foreach (FieldItems f in saved)
                newid = Math.Max(newid, f.Id);
            // Cleared only after the copy above, which keeps the loaded entries for matching by
            // id.
            filem1.Clear();
            // Commits the cell being edited so its value is read below.
            dataGridView1.EndEdit();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {

                DataGridViewRow row = dataGridView1.Rows[i];
                // A row missing a name, extension or script is skipped, and this includes the
                // empty new-row line.
                if (row.Cells[0].Value == null)
                    continue;
                if (row.Cells[1].Value == null)
                    continue;
                if (row.Cells[2].Value == null)
                    continue;
                // A row with no id gives an empty string from Convert.ToString. No id text is
                // empty, so such a row finds no match and counts as new.
                FieldItems item = saved.Find(f => f.Id.ToString() == Convert.ToString(row.Cells[4].Value));
                if (item == null)
                    item = filem1.AddItems(++newid);
                else
                    filem1.Add(item);
                // The id is written back into the row so a second save matches this entry instead
                // of taking another new id.
                row.Cells[4].Value = item.Id.ToString();
                item.Caption = row.Cells[0].Value.ToString();
                item.Ext = row.Cells[1].Value.ToString();
                item.Pyfile = row.Cells[2].Value.ToString();
            }
            // Post is called once, after every row has been read into the list.
            filem1.Post();
        }
    }
}
