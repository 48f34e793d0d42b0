/*
 * Keeps the Weight table as one grid row per WeightNo. Load first builds 25 empty rows and then
 * fills names and descriptions from the database by index. Save deletes the whole table and
 * inserts every grid row back, using its index as the WeightNo. Send reads the saved table and
 * queues it as a unit-weight write task for the chosen scales. The name column is read-only, so
 * only descriptions are edited here, and names come only from the database.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using velveRex.Class;
using velveRex.Controls;
using PLUManager.FormBase;
using PLUManager.Properties;

namespace PLUManager
{
    /// <summary>
    /// Edits a fixed table of 25 weight units. The grid row index is the WeightNo.
    /// </summary>
    public class UnitSetting : basegform
    {
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridView GridView1;
        private ToolStripButton RefreshButton;
        private ToolStripButton savebutton;
        private ToolStripButton sendbutton;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator4;
        private IContainer components = null;
        private DbClass db1 = new DbClass();

        public UnitSetting()
        {
            InitializeComponent();
            Text = PublicDefine.translatelanguage1.TrMsg("Unit", "单位");
        }

        /// <summary>
        /// Overwrites both cells of each row that has a record, so a refresh discards typed changes
        /// on those rows.
        /// </summary>
        private void Display()
        {
            DataTable dataTable = db1.ReadRowsDataTable("select * from Weight order by WeightNo");
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                // WeightNo is used directly as the row index, so it must fall in 0–24, and
                // GenerateGridRows must have run first. Cells are not cleared here, so rows with
                // no record keep their current text.
                int index = Convert.ToInt32(dataRow["WeightNo"].ToString());
                GridView1.Rows[index].Cells[0].Value = dataRow["WeightName"].ToString();
                GridView1.Rows[index].Cells[1].Value = dataRow["description"].ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Always builds 25 rows. Headers run 1–25 while WeightNo runs 0–24, so header "1" is
        /// WeightNo 0.
        /// </summary>
        private void GenerateGridRows(DataGridView grid)
        {
            // Rows are added by hand, which needs the grid to have no data source.
            grid.DataSource = null;
            // Rows are appended, not replaced, so calling this twice would give 50 rows. It is
            // called only from the load handler.
            for (int i = 0; i < 25; i++)
            {
                var dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells(grid);
                dataGridViewRow.HeaderCell.Value = (i + 1).ToString();
                // Empty strings rather than null let Post call ToString on every cell.
                dataGridViewRow.Cells[0].Value= "";
                dataGridViewRow.Cells[1].Value = "";
                grid.Rows.Add(dataGridViewRow);
            }
        }

        private void InitializeComponent()
        {
            var dataGridViewCellStyle = new DataGridViewCellStyle();
            GridView1 = new DataGridView();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            toolStrip1 = new ToolStrip();
            RefreshButton = new ToolStripButton();
            savebutton = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            sendbutton = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize) GridView1).BeginInit();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            GridView1.AllowUserToAddRows = false;
            GridView1.AllowUserToDeleteRows = false;
            GridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridView1.Columns.AddRange(new DataGridViewColumn[]
            {
                dataGridViewTextBoxColumn2,
                Column1
            });
            GridView1.Dock = DockStyle.Fill;
            GridView1.Location = new System.Drawing.Point(0, 40);
            GridView1.Name = "GridView1";
            GridView1.RowHeadersWidth = 60;
            GridView1.RowTemplate.Height = 23;
            GridView1.Size = new System.Drawing.Size(705, 300);
            GridView1.TabIndex = 8;
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn2.DataPropertyName = "text";
            dataGridViewCellStyle.BackColor = System.Drawing.Color.Silver;
            dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle;
            dataGridViewTextBoxColumn2.HeaderText = "单位";
            dataGridViewTextBoxColumn2.MaxInputLength = 20;
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column1.DataPropertyName = "text1";
            Column1.HeaderText = "描述";
            Column1.Name = "Column1";
            Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                RefreshButton, savebutton, toolStripSeparator4, sendbutton
            });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(705, 40);
            toolStrip1.TabIndex = 7;
            toolStrip1.Text = "toolStrip1";
            RefreshButton.Image = Resources.Refresh;
            RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            RefreshButton.Name = "RefreshButton";
            RefreshButton.Size = new System.Drawing.Size(36, 37);
            RefreshButton.Text = "刷新";
            RefreshButton.TextImageRelation = TextImageRelation.ImageAboveText;
            RefreshButton.Click += RefreshButton_Click;
            savebutton.Image = Resources.Save;
            savebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            savebutton.Name = "savebutton";
            savebutton.Size = new System.Drawing.Size(36, 37);
            savebutton.Text = "保存";
            savebutton.TextImageRelation = TextImageRelation.ImageAboveText;
            savebutton.Click += savebutton_Click;
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 40);
            sendbutton.Image = Resources.Ok;
            sendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            sendbutton.Name = "sendbutton";
            sendbutton.Size = new System.Drawing.Size(60, 37);
            sendbutton.Text = "发送到秤";
            sendbutton.TextImageRelation = TextImageRelation.ImageAboveText;
            sendbutton.Click += sendbutton_Click;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            ClientSize = new System.Drawing.Size(705, 340);
            Controls.Add(GridView1);
            Controls.Add(toolStrip1);
            KeyPreview = true;
            Margin = new Padding(4, 4, 4, 4);
            Name = "UnitSetting";
            Text = "Unit";
            Load += new EventHandler(UnitSetting_Load);
            ((System.ComponentModel.ISupportInitialize) GridView1).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void Post()
        {
            // Commits an edit in progress, so the typed description is the value read below.
            GridView1.EndEdit();
            // The table is replaced by all 25 grid rows, empty ones included, with WeightNo set to
            // the row index.
            db1.DeleteRows("delete from Weight");
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                DataGridViewRow dataGridViewRow = GridView1.Rows[i];
                string sql = "insert into Weight (WeightNo,WeightName,description) Values(";
                // Row 3 is written with WeightNo 3 and the quoted name and description. Cell 0 can
                // hold only what Display loaded or the initial empty string.
                sql = sql + i + "," + PublicDefine.QuotedStr(dataGridViewRow.Cells[0].Value.ToString()) + "," +
                      PublicDefine.QuotedStr(dataGridViewRow.Cells[1].Value.ToString()) + ")";
                db1.PostRow(sql);
            }
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            Display();
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            // Save does not reload, so the grid keeps showing what was typed.
            Post();
        }

        private void sendbutton_Click(object sender, EventArgs e)
        {
            var communicateWindow = new CommunicateWindow(true);
            // A cancelled dialog sends nothing and does not read the database.
            if (communicateWindow.ShowDialog() == DialogResult.OK)
            {
                // The data comes from the database, so unsaved edits are not sent. The packaging
                // result is not checked, and the communication view is shown in every case.
                var dataTable = db1.ReadRowsDataTable("select * from Weight order by WeightNo");
                // The task that AddTask creates for the dialog's selected items is passed to the
                // packager together with the table.
                DataPackageClass.UnitWeightPackage(
                    PublicDefine.TaskManager1.AddTask(communicateWindow.Items, TaskOption.toWrite,
                        DeviceInterfaceOption.diOTUnitWeight), dataTable);
                base.RaiseCommunicateView();
            }
        }

        private void UnitSetting_Load(object sender, EventArgs e)
        {
            // The rows must exist before Display indexes into them.
            GenerateGridRows(GridView1);
            Display();
        }
    }
}
