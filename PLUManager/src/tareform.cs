/*
 * Edits the tare table through an unbound grid that is rebuilt from the database on load, refresh,
 * save and delete. Append adds a row in memory with the next free id, and a double-click puts the
 * toolbar in the edit state. Save rewrites the table from the grid and reloads it, and delete
 * removes one record straight from the database and reloads. Send queues the stored table as a
 * tare-table write for the chosen scales. ControlButtons turns delete and send off after an append
 * or a double-click, because both act on the database rather than on the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using velveRex.Class;
using velveRex.Controls;
using PLUManager.FormBase;
using PLUManager.Properties;

namespace PLUManager
{
    /// <summary>
    /// Edits the tare list in a grid: column 0 is the id, column 1 the name, column 2 the tare
    /// weight. Saving rewrites the whole table from the grid.
    /// </summary>
    public class tareform : basegform
    {
        private ToolStripButton appendbutton;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private ToolStripButton deletebutton;
        private DataGridView GridView1;
        private DataGridViewTextBoxColumn idColumn;
        private ToolStripButton RefreshButton;
        private ToolStripButton savebutton;
        private ToolStripButton sendbutton;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator4;
        private IContainer components = null;
        private DbClass db1 = new DbClass();

        public tareform()
        {
            InitializeComponent();
            Text = PublicDefine.translatelanguage1.TrMsg("TareView", "皮重");
        }

        /// <summary>
        /// Example: with ids 1, 2 and 5 in three rows, the new row gets header 4 and id 6. An empty
        /// grid gives id 1, and ids that are not integers are ignored when finding the largest.
        /// </summary>
        private void appendbutton_Click(object sender, EventArgs e)
        {
            var dataGridViewRow = new DataGridViewRow();
            dataGridViewRow.CreateCells(GridView1);
            // The header is the row count plus one; the id is one above the largest id in the grid,
            // so after a delete it does not repeat an id that is still there.
            int newId = 0;
            foreach (DataGridViewRow row in GridView1.Rows)
            {
                int rowId;
                // Convert.ToString turns a null cell into an empty string, which fails TryParse
                // and is skipped.
                if (int.TryParse(Convert.ToString(row.Cells[0].Value), out rowId) && rowId > newId)
                    newId = rowId;
            }
            dataGridViewRow.HeaderCell.Value = (GridView1.Rows.Count + 1).ToString();
            dataGridViewRow.Cells[0].Value = (newId + 1).ToString();
            // Name and weight start empty, and Post skips the row until both are filled in.
            dataGridViewRow.Cells[1].Value = "";
            dataGridViewRow.Cells[2].Value = "";
            GridView1.Rows.Add(dataGridViewRow);
            // Delete and send stay off until save or refresh. Delete reloads the grid from the
            // database, and send reads the database, so neither would see unsaved rows.
            ControlButtons(ButtonOption.boAppend);
        }

        /// <summary>
        /// Switches the toolbar buttons for a state. Save and refresh are never changed here, so
        /// they stay enabled in every state and are the way back to boNull.
        /// </summary>
        private void ControlButtons(ButtonOption mode)
        {
            switch (mode)
            {
                case ButtonOption.boAppend:
                    deletebutton.Enabled = false;
                    sendbutton.Enabled = false;
                    appendbutton.Enabled = true;
                    return;
                // Editing an existing row also blocks append, so the only way out is to save or
                // refresh.
                case ButtonOption.boEdit:
                    appendbutton.Enabled = false;
                    deletebutton.Enabled = false;
                    sendbutton.Enabled = false;
                    return;
                case ButtonOption.boNull:
                    appendbutton.Enabled = true;
                    deletebutton.Enabled = true;
                    sendbutton.Enabled = true;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Acts on the database at once and then reloads, so any other unsaved grid changes are
        /// lost. The button is enabled only in the boNull state.
        /// </summary>
        private void deletebutton_Click(object sender, EventArgs e)
        {
            var currentRow = GridView1.CurrentRow;
            if (currentRow != null &&
                MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("DeleteMessage", "确定要删除?"),
                    PublicDefine.translatelanguage1.GetMsg("DeleteHint", "删除提示"), MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
            {
                // Example: id 7 gives "where id = 7", while id A1 is passed through QuotedStr.
                string id = currentRow.Cells[0].Value.ToString();
                int numericId;
                // A numeric id goes into the statement unquoted in invariant form; any other id
                // goes in quoted.
                db1.DeleteRows("delete from taretable where id = " +
                               (int.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out numericId)
                                   ? numericId.ToString(CultureInfo.InvariantCulture)
                                   : PublicDefine.QuotedStr(id)));
                Display();
            }
        }

        private void Display()
        {
            // Rebuilds the grid from the database, so any unsaved edits in it are dropped.
            GridView1.Rows.Clear();
            DataTable dataTable = db1.ReadRowsDataTable("select * from taretable order by id");
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = dataTable.Rows[i];
                var dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells(GridView1);
                // Headers are renumbered from 1 to n on each load, independent of the stored ids.
                dataGridViewRow.HeaderCell.Value = (i + 1).ToString();
                dataGridViewRow.Cells[0].Value = dataRow["id"].ToString();
                dataGridViewRow.Cells[1].Value = dataRow["name"].ToString();
                dataGridViewRow.Cells[2].Value = dataRow["tareweight"].ToString();
                GridView1.Rows.Add(dataGridViewRow);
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
        /// Any double-click on the grid, even one that changes nothing, puts the toolbar in the
        /// edit state.
        /// </summary>
        private void GridView1_DoubleClick(object sender, EventArgs e)
        {
            ControlButtons(ButtonOption.boEdit);
        }

        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            appendbutton = new ToolStripButton();
            deletebutton = new ToolStripButton();
            savebutton = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            RefreshButton = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            sendbutton = new ToolStripButton();
            GridView1 = new DataGridView();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            idColumn = new DataGridViewTextBoxColumn();
            toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) GridView1).BeginInit();
            SuspendLayout();
            toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                appendbutton, deletebutton, savebutton, toolStripSeparator4, RefreshButton, toolStripSeparator1,
                sendbutton
            });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(554, 40);
            toolStrip1.TabIndex = 10;
            toolStrip1.Text = "toolStrip1";
            appendbutton.Image = Resources.Add;
            appendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            appendbutton.Name = "appendbutton";
            appendbutton.Size = new System.Drawing.Size(36, 37);
            appendbutton.Text = "新增";
            appendbutton.TextImageRelation = TextImageRelation.ImageAboveText;
            appendbutton.Click += appendbutton_Click;
            deletebutton.Image = Resources.Delete;
            deletebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            deletebutton.Name = "deletebutton";
            deletebutton.Size = new System.Drawing.Size(36, 37);
            deletebutton.Text = "删除";
            deletebutton.TextImageRelation = TextImageRelation.ImageAboveText;
            deletebutton.Click += deletebutton_Click;
            savebutton.Image = Resources.Save;
            savebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            savebutton.Name = "savebutton";
            savebutton.Size = new System.Drawing.Size(36, 37);
            savebutton.Text = "保存";
            savebutton.TextImageRelation = TextImageRelation.ImageAboveText;
            savebutton.Click += savebutton_Click;
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 40);
            RefreshButton.Image = Resources.Refresh;
            RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            RefreshButton.Name = "RefreshButton";
            RefreshButton.Size = new System.Drawing.Size(36, 37);
            RefreshButton.Text = "刷新";
            RefreshButton.TextImageRelation = TextImageRelation.ImageAboveText;
            RefreshButton.Click += RefreshButton_Click;
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            sendbutton.Image = Resources.Ok;
            sendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            sendbutton.Name = "sendbutton";
            sendbutton.Size = new System.Drawing.Size(60, 37);
            sendbutton.Text = "发送到秤";
            sendbutton.TextImageRelation = TextImageRelation.ImageAboveText;
            sendbutton.Click += sendbutton_Click;
            GridView1.AllowUserToAddRows = false;
            GridView1.AllowUserToDeleteRows = false;
            GridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridView1.Columns.AddRange(new DataGridViewColumn[]
            {
                dataGridViewTextBoxColumn2,
                Column1,
                idColumn
            });
            GridView1.Dock = DockStyle.Fill;
            GridView1.Location = new System.Drawing.Point(0, 40);
            GridView1.Name = "GridView1";
            GridView1.RowHeadersWidth = 60;
            GridView1.RowTemplate.Height = 23;
            GridView1.Size = new System.Drawing.Size(554, 270);
            GridView1.TabIndex = 11;
            GridView1.DoubleClick += GridView1_DoubleClick;
            dataGridViewTextBoxColumn2.DataPropertyName = "text";
            dataGridViewTextBoxColumn2.HeaderText = "编号";
            dataGridViewTextBoxColumn2.MaxInputLength = 20;
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column1.HeaderText = "名称";
            Column1.Name = "Column1";
            idColumn.HeaderText = "皮重";
            idColumn.Name = "idColumn";
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(554, 310);
            Controls.Add(GridView1);
            Controls.Add(toolStrip1);
            KeyPreview = true;
            Margin = new Padding(4, 4, 4, 4);
            Name = "tareform";
            Text = "tareform";
            Load += new EventHandler(tareform_Load);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) GridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void Post()
        {
            // Commits the cell being edited so its value is read below.
            GridView1.EndEdit();
            // The table is emptied first, so a grid row that fails the check below is not kept at
            // all.
            db1.DeleteRows("delete from taretable");
            // Grid order decides only the insert order. The stored id comes from column 0, not
            // from the row index as in the unit table.
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                DataGridViewRow dataGridViewRow = GridView1.Rows[i];
                // Display and append set every cell to a string, which is why ToString is called
                // here without a null check.
                string id = dataGridViewRow.Cells[0].Value.ToString();
                // A row is written only when id, name and weight are all non-empty.
                if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(dataGridViewRow.Cells[2].Value.ToString()) &&
                    !string.IsNullOrEmpty(dataGridViewRow.Cells[1].Value.ToString()))
                {
                    // Example: "1,5" does not parse, because NumberStyles.Float allows a decimal
                    // point but no thousands separator, so it is stored as quoted text. "2e3"
                    // parses and is written as 2000.
                    string weight = dataGridViewRow.Cells[2].Value.ToString();
                    double tareWeight;
                    string sql = "insert into taretable (id,name,tareweight) Values(";
                    // The weight is parsed with invariant culture. "1.5" is written as the number
                    // 1.5, and text that does not parse is written quoted.
                    sql = sql + PublicDefine.QuotedStr(id) + "," +
                          PublicDefine.QuotedStr(dataGridViewRow.Cells[1].Value.ToString()) + "," +
                          (double.TryParse(weight, NumberStyles.Float, CultureInfo.InvariantCulture, out tareWeight)
                              ? tareWeight.ToString(CultureInfo.InvariantCulture)
                              : PublicDefine.QuotedStr(weight)) + ")";
                    db1.PostRow(sql);
                }
            }
        }

        /// <summary>
        /// Reloading drops unsaved rows, so the grid again matches the database and delete and send
        /// can be enabled.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            Display();
            ControlButtons(ButtonOption.boNull);
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            Post();
            // Reload so the grid shows what was actually stored, then enable every button again.
            Display();
            ControlButtons(ButtonOption.boNull);
        }

        private void sendbutton_Click(object sender, EventArgs e)
        {
            // An empty grid sends nothing. Otherwise the rows sent are read from the database, not
            // from the grid.
            if (GridView1.Rows.Count == 0)
            {
                return;
            }
            // A cancelled dialog ends the send without reading the database.
            var communicateWindow = new CommunicateWindow(true);
            if (communicateWindow.ShowDialog() == DialogResult.OK)
            {
                // There is no order by here, unlike Display, so rows reach the packager in
                // whatever order the database returns them.
                var dataTable = db1.ReadRowsDataTable("select * from taretable");
                // The communication view is shown only when packaging reports success.
                if (DataPackageClass.TareTablePackage(
                    PublicDefine.TaskManager1.AddTask(communicateWindow.Items, TaskOption.toWrite,
                        DeviceInterfaceOption.diOTareTable), dataTable))
                {
                    base.RaiseCommunicateView();
                }
            }
        }

        private void tareform_Load(object sender, EventArgs e)
        {
            Display();
        }

        /// <summary>
        /// Toolbar states used by ControlButtons.
        /// </summary>
        private enum ButtonOption
        {
            /// <summary>
            /// Entered after append, when the grid may hold new rows not yet saved.
            /// </summary>
            boAppend,
            /// <summary>
            /// Entered on a double-click, when an existing row may have been changed.
            /// </summary>
            boEdit,
            /// <summary>
            /// The grid matches the database, after load, refresh or save, and every button that
            /// ControlButtons manages is on.
            /// </summary>
            boNull
        }
    }
}
