/*
 * Edits the MachineManger device list in a grid. On load the form fills the type menu, the two
 * communication-mode entries and the serial port list, then Display reads every record into rows.
 * Columns 0 and 6 are read-only captions set by double-clicking, which opens a context menu whose
 * buttons write the caption plus its id into hidden columns 7 and 8. Saving rewrites the whole
 * table from the grid and reloads it. Deleting removes one record by the hidden id in column 9 and
 * reloads at once.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using velveRex.Class;
using PLUManager.FormBase;
using System.Data;
using velveRex.PLUManager;
namespace PLUManager
{
    public class Machineedit : basegform
    {
        /// <summary>
        /// Last mouse-down position in grid coordinates. DoubleClick opens the context menus at
        /// this point, relying on MouseDown firing first for the same click.
        /// </summary>
        private System.Drawing.Point CurPoint;
        private System.Windows.Forms.ContextMenuStrip MctypeMenuStrip;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton appendbutton;
        private System.Windows.Forms.ToolStripButton deletebutton;
        private System.Windows.Forms.ToolStripButton savebutton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton RefreshButton;
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.ContextMenuStrip CmmModeMenuStrip;
        /// <summary>
        /// The code indexes the grid columns by number in this order: 0 type caption, 1 mcvalid, 2
        /// name, 3 host, 4 port, 5 baud rate, 6 mode caption, then hidden 7 type id, 8 mode id and
        /// 9 record id.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Mctypelst;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewComboBoxColumn SerialPortlst;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommModelst;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mctypeid;
        private System.Windows.Forms.DataGridViewTextBoxColumn CmmModeid;
        private System.Windows.Forms.DataGridViewTextBoxColumn idColumn;
        /// <summary>
        /// Database helper used for every read, delete and insert on this form.
        /// </summary>
        private DbClass db1 = new DbClass();
        private System.ComponentModel.IContainer components = null;
        public Machineedit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared click handler for the buttons of both context menus: the button text is the
        /// caption and its Tag is the id. The current cell's column picks the pair of cells, so a
        /// type button writes cells 0 and 7 and a mode button writes cells 6 and 8. A click while
        /// any other column is current changes nothing.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripButton b = (System.Windows.Forms.ToolStripButton)sender;
            DataGridViewRow Row = GridView1.CurrentRow;
            if (Row != null)
            {
                switch (GridView1.CurrentCell.ColumnIndex)
                {
                    case 0:
                        Row.Cells[0].Value = b.Text;
                        Row.Cells[7].Value = b.Tag.ToString();
                        break;
                    case 6:
                        Row.Cells[6].Value = b.Text;
                        Row.Cells[8].Value = b.Tag.ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the caption of the mode menu item whose Tag equals idx. With no match the raw id
        /// is shown, so a stored mode "5" displays as "5".
        /// </summary>
        private string GetModeCaption(string idx)
        {
            for (int i = 0; i < CmmModeMenuStrip.Items.Count; i++)
            {
                ToolStripItem it = CmmModeMenuStrip.Items[i];
                if (it.Tag.ToString() == idx)
                    return it.Text;
            }
            return idx;
        }


        /// <summary>
        /// Same lookup against the type menu, so RefreshMctype must have run first. A type id
        /// missing from MachineType appears as the number itself.
        /// </summary>
        private string GetCaption(string idx)
        {
            for (int i = 0; i < MctypeMenuStrip.Items.Count; i++)
            {
                ToolStripItem it = MctypeMenuStrip.Items[i];
                if (it.Tag.ToString() == idx)
                    return it.Text;
            }
            return idx;
        }

        /// <summary>
        /// Rebuilds every row from MachineManger ordered by id and discards unsaved grid edits.
        /// Captions come from the menus, while the raw ids go to hidden cells 7 to 9, which Post
        /// and delete read back.
        /// </summary>
        private void Display()
        {
            GridView1.Rows.Clear();
            DataTable table = db1.ReadRowsDataTable("select * from MachineManger order by id");
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow record = table.Rows[i];
                DataGridViewRow Row = new DataGridViewRow();
                Row.CreateCells(GridView1);
                Row.HeaderCell.Value = (i + 1).ToString();
                Row.Cells[0].Value = GetCaption(record["MachineTypeid"].ToString());
                Row.Cells[1].Value = record["mcvalid"].ToString();
                Row.Cells[2].Value = record["name"].ToString();
                Row.Cells[3].Value = record["host"].ToString();
                string s = record["comname"].ToString();
                // A stored port that is not on this computer's list stays null instead of raising
                // a combo-box error, so the next save stores an empty port name.
                if (SerialPortlst.Items.IndexOf(s) != -1)
                    Row.Cells[4].Value = s;
                Row.Cells[5].Value = record["baudrate"].ToString();
                Row.Cells[6].Value = GetModeCaption(record["mode"].ToString());
                Row.Cells[7].Value = record["MachineTypeid"].ToString();
                Row.Cells[8].Value = record["mode"].ToString();
                Row.Cells[9].Value = record["id"].ToString();
                GridView1.Rows.Add(Row);
            }
        }

        /// <summary>
        /// Deletes all MachineManger rows and inserts one per grid row that has a name, assigning
        /// ids from 0 in grid order, so saved ids change on every save: rows named "A", "", "B"
        /// become ids 0 and 1.
        /// </summary>
        private void Post()
        {
            int nextId = 0;
            GridView1.EndEdit();
            // All rows are rewritten in one transaction: a row that fails to insert leaves the
            // saved devices as they were.
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from MachineManger");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    DataGridViewRow row = GridView1.Rows[i];
                    string deviceName = row.Cells[2].Value.ToString();
                    if (string.IsNullOrEmpty(deviceName)) continue;
                    string s = "";
                    if (row.Cells[4].Value != null)
                        s = row.Cells[4].Value.ToString();
                    // Type id, mode and baud rate are inserted unquoted as numbers, while name,
                    // port, host and mcvalid pass through QuotedStr.
                    string sql = "insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid) Values(";
                    sql = sql + nextId.ToString() + ",";
                    sql = sql + PublicDefine.QuotedStr(deviceName) + ",";
                    sql = sql + row.Cells[7].Value.ToString() + ",";
                    sql = sql + row.Cells[8].Value.ToString() + ",";
                    sql = sql + PublicDefine.QuotedStr(s) + ",";
                    sql = sql + row.Cells[5].Value.ToString() + ",";
                    sql = sql + PublicDefine.QuotedStr(row.Cells[3].Value.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(row.Cells[1].Value.ToString()) + ")";
                    db1.PostRow(sql);
                    nextId++;
                }
            }
            catch (Exception ex)
            {
                db1.DataLayer1.RollbackTransaction();
                MessageBox.Show(ex.Message);
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        /// <summary>
        /// Rebuilds the type menu from MachineType and skips blank names. Each button's Tag holds
        /// the type id, and its click goes to MenuItem_Click.
        /// </summary>
        private void RefreshMctype()
        {
            MctypeMenuStrip.Items.Clear();
            DataTable table = db1.ReadRowsDataTable("select * from MachineType order by id");
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                string typeName = row["name"].ToString();
                if (string.IsNullOrEmpty(typeName)) continue;
                ToolStripButton Lsbt = new ToolStripButton(row["name"].ToString());
                Lsbt.Click += new EventHandler(MenuItem_Click);
                Lsbt.Tag = row["id"].ToString();
                MctypeMenuStrip.Items.Add(Lsbt);
            }
        }

        /// <summary>
        /// 通讯模式
        /// </summary>
        public void RefreshCmmMode()
        {
            // Two fixed entries, Ethernet and serial. Each Tag is the deviceoption value as an
            // integer string, which ends up in hidden cell 8 and is saved to the mode column.
            CmmModeMenuStrip.Items.Clear();
            ToolStripButton Sbt;
            Sbt = new ToolStripButton("以太网");
            Sbt.Click += new EventHandler(MenuItem_Click);
            Sbt.Tag = ((int)deviceoption.doUDP).ToString();
            CmmModeMenuStrip.Items.Add(Sbt);

            Sbt = new ToolStripButton("串口");
            Sbt.Click += new EventHandler(MenuItem_Click);
            Sbt.Tag = ((int)deviceoption.doCOM).ToString();
            CmmModeMenuStrip.Items.Add(Sbt);
        }

        /// <summary>
        /// Must run before Display, because GetCaption, GetModeCaption and the port check read the
        /// menus and port list filled here. The ports come from SerialPort.GetPortNames, so only
        /// ports present on this computer at load time are offered.
        /// </summary>
        private void InitData()
        {
            RefreshCmmMode();
            RefreshMctype();
            SerialPortlst.Items.Clear();
            String[] allports = SerialPort.GetPortNames();
            for (int i = 0; i < allports.Length; i++)
            {
                SerialPortlst.Items.Add(allports[i]);
            }
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            Display();
        }

        /// <summary>
        /// The menus and ports are loaded before the rows, because the rows look up their captions
        /// and ports in them.
        /// </summary>
        private void Machineedit_Load(object sender, EventArgs e)
        {
            InitData();
            RefreshButton_Click(sender, e);
        }

        /// <summary>
        /// The new row exists only in the grid until saved. Baud rate defaults to 115200, and mode
        /// defaults to Ethernet with its doUDP id in hidden cell 8. The id -1 marks a row with no
        /// record.
        /// </summary>
        private void appendbutton_Click(object sender, EventArgs e)
        {
            DataGridViewRow Row = new DataGridViewRow();
            Row.CreateCells(GridView1);
            Row.HeaderCell.Value = (GridView1.Rows.Count + 1).ToString();
            Row.Cells[0].Value = "";
            Row.Cells[1].Value = "";
            Row.Cells[2].Value = "";
            Row.Cells[3].Value = "";
            // No port yet: a value the port list does not hold makes the grid raise DataError.
            Row.Cells[4].Value = null;
            Row.Cells[5].Value = "115200";
            Row.Cells[6].Value = "以太网";
            Row.Cells[7].Value = "";
            Row.Cells[8].Value = ((int)deviceoption.doUDP).ToString();
            Row.Cells[9].Value = "-1";
            GridView1.Rows.Add(Row);
        }

        /// <summary>
        /// Reloads the matching menu first so that types edited elsewhere show, then opens it at
        /// the last mouse-down point. Only columns 0 and 6 react.
        /// </summary>
        private void GridView1_DoubleClick(object sender, EventArgs e)
        {
            DataGridViewRow Row = GridView1.CurrentRow;
            if (Row != null)
            {
                switch (GridView1.CurrentCell.ColumnIndex)
                {
                    case 0:
                        RefreshMctype();
                        MctypeMenuStrip.Show(GridView1, CurPoint);
                        break;
                    case 6:
                        RefreshCmmMode();
                        CmmModeMenuStrip.Show(GridView1, CurPoint);
                        break;
                }
            }
        }

        private void GridView1_MouseDown(object sender, MouseEventArgs e)
        {
            CurPoint = e.Location;
        }

        /// <summary>
        /// Reloading after saving shows the renumbered ids that Post assigned.
        /// </summary>
        private void savebutton_Click(object sender, EventArgs e)
        {
            Post();
            Display();
        }

        /// <summary>
        /// Deletes the record immediately without saving other edits, then reloads the grid, which
        /// drops any unsaved rows. A new row's id -1 matches no record, since Post numbers from 0.
        /// </summary>
        private void deletebutton_Click(object sender, EventArgs e)
        {
            DataGridViewRow Row = GridView1.CurrentRow;
            if (Row != null)
            {
                if (MessageBox.Show("确定要删除?", "删除提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    db1.DeleteRows("delete from MachineManger where id = " + Row.Cells["idColumn"].Value.ToString());
                    Display();
                }
            }
        }

        /// <summary>
        /// Frees the designer container, which owns the two context menus.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.MctypeMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.appendbutton = new System.Windows.Forms.ToolStripButton();
            this.deletebutton = new System.Windows.Forms.ToolStripButton();
            this.savebutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.RefreshButton = new System.Windows.Forms.ToolStripButton();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.CmmModeMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Mctypelst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialPortlst = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CommModelst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mctypeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CmmModeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // MctypeMenuStrip
            // 
            this.MctypeMenuStrip.Name = "contextMenuStrip1";
            this.MctypeMenuStrip.Size = new System.Drawing.Size(61, 4);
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
            this.toolStrip1.Size = new System.Drawing.Size(884, 35);
            this.toolStrip1.TabIndex = 13;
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
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Mctypelst,
            this.Column3,
            this.Column1,
            this.Column2,
            this.SerialPortlst,
            this.Column4,
            this.CommModelst,
            this.Mctypeid,
            this.CmmModeid,
            this.idColumn});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Location = new System.Drawing.Point(0, 35);
            this.GridView1.Name = "GridView1";
            this.GridView1.RowHeadersWidth = 60;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.Size = new System.Drawing.Size(884, 366);
            this.GridView1.TabIndex = 14;
            this.GridView1.DoubleClick += new System.EventHandler(this.GridView1_DoubleClick);
            this.GridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView1_MouseDown);
            // 
            // CmmModeMenuStrip
            // 
            this.CmmModeMenuStrip.Name = "CmmModeMenuStrip";
            this.CmmModeMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // Mctypelst
            // 
            this.Mctypelst.DataPropertyName = "text";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Silver;
            this.Mctypelst.DefaultCellStyle = dataGridViewCellStyle1;
            this.Mctypelst.HeaderText = "类别";
            this.Mctypelst.Name = "Mctypelst";
            this.Mctypelst.ReadOnly = true;
            this.Mctypelst.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Mctypelst.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Mctypelst.Width = 150;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "秤号";
            this.Column3.Name = "Column3";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "名称";
            this.Column1.Name = "Column1";
            this.Column1.Width = 200;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "IP地址";
            this.Column2.Name = "Column2";
            // 
            // SerialPortlst
            // 
            this.SerialPortlst.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.SerialPortlst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SerialPortlst.HeaderText = "串口名称";
            this.SerialPortlst.Name = "SerialPortlst";
            this.SerialPortlst.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SerialPortlst.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column4
            // 
            this.Column4.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column4.HeaderText = "波特率";
            this.Column4.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // CommModelst
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Silver;
            this.CommModelst.DefaultCellStyle = dataGridViewCellStyle2;
            this.CommModelst.HeaderText = "通讯模式";
            this.CommModelst.Name = "CommModelst";
            this.CommModelst.ReadOnly = true;
            this.CommModelst.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Mctypeid
            // 
            this.Mctypeid.HeaderText = "Mctypeid";
            this.Mctypeid.Name = "Mctypeid";
            this.Mctypeid.Visible = false;
            // 
            // CmmModeid
            // 
            this.CmmModeid.HeaderText = "CmmModeid";
            this.CmmModeid.Name = "CmmModeid";
            this.CmmModeid.Visible = false;
            // 
            // idColumn
            // 
            this.idColumn.HeaderText = "Column3";
            this.idColumn.Name = "idColumn";
            this.idColumn.Visible = false;
            // 
            // Machineedit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(884, 401);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Name = "Machineedit";
            this.Text = "设备编辑";
            this.Load += new System.EventHandler(this.Machineedit_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
