/*
 * Shows the shared task manager's device tasks in a grid and stores the data that successful read
 * tasks return. A caller runs Execute, which clears the grid and subscribes to the manager's
 * complete, progress, refresh and error events. The first timer1 tick then adds one row per queued
 * task and starts the manager. Each handler moves onto the grid's thread, finds its row with
 * IndexOf by the task ID in the row header, and updates status, progress, error text or colour. A
 * completed read hands its device data to one shared SavePackageClass. The close button asks the
 * manager to stop, FormClosing refuses until it reports closed, timer2 keeps asking and then
 * closes the form, and FormClosed removes the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Threading;

using velrilia;
using velveRex.Class;
using PLUManager.FormBase;

namespace velveRex.Controls
{
    /// <summary>
    /// Status window for the shared task manager, showing one grid row per task. It is filled from
    /// the manager's events and stays open until every task has stopped.
    /// </summary>
    public class CommunicateView : basegform
    {
        private System.Windows.Forms.DataGridViewTextBoxColumn errorid;
        private System.Windows.Forms.DataGridViewTextBoxColumn errtext;
        private System.Windows.Forms.DataGridViewTextBoxColumn modecol;
        private System.Windows.Forms.DataGridViewTextBoxColumn namecol;
        private System.Windows.Forms.DataGridViewTextBoxColumn progresscol;
        private System.Windows.Forms.DataGridViewTextBoxColumn statuscol;
        private System.Windows.Forms.DataGridViewTextBoxColumn tasknamecol;
        /// <summary>
        /// Every row is keyed by its header cell, which holds the task ID as text. Cells 0 to 6
        /// follow the column order set in InitializeComponent, and each handler writes to those
        /// indexes directly.
        /// </summary>
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// Used as a one-shot: Execute enables it and its tick disables it again before listing and
        /// starting the tasks.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Polls after the close button is pressed and repeats Stop until the manager reports
        /// closed.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Owns both timers, which are created with this container, so Dispose releases them
        /// through it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls and hooks up the handlers. The grid stays empty until Execute and
        /// the first timer1 tick.
        /// </summary>
        public CommunicateView()
        {
            InitializeComponent();
            // Both timers start off. Execute turns on timer1, and the close button turns on
            // timer2.
            timer1.Enabled = false;
            timer2.Enabled = false;
        }

        /// <summary>
        /// Creates one row for a task, or does nothing if that ID already has a row. Progress and
        /// both error cells start empty and are filled later by the progress, error and complete
        /// handlers.
        /// </summary>
        private void AddRow(devicesitem e)
        {

            // The row header holds the task ID and serves as the lookup key for IndexOf. An ID
            // already shown is skipped, so the list can be rebuilt without duplicating rows.
            if (IndexOf(GridView1, e.ID.ToString()) == null)
            {
                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                row.CreateCells(GridView1);
                row.HeaderCell.Value = e.ID.ToString();
                // Cell indexes follow the column order in InitializeComponent: name, status,
                // progress, device, mode, error id, error text.
                row.Cells[0].Value = e.TaskCaption;
                row.Cells[1].Value = e.Status.ToString();
                row.Cells[2].Value = "";
                string deviceText = "";
                // A mode other than UDP or COM leaves the device column empty.
                switch (e.Machine.Mode)
                {
                    case deviceoption.doUDP:
                        // For example, ScaleNum 3, Address A and Name N give "3 UDP:(A) N". The
                        // COM case has the same shape with PortName in the brackets.
                        deviceText = e.Machine.ScaleNum + " UDP:(" + e.Machine.Address + ") " + e.Machine.Name;
                        break;
                    case deviceoption.doCOM:
                        deviceText = e.Machine.ScaleNum + " COM:(" + e.Machine.PortName + ") " + e.Machine.Name;
                        break;
                }
                row.Cells[3].Value = deviceText;
                // The mode column shows the enum member's name, such as doUDP, while the device
                // column shows the readable form built above.
                row.Cells[4].Value = e.Machine.Mode.ToString();
                row.Cells[5].Value = "";
                row.Cells[6].Value = "";
                GridView1.Rows.Add(row);
            }
        }

        /// <summary>
        /// Stop is only requested here. timer2 polls until the manager reports closed and then
        /// closes the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Shows the translated exit message while the manager shuts down, which may take
            // several timer2 ticks.
            label1.Text = PublicDefine.translatelanguage1.GetMsg("exittasking", "正在退出任务，请稍等...");
            // Stop is not waited on here. Whether the manager has closed is checked by timer2,
            // which also calls Stop again.
            PublicDefine.TaskManager1.Stop();
            timer2.Enabled = true;
        }

        private void CommunicateView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused, including from the window's close box, until the task manager
            // reports closed. timer2 then calls Close again once that holds.
            if (!PublicDefine.TaskManager1.IsClosed)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Unsubscribes the same four handlers that Execute added, so a later view can subscribe
        /// without this closed form still receiving calls.
        /// </summary>
        private void CommunicateView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A closed view lets go of the shared task manager; Execute takes its events again.
            PublicDefine.TaskManager1.OnComplete -= new EventDeviceOnComplete(this.TaskManager1_OnComplete);
            PublicDefine.TaskManager1.OnProgress -= new EventDeviceOnProgress(this.TaskManager1_OnProgress);
            PublicDefine.TaskManager1.OnRefresh -= new EventOnComplete(this.TaskManager1_OnRefresh);
            PublicDefine.TaskManager1.OnError -= new EventDeviceOnError(this.TaskManager1_OnError);
        }

        private void CommunicateView_Load(object sender, EventArgs e)
        {
            // With no queued tasks there is nothing to show, so the form closes as soon as it
            // loads.
            if (PublicDefine.TaskManager1.Items.Count == 0)
            {
                this.Close();
            }
            // Each load re-enables the close button and clears the status line left from an
            // earlier run.
            button1.Enabled = true;
            label1.Text = "";
            velveRex.Class.PublicDefine.translatelanguage1.Execute("PUBLIC", this);
        }

        /// <summary>
        /// Only rows still in progress are recoloured. Rows already finished as OK or Fail keep the
        /// colours set in TaskManager1_OnComplete.
        /// </summary>
        private void Display()
        {
            // Walks CurrentlyItems, not Items, so only the tasks the manager reports as current
            // are touched on each refresh.
            for (int i = 0; i < PublicDefine.TaskManager1.CurrentlyItems.Count; i++)
            {

                devicesitem curDevice = PublicDefine.TaskManager1.CurrentlyItems[i];
                // A task with no row is skipped. This happens for any ID that RefreshTaskList did
                // not add.
                System.Windows.Forms.DataGridViewRow gridrow = IndexOf(GridView1, curDevice.ID.ToString());
                if ((gridrow != null) && (curDevice.Status != devicestatusoption.dtoFail) && (curDevice.Status != devicestatusoption.dtoOK))
                {
                    gridrow.Cells[1].Value = curDevice.Status.ToString();
                    // In-progress rows get a dark goldenrod background with lavender text. This
                    // differs from the OK (PeachPuff/green) and Fail (Info/red) colours set on
                    // completion.
                    gridrow.DefaultCellStyle.BackColor = System.Drawing.Color.DarkGoldenrod;
                    gridrow.DefaultCellStyle.ForeColor = Color.Lavender;
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container's timers only on an explicit dispose, and then lets the base
            // form dispose itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows are cleared here, but listing and starting the tasks wait for the first timer1
        /// tick, which runs from the message loop. The view takes the task manager's events from
        /// here until it closes.
        /// </summary>
        public void Execute()
        {
            // Clearing first means a second Execute starts from an empty grid. Rows are rebuilt
            // from Items on the next timer1 tick.
            GridView1.Rows.Clear();
            // These events can be raised from other threads. Each handler passes itself to the
            // grid's thread before touching any row.
            PublicDefine.TaskManager1.OnComplete += new EventDeviceOnComplete(this.TaskManager1_OnComplete);
            PublicDefine.TaskManager1.OnProgress += new EventDeviceOnProgress(this.TaskManager1_OnProgress);
            PublicDefine.TaskManager1.OnRefresh += new EventOnComplete(this.TaskManager1_OnRefresh);
            PublicDefine.TaskManager1.OnError += new EventDeviceOnError(this.TaskManager1_OnError);
            // Listing and starting are handed to timer1, so Execute returns at once and the work
            // runs from the message loop.
            timer1.Enabled = true;
        }

        /// <summary>
        /// This is a linear search by header text, run once per event. It returns null when no row
        /// carries the ID, and callers skip the update in that case.
        /// </summary>
        private System.Windows.Forms.DataGridViewRow IndexOf(System.Windows.Forms.DataGridView grid, string id)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                System.Windows.Forms.DataGridViewRow row = grid.Rows[i];
                // Rows only ever come from AddRow, since the grid does not let users add rows, and
                // AddRow always sets the header value. The match is an exact string comparison
                // against the ID's ToString form.
                if (row.HeaderCell.Value.ToString() == id)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Lays out the form. A top tab strip holds one page with the status label and close
        /// button. A grid fills the rest with seven read-only columns in the order AddRow indexes.
        /// Both timers are wired to their tick handlers and keep the WinForms default interval.
        /// Load, FormClosing and FormClosed are wired to this class's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicateView));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.tasknamecol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statuscol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progresscol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.namecol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modecol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errtext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(691, 69);
            this.tabControl1.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(683, 43);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "任务";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(675, 40);
            this.panel1.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(5, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(574, 23);
            this.label1.TabIndex = 1;
            this.label1.Tag = "99";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(583, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(89, 29);
            this.button1.TabIndex = 0;
            this.button1.Text = "关闭";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tasknamecol,
            this.statuscol,
            this.progresscol,
            this.namecol,
            this.modecol,
            this.errorid,
            this.errtext});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Location = new System.Drawing.Point(0, 69);
            this.GridView1.Name = "GridView1";
            this.GridView1.ReadOnly = true;
            this.GridView1.RowHeadersWidth = 10;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.Size = new System.Drawing.Size(691, 289);
            this.GridView1.TabIndex = 15;
            // 
            // tasknamecol
            // 
            this.tasknamecol.DataPropertyName = "tasknamecol";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Silver;
            this.tasknamecol.DefaultCellStyle = dataGridViewCellStyle1;
            this.tasknamecol.HeaderText = "任务名称";
            this.tasknamecol.Name = "tasknamecol";
            this.tasknamecol.ReadOnly = true;
            this.tasknamecol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // statuscol
            // 
            this.statuscol.DataPropertyName = "statuscol";
            this.statuscol.HeaderText = "状态";
            this.statuscol.Name = "statuscol";
            this.statuscol.ReadOnly = true;
            this.statuscol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.statuscol.Width = 80;
            // 
            // progresscol
            // 
            this.progresscol.DataPropertyName = "progresscol";
            this.progresscol.HeaderText = "进度";
            this.progresscol.Name = "progresscol";
            this.progresscol.ReadOnly = true;
            this.progresscol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.progresscol.Width = 60;
            // 
            // namecol
            // 
            this.namecol.DataPropertyName = "namecol";
            this.namecol.HeaderText = "名称";
            this.namecol.Name = "namecol";
            this.namecol.ReadOnly = true;
            this.namecol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.namecol.Width = 200;
            // 
            // modecol
            // 
            this.modecol.DataPropertyName = "modecol";
            this.modecol.HeaderText = "模式";
            this.modecol.Name = "modecol";
            this.modecol.ReadOnly = true;
            this.modecol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.modecol.Width = 60;
            // 
            // errorid
            // 
            this.errorid.DataPropertyName = "errorid";
            this.errorid.HeaderText = "错误编号";
            this.errorid.Name = "errorid";
            this.errorid.ReadOnly = true;
            this.errorid.Width = 60;
            // 
            // errtext
            // 
            this.errtext.DataPropertyName = "errtext";
            this.errtext.HeaderText = "错误内容";
            this.errtext.Name = "errtext";
            this.errtext.ReadOnly = true;
            // 
            // CommunicateView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 358);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.tabControl1);
            this.Name = "CommunicateView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "通讯状态显示";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommunicateView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CommunicateView_FormClosed);
            this.Load += new System.EventHandler(this.CommunicateView_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Adds a row for every queued task in Items order. AddRow skips IDs already shown, so
        /// calling this again adds only tasks that are new.
        /// </summary>
        private void RefreshTaskList()
        {
            for (int i = 0; i < PublicDefine.TaskManager1.Items.Count; i++)
            {
                devicesitem curDevice = PublicDefine.TaskManager1.Items[i];
                AddRow(curDevice);
            }
        }

        /// <summary>
        /// Hiding the tab strip also hides the status label and the close button.
        /// </summary>
        public void SetVisible(bool visible)
        {
            tabControl1.Visible = visible;
        }

        /// <summary>
        /// A single saver serves every task. Its ID is set just before each save so that its
        /// progress events find the right row through IndexOf.
        /// </summary>
        SavePackageClass saver = new SavePackageClass();
        /// <summary>
        /// Save progress shares the progress column with device progress as "Value/Max", for
        /// example 3 of 10 shows as "3/10".
        /// </summary>
        private void Saver_OnProgress(string id, int Max, int Value, bool iStatus, ref bool Terminal)
        {
            // The reporting thread blocks in Invoke until the UI thread has re-run this method
            // with the same arguments.
            if (GridView1.InvokeRequired)
            {
                SavePackageOnProgress onF = new SavePackageOnProgress(Saver_OnProgress);
                GridView1.Invoke(onF, new object[] { id, Max, Value, iStatus, Terminal });
                return;
            }
            else
            {
                // The saver's ID is the task ID as text, which matches the row header that AddRow
                // set for that task.
                System.Windows.Forms.DataGridViewRow row = IndexOf(GridView1, id.ToString());
                if (row!=null)
                {
                    // This overwrites whatever device progress the row held, so during a save the
                    // column shows the save's progress instead.
                    row.Cells[2].Value = Value.ToString() + "/" + Max.ToString();
                }
            }
        }

        /// <summary>
        /// Invoke blocks the reporting thread until this handler returns, so every save below runs
        /// on the UI thread while the task manager waits. Events that arrive after the manager
        /// reports closed are dropped.
        /// </summary>
        private void TaskManager1_OnComplete(object e, string macid, bool t)
        {
            if (!PublicDefine.TaskManager1.IsClosed)
            {
                if (GridView1.InvokeRequired)
                {
                    EventDeviceOnComplete onF = new EventDeviceOnComplete(this.TaskManager1_OnComplete);
                    GridView1.Invoke(onF, new object[] { e, macid, t });
                    return;
                }
                else
                {

                    // The event's sender object is the task item itself. Its ID locates the row,
                    // and its Status, Option, InterfaceOption and Dev decide what is saved.
                    devicesitem deviceitem = (devicesitem)e;
                    // Report saves take this scale id so the stored reports are kept per scale.
                    // Items, labels and machine settings are saved without it.
                    string machineId = deviceitem.Machine.ID;
                    System.Windows.Forms.DataGridViewRow row = IndexOf(GridView1, deviceitem.ID.ToString());
                    if (row != null)
                    {
                        // Every completion writes the status text, but only OK and Fail go on to
                        // set error cells and colours. Any other status leaves the row's colours
                        // unchanged.
                        row.Cells[1].Value = deviceitem.Status.ToString();
                        switch (deviceitem.Status)
                        {
                            case devicestatusoption.dtoOK:

                                // Only successful reads store data. Other task kinds only update
                                // the row.
                                if (deviceitem.Option == TaskOption.toRead)
                                {
                                    saver.OnProgress += new SavePackageOnProgress(this.Saver_OnProgress);
                                    // Dev is cast to the type that matches InterfaceOption. An
                                    // option with no case here saves nothing but still gets the
                                    // success colours below.
                                    switch (deviceitem.InterfaceOption)
                                    {
                                        case DeviceInterfaceOption.diOTPLU:
                                            TPLU pluitem = (TPLU)deviceitem.Dev;
                                            // saver.ID must be set before the save call, because
                                            // Saver_OnProgress finds the row to update through
                                            // this value.
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.PLUSave(pluitem);
                                            break;
                                        case DeviceInterfaceOption.diOTDanRe:
                                            IDanRe danRe = (IDanRe)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.DanReSave(danRe, machineId);
                                            // Each report save is followed by a 100 ms pause on
                                            // the UI thread, during which the grid does not
                                            // repaint.
                                            System.Threading.Thread.Sleep(100);
                                            break;
                                        case DeviceInterfaceOption.diOTZuRe:
                                            IZuRe zuRe = (IZuRe)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.ZuReSave(zuRe, machineId);
                                            System.Threading.Thread.Sleep(100);
                                            break;
                                        case DeviceInterfaceOption.diOTBuRe:
                                            IBuReClass buRe = (IBuReClass)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.BuReSave(buRe, machineId);
                                            System.Threading.Thread.Sleep(100);
                                            break;
                                        case DeviceInterfaceOption.diOTLinRe:
                                            ILinRe linRe = (ILinRe)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.LinReSave(linRe, machineId);
                                            System.Threading.Thread.Sleep(100);
                                            break;
                                        case DeviceInterfaceOption.dioTTotalRe:
                                            ITotalRe totalRe = (ITotalRe)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.TotalReSave(totalRe, machineId);
                                            System.Threading.Thread.Sleep(100);
                                            break;
                                        case DeviceInterfaceOption.dioTMonthRe:
                                            IMonthRe monthRe = (IMonthRe)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.MonthReSave(monthRe, machineId);
                                            System.Threading.Thread.Sleep(100);
                                            break;
                                        case DeviceInterfaceOption.dioTDayRe:
                                            IDayRe dayRe = (IDayRe)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.DayReSave(dayRe, machineId);
                                            System.Threading.Thread.Sleep(100);
                                            break;
                                        case DeviceInterfaceOption.dioTWeekRe:
                                            IWeekRe weekRe = (IWeekRe)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.WeekReSave(weekRe, machineId);
                                            System.Threading.Thread.Sleep(100);
                                            break;
                                        case DeviceInterfaceOption.dioTHourRe:
                                            IHourRe hourRe = (IHourRe)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            saver.HourReSave(hourRe, machineId);
                                            System.Threading.Thread.Sleep(100);
                                            break;
                                        case DeviceInterfaceOption.diOTXcLabel:
                                            TXcLabel label = (TXcLabel)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            // Labels, like PLU items and machine settings, are
                                            // saved without a pause after the call.
                                            saver.LabelSave(label);
                                            break;
                                        case DeviceInterfaceOption.diOTJiQi:
                                            IJiQi scale = (IJiQi)deviceitem.Dev;
                                            saver.ID = deviceitem.ID.ToString();
                                            // Machine settings are saved from the IJiQi device
                                            // object without the scale id.
                                            saver.JiQiSave(scale);
                                            break;
                                    }
                                }
                                // Successful rows still show the error id and text the device
                                // returned.
                                row.Cells[5].Value = deviceitem.ErrorId.ToString();
                                row.Cells[6].Value = string.IsNullOrEmpty(deviceitem.ErrorMessage) ? "" : deviceitem.ErrorMessage;
                                // Successful rows end with a PeachPuff background and green text.
                                // Display does not change them afterwards, because it skips OK
                                // rows.
                                row.DefaultCellStyle.BackColor = System.Drawing.Color.FromName("PeachPuff");
                                row.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
                                break;
                            case devicestatusoption.dtoFail:
                                row.Cells[5].Value = deviceitem.ErrorId.ToString();
                                row.Cells[6].Value = string.IsNullOrEmpty(deviceitem.ErrorMessage) ? "" : deviceitem.ErrorMessage;
                                // Failed rows use the system Info colour with red text, and
                                // Display also leaves them alone because it skips Fail rows.
                                row.DefaultCellStyle.BackColor = System.Drawing.Color.FromName("Info");
                                row.DefaultCellStyle.ForeColor = Color.Red;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This handler only updates status and error text and leaves the colours as they are.
        /// Final colouring comes from TaskManager1_OnComplete.
        /// </summary>
        private void TaskManager1_OnError(object e, string macid,int ErrId,string ErrMessage)
        {
            if (!PublicDefine.TaskManager1.IsClosed)
            {
                if (GridView1.InvokeRequired)
                {
                    EventDeviceOnError onF = new EventDeviceOnError(this.TaskManager1_OnError);
                    GridView1.Invoke(onF, new object[] { e, macid, ErrId, ErrMessage });
                    return;
                }
                else
                {
                    // Sleeps 100 ms on the UI thread before updating. The reporting thread is
                    // still blocked in Invoke for that time.
                    Thread.Sleep(100);
                    devicesitem deviceitem = (devicesitem)e;
                    System.Windows.Forms.DataGridViewRow row = IndexOf(GridView1, deviceitem.ID.ToString());
                    if (row != null)
                    {
                        // Status and error cells are rewritten from the task item's own fields,
                        // not from the ErrId and ErrMessage arguments passed with the event.
                        row.Cells[1].Value = deviceitem.Status.ToString();
                        row.Cells[5].Value = deviceitem.ErrorId.ToString();
                        row.Cells[6].Value = string.IsNullOrEmpty(deviceitem.ErrorMessage)?"":deviceitem.ErrorMessage;
                    }
                }
            }
        }

        /// <summary>
        /// Device progress is written the same way as save progress, as "Value/Max" in cell 2, to
        /// the row matched by the task item's ID.
        /// </summary>
        private void TaskManager1_OnProgress(object e, string macid, int Max, int Value)
        {
            if (!PublicDefine.TaskManager1.IsClosed)
            {
                if (GridView1.InvokeRequired)
                {
                    EventDeviceOnProgress onF = new EventDeviceOnProgress(this.TaskManager1_OnProgress);
                    GridView1.Invoke(onF, new object[] { e, macid, Max, Value });
                    return;
                }
                else
                {
                    devicesitem deviceitem = (devicesitem)e;
                    System.Windows.Forms.DataGridViewRow row = IndexOf(GridView1, deviceitem.ID.ToString());
                    if (row != null)
                    {
                        row.Cells[2].Value = Value.ToString() + "/" + Max.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// The manager's refresh event carries no row data. Every refresh recolours all current
        /// in-progress tasks through Display.
        /// </summary>
        private void TaskManager1_OnRefresh(object e)
        {
            if (!PublicDefine.TaskManager1.IsClosed)
            {
                if (GridView1.InvokeRequired)
                {
                    EventOnComplete onF = new EventOnComplete(this.TaskManager1_OnRefresh);
                    GridView1.Invoke(onF, new object[] { e });
                    return;
                }
                else
                {
                    // Runs on the grid's thread after the Invoke above, so Display can touch rows
                    // directly.
                    Display();
                }
            }
        }

        /// <summary>
        /// This is a one-shot timer: it is turned off first so that the list is built and Start is
        /// called only once per Execute.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            // Rows are listed before Start, so they exist when the first events arrive. Events
            // raised on other threads wait in Invoke until this tick returns anyway.
            RefreshTaskList();
            PublicDefine.TaskManager1.Start();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            bool closed = false;
            // timer2 is stopped while this tick runs and is turned back on in finally unless the
            // manager has closed. Stop is therefore asked again on every tick until the manager
            // reports closed, even after an exception.
            timer2.Enabled = false;
            try
            {
                PublicDefine.TaskManager1.Stop();
                // The closed flag read here also decides, in finally, whether the timer is turned
                // back on.
                closed = PublicDefine.TaskManager1.IsClosed;
                if (closed)
                {
                    // Processes pending window messages before Close, so work already queued on
                    // the UI thread runs first.
                    Application.DoEvents();
                    // Close only runs once IsClosed is true, so FormClosing lets it through.
                    this.Close();
                }
            }
            finally { timer2.Enabled = !closed; }
        }
    }
}
