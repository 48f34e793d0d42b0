/*
 * Edits custom barcode layouts kept in two tables: DefBarCodeItems holds one header row per layout
 * (id, name), and DefBarCodeItem holds that layout's segments, linked by Pid. The left grid lists
 * the headers. The right grid always has six segment rows, built once at load, which the Append,
 * Edit, Save and clear-menu paths fill and read by position. Save checks the typed number, maps it
 * to an id, deletes that id's header and segments, and inserts them again from the six rows. The
 * isEditMode flag, set only by Edit, tells Save whether to run the duplicate-name check, and
 * ControlButtons moves the toolbar between add, edit and idle states. Send reads every stored
 * segment and queues it for the scales chosen in a dialog.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using velveRex;
using velveRex.Controls;
using velveRex.Class;


#endregion

namespace PLUManager
{
    /// <summary>
    /// 自定义条码
    /// </summary>
    public class CustomDefBarCode : FormBase.basegform
    {
        /// <summary>
        /// Builds the controls first, then replaces the designer's window title with the text from
        /// the translation helper.
        /// </summary>
        public CustomDefBarCode()
        {
            InitializeComponent();

            // Clears the placeholder text that the designer puts in the total-length label.
            displaylabel.Text = "";
            this.Text =PublicDefine.translatelanguage1.TrMsg("CustomDefBarCode","自定义码");
        }

        /// <summary>
        /// Button states applied by ControlButtons.
        /// </summary>
        enum ButtonOption
        {
            /// <summary>
            /// The numeric values are not read anywhere here; ControlButtons only switches on the
            /// names.
            /// </summary>
            boAppend = 0,
            boEdit = 1,
            boNull = 2
        }

        /// <summary>
        /// Designer-created controls. GridView1 lists the layouts, and DefbarCodeGridView1 holds
        /// the six segment rows of the layout being edited.
        /// </summary>
        private System.Windows.Forms.ToolStripButton appendbutton;
        private System.Windows.Forms.DataGridViewTextBoxColumn checksum1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        /// <summary>
        /// Its columns are name1, len1, shift1, checksum1, Value1 and the hidden idValue, in that
        /// order. The code indexes cells 0 to 5 by that order, so reordering the columns changes
        /// what each index means.
        /// </summary>
        private System.Windows.Forms.DataGridView DefbarCodeGridView1;
        private System.Windows.Forms.ToolStripButton deletebutton;
        private System.Windows.Forms.Label displaylabel;
        private System.Windows.Forms.ToolStripButton editbutton;
        /// <summary>
        /// Its two columns bind by DataPropertyName to the name and id fields of the layout table.
        /// The id column is hidden but read by Edit and Delete.
        /// </summary>
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn idValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn len1;
        private System.Windows.Forms.DataGridViewTextBoxColumn name1;
        private System.Windows.Forms.TextBox nametext1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripButton refreshbutton;
        private System.Windows.Forms.ToolStripButton savebutton;
        private System.Windows.Forms.ToolStripButton sendbutton;
        private System.Windows.Forms.DataGridViewTextBoxColumn shift1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value1;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;

        //数据库连接
        DbClass db1 = new DbClass();

        /// <summary>
        /// One editor instance is created with the form and reused on every double-click of the
        /// segment grid.
        /// </summary>
        private DefbarCodeedit defbarcodeedt = new DefbarCodeedit();

        //定义数据变量
        DataTable dt = new DataTable();

        /// <summary>
        /// True only after Edit has loaded a layout. Append, Refresh, Send and the refresh at the
        /// end of Save all set it back to false.
        /// </summary>
        private bool isEditMode;

        private void appendbutton_Click(object sender, EventArgs e)
        {
            New();

            // A cleared edit mode makes save treat the entry as new and check for an existing
            // number.
            isEditMode = false;

            // The number box is blanked and focused so the new layout number can be typed straight
            // away. Its KeyPress filter admits only digits.
            nametext1.Text = "";
            nametext1.Focus();
        }

        /// <summary>
        /// Only the Edit, Append, Delete and Send buttons are switched here. Refresh and Save are
        /// never touched, so they keep whatever state they had.
        /// </summary>
        private void ControlButtons(ButtonOption mode)
        {
            switch (mode)
            {
                // While adding, only Append stays enabled among the buttons this method manages,
                // so a half-entered layout cannot be edited, deleted or sent.
                case ButtonOption.boAppend:

                    editbutton.Enabled = false;
                    deletebutton.Enabled = false;
                    sendbutton.Enabled = false;

                    appendbutton.Enabled = true;
 
                    break;

                // While editing, only Delete stays enabled among the buttons this method manages.
                case ButtonOption.boEdit:

                    editbutton.Enabled = false;

                    appendbutton.Enabled = false;

                    deletebutton.Enabled = true;
                    sendbutton.Enabled = false;

                    break;

                // Idle state: all managed buttons are enabled.
                case ButtonOption.boNull:

                    editbutton.Enabled = true;
                    appendbutton.Enabled = true;
                    
                    deletebutton.Enabled = true;
                    sendbutton.Enabled = true;

                    break;
            }
        }

        private void CustomDefBarCode_Load(object sender, EventArgs e)
        {
            // Reuses the refresh handler to bind the layout list, clear edit mode and put the
            // toolbar in the idle state.
            refreshbutton_Click(sender, e);
            // Runs after the layout list loads and only once, because each call appends six more
            // rows.
            GenerateGridRows(DefbarCodeGridView1);

            删除ToolStripMenuItem.Text =PublicDefine.translatelanguage1.TrMsg("Delete","删除");
        }

        private void DefbarCodeGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Passes the clicked segment row to the segment editor, then recomputes the total
            // length.
            DataGridViewRow row = DefbarCodeGridView1.CurrentRow;
            defbarcodeedt.Execute(row);
            // DisplayLabel rereads every row, so a length changed through the editor shows in the
            // total.
            DisplayLabel();

        }

        private void deletebutton_Click(object sender, EventArgs e)
        {
            string SQLStr = "";

            // Selection is counted before the fallback below. It is counted again afterwards so
            // the loop covers the row that was just selected.
            int count = GridView1.SelectedRows.Count;

            if (count == 0)
            {
                // With nothing selected, the current row is selected so Delete acts on the row the
                // user is on.
                if (GridView1.CurrentRow != null) GridView1.CurrentRow.Selected = true;
                count = GridView1.SelectedRows.Count;
            }

            if (GridView1.SelectedRows.Count > 0)
            {
                // Any answer other than No goes ahead with the delete.
                if (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("DelAsAsk", "Delete?"), PublicDefine.translatelanguage1.GetMsg("MessageBoxTitle", "Delete"),
                    MessageBoxButtons.YesNo) != DialogResult.No)
                {
                    // The loop bound is the count taken above. Rows are read by index from
                    // SelectedRows while the database is changed.
                    for (int i = 0; i < count; i++)
                    {
                        //用这个方式主要是其中有一行没有选择的话没有意义，只筛选选择的
                        DataGridViewRow row = GridView1.SelectedRows[i];

                        if (row != null)
                        {
                            // The layout id comes from the hidden id column bound to the layout
                            // table.
                            int layoutId = Convert.ToInt32(row.Cells["id"].Value.ToString());

                            // The layout header and its segments share the same id (Pid in
                            // DefBarCodeItem), so both are removed.
                            SQLStr = "delete from DefBarCodeItems where id = " + layoutId.ToString();

                            db1.PostRow(SQLStr);

                            SQLStr = "delete from DefBarCodeItem where Pid = " + layoutId.ToString();

                            db1.PostRow(SQLStr);

                        }

                    }
                }
               
                // The list is reloaded whenever a row was selected, even if the user answered No.
                // Reloading rebinds the grid and returns the toolbar to idle.
                refreshbutton_Click(sender, e);
            }
        }

        /// <summary>
        /// Cells[1] is the len1 column. A cell holding text that is not a whole number makes
        /// Convert.ToInt32 throw here.
        /// </summary>
        private void DisplayLabel()
        {
            int totalLength = 0;

            for (int i = 0; i < DefbarCodeGridView1.RowCount; i++)
            {
                // Every cell must hold a non-null value here. GenerateGridRows, New and the edit
                // and clear paths always set empty strings, never null.
                string len = DefbarCodeGridView1.Rows[i].Cells[1].Value.ToString();

                // Shows the total barcode length as the sum of the segment lengths, with blank
                // cells counting as 0. Lengths 2, 5 and 5 show 12.
                totalLength = totalLength + Convert.ToInt32(string.IsNullOrEmpty(len) ? "0" : len);
            }

            displaylabel.Text = totalLength.ToString();

        }

        /// <summary>
        /// The designer container owns the context menu, so disposing it releases the menu before
        /// the base form disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the current layout into the number box and the segment grid. The designer also
        /// wires this handler to a double-click on the layout list.
        /// </summary>
        private void editbutton_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = GridView1.CurrentRow;

            // The toolbar switches to the edit state before the null check, so it changes even
            // when no row is current.
            ControlButtons(ButtonOption.boEdit);

            if (row != null)
            {
                int i;

                int layoutId = Convert.ToInt32(row.Cells["id"].Value.ToString());

                // The stored name is the number text typed at save, such as "105", so it goes back
                // into the number box as it was.
                nametext1.Text = row.Cells["dataGridViewTextBoxColumn2"].Value.ToString();

                // This local table shadows the form's dt field, which stays bound to the layout
                // list.
                DataTable dt = db1.ReadRowsDataTable("select * from DefBarCodeItem where Pid = " + layoutId.ToString());

                // Rows are filled by position, so a layout can show at most the six rows created
                // by GenerateGridRows.
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    // Database fields map to grid cells in column order: Name, LenVal, ShiftVal,
                    // CheckSum, Value, then BarCodeType into the hidden idValue cell.
                    DefbarCodeGridView1.Rows[i].Cells[0].Value = dt.Rows[i]["Name"].ToString();
                    DefbarCodeGridView1.Rows[i].Cells[1].Value = dt.Rows[i]["LenVal"].ToString();
                    DefbarCodeGridView1.Rows[i].Cells[2].Value = dt.Rows[i]["ShiftVal"].ToString();
                    DefbarCodeGridView1.Rows[i].Cells[3].Value = dt.Rows[i]["CheckSum"].ToString();
                    DefbarCodeGridView1.Rows[i].Cells[4].Value = dt.Rows[i]["Value"].ToString();
                    DefbarCodeGridView1.Rows[i].Cells[5].Value = dt.Rows[i]["BarCodeType"].ToString();
                }

                if (dt.Rows.Count < 6)
                {
                    DataGridViewRow mrow = null;

                    // Rows left over from a previously shown layout are cleared, so they do not
                    // mix into this one.
                    for (i = dt.Rows.Count; i < DefbarCodeGridView1.Rows.Count; i++)
                    {

                        mrow = DefbarCodeGridView1.Rows[i];

                        if (mrow != null)
                        {
                            DefbarCodeGridView1.Rows[i].Cells[0].Value = "";
                            DefbarCodeGridView1.Rows[i].Cells[1].Value = "";
                            DefbarCodeGridView1.Rows[i].Cells[2].Value = "";
                            DefbarCodeGridView1.Rows[i].Cells[3].Value = "";
                            DefbarCodeGridView1.Rows[i].Cells[4].Value = "";
                            DefbarCodeGridView1.Rows[i].Cells[5].Value = "0";
                        }
                    }

                }

                // Set only after the grid is filled, so Save overwrites this layout's id without
                // the duplicate-name check.
                isEditMode = true;

                DisplayLabel();
            }


        }

        private void GenerateGridRows(DataGridView grid)
        {
            // The grid must be unbound before rows can be added by hand.
            grid.DataSource = null;

            // Creates the fixed six segment rows, numbered 1 to 6 in the row headers. New, the
            // edit handler and the clear menu work on these rows, so this must run once before
            // they are used.
            for (int i = 0; i < 6; i++)
            {
                DataGridViewRow newdataGridViewRow = new DataGridViewRow();
                // CreateCells builds one cell for each of the grid's columns, giving the six cells
                // set below.
                newdataGridViewRow.CreateCells(grid);

                newdataGridViewRow.HeaderCell.Value = (i + 1).ToString();
                newdataGridViewRow.Cells[0].Value = "";
                newdataGridViewRow.Cells[1].Value = "";
                newdataGridViewRow.Cells[2].Value = "";
                newdataGridViewRow.Cells[3].Value = "";
                newdataGridViewRow.Cells[4].Value = "";
                // The hidden type cell starts at "0" because Save writes it unquoted into
                // BarCodeType, and an empty string would leave that value slot blank in the SQL.
                newdataGridViewRow.Cells[5].Value = "0";

                grid.Rows.Add(newdataGridViewRow);
            }

        }

        /// <summary>
        /// Designer-generated layout: toolbar at the top, layout list docked left and the edit tab
        /// filling the rest. It also wires every event handler, including both grid double-clicks
        /// and the number box key filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDefBarCode));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.appendbutton = new System.Windows.Forms.ToolStripButton();
            this.editbutton = new System.Windows.Forms.ToolStripButton();
            this.deletebutton = new System.Windows.Forms.ToolStripButton();
            this.refreshbutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.savebutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.sendbutton = new System.Windows.Forms.ToolStripButton();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.DefbarCodeGridView1 = new System.Windows.Forms.DataGridView();
            this.name1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.len1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shift1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checksum1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.nametext1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.displaylabel = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DefbarCodeGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appendbutton,
            this.editbutton,
            this.deletebutton,
            this.refreshbutton,
            this.toolStripSeparator3,
            this.savebutton,
            this.toolStripSeparator4,
            this.sendbutton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(847, 40);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // appendbutton
            // 
            this.appendbutton.Image = global::PLUManager.Properties.Resources.New_file;
            this.appendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.appendbutton.Name = "appendbutton";
            this.appendbutton.Size = new System.Drawing.Size(36, 37);
            this.appendbutton.Text = "新增";
            this.appendbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.appendbutton.ToolTipText = "新增";
            this.appendbutton.Click += new System.EventHandler(this.appendbutton_Click);
            // 
            // editbutton
            // 
            this.editbutton.Image = global::PLUManager.Properties.Resources.Edit;
            this.editbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editbutton.Name = "editbutton";
            this.editbutton.Size = new System.Drawing.Size(36, 37);
            this.editbutton.Text = "编辑";
            this.editbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.editbutton.Click += new System.EventHandler(this.editbutton_Click);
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
            this.dataGridViewTextBoxColumn2,
            this.id});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.GridView1.Location = new System.Drawing.Point(0, 40);
            this.GridView1.Name = "GridView1";
            this.GridView1.ReadOnly = true;
            this.GridView1.RowHeadersWidth = 30;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.Size = new System.Drawing.Size(229, 355);
            this.GridView1.TabIndex = 7;
            this.GridView1.DoubleClick += new System.EventHandler(this.editbutton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(229, 40);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(618, 355);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.DefbarCodeGridView1);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(610, 329);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "编辑";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // DefbarCodeGridView1
            // 
            this.DefbarCodeGridView1.AllowUserToAddRows = false;
            this.DefbarCodeGridView1.AllowUserToDeleteRows = false;
            this.DefbarCodeGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DefbarCodeGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.name1,
            this.len1,
            this.shift1,
            this.checksum1,
            this.Value1,
            this.idValue});
            this.DefbarCodeGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.DefbarCodeGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DefbarCodeGridView1.Location = new System.Drawing.Point(3, 52);
            this.DefbarCodeGridView1.Name = "DefbarCodeGridView1";
            this.DefbarCodeGridView1.ReadOnly = true;
            this.DefbarCodeGridView1.RowHeadersWidth = 60;
            this.DefbarCodeGridView1.RowTemplate.Height = 23;
            this.DefbarCodeGridView1.Size = new System.Drawing.Size(604, 211);
            this.DefbarCodeGridView1.TabIndex = 14;
            this.DefbarCodeGridView1.DoubleClick += new System.EventHandler(this.DefbarCodeGridView1_DoubleClick);
            // 
            // name1
            // 
            this.name1.DataPropertyName = "name1";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.name1.DefaultCellStyle = dataGridViewCellStyle1;
            this.name1.HeaderText = "名称";
            this.name1.Name = "name1";
            this.name1.ReadOnly = true;
            this.name1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.name1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.name1.Width = 200;
            // 
            // len1
            // 
            this.len1.DataPropertyName = "len1";
            this.len1.HeaderText = "长度";
            this.len1.Name = "len1";
            this.len1.ReadOnly = true;
            this.len1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.len1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // shift1
            // 
            this.shift1.DataPropertyName = "shift1";
            this.shift1.HeaderText = "移位";
            this.shift1.Name = "shift1";
            this.shift1.ReadOnly = true;
            this.shift1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.shift1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // checksum1
            // 
            this.checksum1.DataPropertyName = "checksum1";
            this.checksum1.HeaderText = "奇偶检验";
            this.checksum1.Name = "checksum1";
            this.checksum1.ReadOnly = true;
            this.checksum1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.checksum1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Value1
            // 
            this.Value1.DataPropertyName = "Value1";
            this.Value1.HeaderText = "定值";
            this.Value1.Name = "Value1";
            this.Value1.ReadOnly = true;
            this.Value1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Value1.Width = 80;
            // 
            // idValue
            // 
            this.idValue.DataPropertyName = "idValue";
            this.idValue.HeaderText = "Column1";
            this.idValue.Name = "idValue";
            this.idValue.ReadOnly = true;
            this.idValue.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.nametext1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(604, 49);
            this.panel2.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(384, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(269, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "编号值必须在100～109之间";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nametext1
            // 
            this.nametext1.Location = new System.Drawing.Point(129, 13);
            this.nametext1.Name = "nametext1";
            this.nametext1.Size = new System.Drawing.Size(239, 21);
            this.nametext1.TabIndex = 1;
            this.nametext1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nametext1_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "自定义条码编号";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.displaylabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 263);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(604, 63);
            this.panel1.TabIndex = 11;
            // 
            // displaylabel
            // 
            this.displaylabel.AutoSize = true;
            this.displaylabel.Font = new System.Drawing.Font("宋体", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.displaylabel.Location = new System.Drawing.Point(270, 17);
            this.displaylabel.Name = "displaylabel";
            this.displaylabel.Size = new System.Drawing.Size(77, 30);
            this.displaylabel.TabIndex = 0;
            this.displaylabel.Text = "AAAA";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "name";
            this.dataGridViewTextBoxColumn2.HeaderText = "名称";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 20;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "Column1";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DataPropertyName = "name1";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.dataGridViewComboBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewComboBoxColumn1.HeaderText = "名称";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.Width = 200;
            // 
            // CustomDefBarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(847, 395);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CustomDefBarCode";
            this.Text = "ComstomBarCode";
            this.Load += new System.EventHandler(this.CustomDefBarCode_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DefbarCodeGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void nametext1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (8) get through. Text can still arrive by other means, so
            // save checks the value again.
            e.Handled = true;
            //判断是否输入的是数字，如果是Handled为false，如果是其他值，Handled为true
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
            {
                // Backspace is let through so typed digits can still be removed.
                e.Handled = false;
            }
        }

        private void New()
        {
            for (int i = 0; i < 6; i++)
            {
                // Indexes rows 0 to 5 directly, so the six rows from GenerateGridRows must already
                // exist.
                DataGridViewRow row = DefbarCodeGridView1.Rows[i];

                row.Cells[0].Value = "";
                row.Cells[1].Value = "";
                row.Cells[2].Value = "";
                row.Cells[3].Value = "";
                row.Cells[4].Value = "";
                row.Cells[5].Value = "0";

            }

            // Only the toolbar state changes here. The caller clears isEditMode and the number
            // box.
            ControlButtons(ButtonOption.boAppend);
        }

        private void refreshbutton_Click(object sender, EventArgs e)
        {
            // After a reload, the next save counts as new until Edit is pressed again.
            isEditMode = false;

            // Reloads every layout header ordered by id into the form's dt field.
            dt = db1.ReadRowsDataTable("select * from DefBarCodeItems order by id");

            // Binding replaces the grid's rows, so any selection or current row from before the
            // reload is lost.
            GridView1.DataSource = dt;

            // After a reload every managed button is enabled again.
            ControlButtons(ButtonOption.boNull);
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            int layoutId = 0;

            string SQLStr = "";

            DataGridViewRow row = null;

            try
            {
                // Empty input stops here before int.Parse runs. Non-numeric or overflowing text
                // makes int.Parse throw, and the catch below shows the same range message.
                if (string.IsNullOrEmpty(nametext1.Text.Trim()) ||
                     int.Parse(nametext1.Text.Trim()) > 109 || int.Parse(nametext1.Text.Trim()) < 100)
                {
                    // Input of 99 or 110 fails the range test and shows this message. Input of 100
                    // or 109 passes.
                    MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("RequireMessage", "编号值输入必须在100～109之间"));
                    return;
                }

            }
            catch
            {
                MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("RequireMessage", "编号值输入必须在100～109之间"));
                return;
            }

            // Layout numbers 100 to 109 map to ids 0 to 9, so entering 105 stores the layout
            // under id 5.
            layoutId = Convert.ToInt32(nametext1.Text.Trim()) - 100;//对编号的值做转换

            // With an empty layout list there is nothing to clash with, so the name check is
            // skipped.
            if (GridView1.RowCount > 0)
            {
                if (isEditMode)
                {
                    row = GridView1.CurrentRow;
                }
                else
                {
                    // Only new layouts are checked for an existing name. In edit mode the
                    // delete-then-insert below overwrites the layout with the same id.
                    SQLStr = "select * from DefBarCodeItems where name = " + PublicDefine.QuotedStr(nametext1.Text);

                    // The check matches on the stored name text, while the deletes below match on
                    // the id worked out from the trimmed number.
                    if (db1.ReadRowsCount(SQLStr) > 0)
                    {
                        MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("RequireMessage1", "添加的自定义条形码编码已存在") + nametext1.Text);
                        return;
                    }

                    // The row picked here is not used for the inserts, because the segment loop
                    // below reassigns row.
                    row = GridView1.Rows[GridView1.RowCount - 1];
                }
            }

            // Any existing layout with this id and all its segments are removed before inserting,
            // so saving an existing number replaces it instead of adding a second copy.
            SQLStr = "delete from DefBarCodeItems where id = " + layoutId.ToString();

            // The header is deleted and inserted again in the same way for both new and edited
            // layouts.
            db1.PostRow(SQLStr);

            SQLStr = "delete from DefBarCodeItem where Pid = " + layoutId.ToString();

            db1.PostRow(SQLStr);

            // The id is the number minus 100, and the name is the text as typed, untrimmed.
            SQLStr = "insert into DefBarCodeItems (id,name) Values(" + layoutId.ToString() + "," + PublicDefine.QuotedStr(nametext1.Text) + ")";

            db1.PostRow(SQLStr);

            // Every row of the segment grid is visited, which is six rows after GenerateGridRows.
            for (int i = 0; i < DefbarCodeGridView1.RowCount; i++)
            {
                row = DefbarCodeGridView1.Rows[i];

                // A blank length is treated as "0" so Convert.ToInt32 gets a number. A row with
                // length 5 is inserted, while a blank row is skipped.
                string len = string.IsNullOrEmpty(row.Cells["Len1"].Value.ToString()) ? "0" : row.Cells["Len1"].Value.ToString();

                // Only segments with a length above zero are stored. Blank rows count as length 0,
                // so a layout keeps just its filled rows.
                if (Convert.ToInt32(len) > 0)
                {
                    SQLStr = "insert into DefBarCodeItem (Pid,BarCodeType,Name,LenVal,ShiftVal,CheckSum,Value) Values(";
                    // The hidden idValue column holds the BarCodeType and goes in unquoted. Blank
                    // length, shift, check or value cells are written as 0.
                    SQLStr = SQLStr + layoutId.ToString() + "," +
                                      row.Cells["idValue"].Value.ToString() + "," +
                                      PublicDefine.QuotedStr(row.Cells["name1"].Value.ToString()) + "," +
                                      (string.IsNullOrEmpty(row.Cells["Len1"].Value.ToString()) ? "0" : row.Cells["Len1"].Value.ToString()) + "," +
                                      (string.IsNullOrEmpty(row.Cells["shift1"].Value.ToString()) ? "0" : row.Cells["shift1"].Value.ToString()) + "," +
                                      (string.IsNullOrEmpty(row.Cells["checksum1"].Value.ToString()) ? "0" : row.Cells["checksum1"].Value.ToString()) + "," +
                                      (string.IsNullOrEmpty(row.Cells["value1"].Value.ToString()) ? "0" : row.Cells["value1"].Value.ToString()) + ")";
                    // Each filled segment is posted as its own insert statement, linked to the
                    // header through Pid.
                    db1.PostRow(SQLStr);
                }
            }

            // The refresh that follows also sets the idle state and clears isEditMode, so after a
            // save the next save is treated as new.
            ControlButtons(ButtonOption.boNull);

            refreshbutton_Click(sender, e);

            // The segment grid still holds the saved rows, so the total is recomputed from them.
            DisplayLabel();
        }

        private void sendbutton_Click(object sender, EventArgs e)
        {
            // Leaving edit mode here means a save after sending runs the duplicate-name check
            // again.
            isEditMode = false;

            CommunicateWindow winForm = new CommunicateWindow(true);

            // Nothing is queued unless the scale selection dialog returns OK.
            if (winForm.ShowDialog() == DialogResult.OK)
            {
                // Sends every segment of every stored layout, ordered by Pid, not only the one on
                // screen.
                DataTable dt = db1.ReadRowsDataTable("select * from DefBarCodeItem order by Pid");

                // A write task for the chosen scales is created through the task manager and
                // passed, with the segment table, to DefBarCodePackage.
                DataPackageClass.DefBarCodePackage(PublicDefine.TaskManager1.AddTask(winForm.Items, TaskOption.toWrite, new DeviceInterfaceOption[] { DeviceInterfaceOption.diOTDefBarCode }),dt);

                RaiseCommunicateView();
            }

        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only rows selected in the segment grid are cleared. The layout list and the database
            // are not touched here.
            int count = DefbarCodeGridView1.SelectedRows.Count;

            // The total length label is not recomputed here, so it shows the old sum until the
            // next Edit, segment double-click or Save.
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    DataGridViewRow row = DefbarCodeGridView1.SelectedRows[i];

                    if (row != null)
                    {
                        // Clears the segment only in the grid. The database changes only when the
                        // layout is saved again.
                        DefbarCodeGridView1.SelectedRows[i].Cells[0].Value = "";
                        DefbarCodeGridView1.SelectedRows[i].Cells[1].Value = "";
                        DefbarCodeGridView1.SelectedRows[i].Cells[2].Value = "";
                        DefbarCodeGridView1.SelectedRows[i].Cells[3].Value = "";
                        DefbarCodeGridView1.SelectedRows[i].Cells[4].Value = "";
                        // The hidden type column goes back to "0", the same default used for new
                        // rows.
                        DefbarCodeGridView1.SelectedRows[i].Cells[5].Value = "0";

                    }
                }
            }


        }

    }
}
