/*
 * Edits the names of 99 groups that are stored in the PGroup table, where each grid row index is
 * also that group's groupid. On load the form builds 99 empty rows and then fills in the names
 * read from the database. Save writes every row back inside one transaction, updating or inserting
 * by row index. Send reads the saved table and queues it as a write task for the devices picked in
 * a communication dialog.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using velveRex.Class;
using velveRex.Controls;
using PLUManager.FormBase;

#endregion

namespace PLUManager
{
    public class Group : basegform
    {
        DataGridViewTextBoxColumn DepartmentPackage;
        DataGridView GridView1;
        ToolStripButton RefreshButton;
        ToolStripButton savebutton;
        ToolStripButton sendbutton;
        ToolStrip toolStrip1;
        ToolStripSeparator toolStripSeparator4;
        private IContainer components = null;

        /// <summary>
        /// The single data access object behind every read, every write and the save transaction.
        /// </summary>
        velveRex.Class.DbClass DB1 = new velveRex.Class.DbClass();

        public Group()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the translated title replaces the designer's
            // Text value of "Group".
            Text = PublicDefine.translatelanguage1.TrMsg("Group", "组");
        }

        /// <summary>
        /// Fills cells by treating groupid as the grid row index, so groupid must lie in 0..98 and
        /// the 99 rows must already exist. Rows with no database record keep their current text, so
        /// a refresh does not clear them.
        /// </summary>
        private void Display()
        {
            DataTable dataTable1 = DB1.ReadRowsDataTable("select * from PGroup order by groupid");

            // The rows come back sorted by groupid, but each record is placed by its own id, so
            // the sort order does not decide where a name appears.
            for (int i = 0; i < dataTable1.Rows.Count; i++)
            {
                DataRow row1 = dataTable1.Rows[i];
                // An empty or non-numeric id throws FormatException here. An id outside 0..98
                // throws on the row lookup below.
                int groupId = Convert.ToInt32(row1["groupid"].ToString());
                string groupName = row1["groupname"].ToString();
                // groupid 5 lands in row 5, whose header reads "6".
                GridView1.Rows[groupId].Cells[0].Value = groupName;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DataSource is cleared because rows cannot be added by hand to a bound grid. Row headers
        /// are one-based: row i shows i + 1.
        /// </summary>
        private void GenerateGridRows(DataGridView grid)
        {
            grid.DataSource = null;
            // 99 is the fixed group count that Display indexes into and that Post writes back.
            for (int i = 0; i < 99; i++)
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells(grid);
                dataGridViewRow.HeaderCell.Value = (i + 1).ToString();
                dataGridViewRow.Cells[0].Value = "";

                grid.Rows.Add(dataGridViewRow);
            }
        }

        private void Group_Load(object sender, EventArgs e)
        {
            // Rows must be built before Display indexes into them.
            GenerateGridRows(GridView1);
            Display();
        }

        /// <summary>
        /// Builds a single text column that takes at most 20 characters. Adding and deleting rows
        /// is turned off, so the grid keeps exactly the generated rows.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            RefreshButton = new ToolStripButton();
            savebutton = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            sendbutton = new ToolStripButton();
            GridView1 = new DataGridView();
            DepartmentPackage = new DataGridViewTextBoxColumn();
            toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (GridView1)).BeginInit();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[]
                {RefreshButton, savebutton, toolStripSeparator4, sendbutton});
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(496, 40);
            toolStrip1.TabIndex = 6;
            toolStrip1.Text = "toolStrip1";
            // 
            // RefreshButton
            // 
            RefreshButton.Image = global::PLUManager.Properties.Resources.Refresh;
            RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            RefreshButton.Name = "RefreshButton";
            RefreshButton.Size = new System.Drawing.Size(36, 37);
            RefreshButton.Text = "刷新";
            RefreshButton.TextImageRelation = TextImageRelation.ImageAboveText;
            RefreshButton.Click += new EventHandler(RefreshButton_Click);
            // 
            // savebutton
            // 
            savebutton.Image = global::PLUManager.Properties.Resources.Save;
            savebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            savebutton.Name = "savebutton";
            savebutton.Size = new System.Drawing.Size(36, 37);
            savebutton.Text = "保存";
            savebutton.TextImageRelation = TextImageRelation.ImageAboveText;
            savebutton.Click += new EventHandler(savebutton_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 40);
            // 
            // sendbutton
            // 
            sendbutton.Image = global::PLUManager.Properties.Resources.Ok;
            sendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            sendbutton.Name = "sendbutton";
            sendbutton.Size = new System.Drawing.Size(60, 37);
            sendbutton.Text = "发送到秤";
            sendbutton.TextImageRelation = TextImageRelation.ImageAboveText;
            sendbutton.Click += new EventHandler(sendbutton_Click);
            // 
            // GridView1
            // 
            GridView1.AllowUserToAddRows = false;
            GridView1.AllowUserToDeleteRows = false;
            GridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridView1.Columns.AddRange(new DataGridViewColumn[]
                {DepartmentPackage});
            GridView1.Dock = DockStyle.Fill;
            GridView1.Location = new System.Drawing.Point(0, 40);
            GridView1.Name = "GridView1";
            GridView1.RowHeadersWidth = 60;
            GridView1.RowTemplate.Height = 23;
            GridView1.Size = new System.Drawing.Size(496, 286);
            GridView1.TabIndex = 7;
            // 
            // DepartmentPackage
            // 
            DepartmentPackage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DepartmentPackage.DataPropertyName = "DepartmentPackage";
            DepartmentPackage.HeaderText = "内容";
            DepartmentPackage.MaxInputLength = 20;
            DepartmentPackage.Name = "DepartmentPackage";
            DepartmentPackage.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Group
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(496, 326);
            Controls.Add(GridView1);
            Controls.Add(toolStrip1);
            KeyPreview = true;
            Margin = new Padding(4, 4, 4, 4);
            Name = "Group";
            Text = "Group";
            Load += new EventHandler(Group_Load);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (GridView1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void Post()
        {
            // Commits the cell still being edited so its text is included in the save.
            GridView1.EndEdit();

            // Every update and insert in the loop below runs inside this one transaction.
            DB1.DataLayer1.BeginTransaction();

            try
            {
                // All 99 rows are written, each with its row index as groupid; empty cells are
                // stored as empty names.
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    string sql = "";
                    DataGridViewRow dataGridViewRow = GridView1.Rows[i];
                    string groupName = string.Empty;

                    // A null cell is saved as an empty name instead of failing on ToString.
                    if (dataGridViewRow.Cells[0].Value == null)
                    {
                        groupName = "";
                    }
                    else
                    {
                        groupName = dataGridViewRow.Cells[0].Value.ToString();
                    }

                    // Updates when the id exists and inserts otherwise, so every row's id ends up
                    // with a record.
                    if (
                        DB1.ReadRowsCount("select groupid from pgroup where groupid = " +
                                        i.ToString()) > 0)
                    {
                        // The name goes through PublicDefine.QuotedStr, while the id is a loop
                        // integer and is appended directly.
                        sql = "update pgroup set groupName = " +
                                    PublicDefine.QuotedStr(groupName) +
                                    " where groupid = " +
                                    i.ToString();
                        DB1.PostRow(sql);
                    }
                    else
                    {
                        sql = "insert into pgroup (groupid,groupName) Values(";
                        sql = sql + i.ToString() + "," + PublicDefine.QuotedStr(groupName) + ")";
                        DB1.PostRow(sql);
                    }
                }
            }
            catch (Exception ex)
            {
                DB1.DataLayer1.RollbackTransaction();
                // The first failing statement ends the loop, so no later rows are attempted, and
                // its message is shown.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                DB1.DataLayer1.CommitTransaction();
            }
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            Display();
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            Post();
        }

        private void sendbutton_Click(object sender, EventArgs e)
        {
            CommunicateWindow communicateForm =
                new CommunicateWindow(true);

            // If the dialog is cancelled, nothing is read or queued.
            if (communicateForm.ShowDialog() == DialogResult.OK)
            {
                // Reads from the database, not the grid, so unsaved edits are not sent.
                DataTable dataTable1 = DB1.ReadRowsDataTable("select * from pgroup order by groupid");

                // AddTask receives the dialog's selected Items, the write option and the group
                // interface option. The task it returns and the saved rows are then passed to
                // GroupPackage.
                DataPackageClass.GroupPackage(
                    PublicDefine.TaskManager1.AddTask(communicateForm.Items, TaskOption.toWrite,
                        new DeviceInterfaceOption[] {DeviceInterfaceOption.diOTGroup}),
                    dataTable1);

                // This is reached only after a task has been queued.
                RaiseCommunicateView();
            }
        }
    }
}
