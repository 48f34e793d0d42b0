/*
 * Hosts one reusable instance of each child form inside the panel mainp and switches between them.
 * Openform makes the chosen form borderless and docked in the panel. For basegform instances it
 * also connects their events to handlers here, and AddFormlst lists each form once in the window
 * menu and the task menu so it can be reopened by index. The constructor picks the SQLite file
 * from Config.ini or the bundled default. Device actions share one flow: CommunicateWindow picks
 * devices, PublicDefine.TaskManager1.AddTask queues work, and ShowCommunicateView shows progress.
 * Main_Load requires a login, and isLogined decides whether closing asks for confirmation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using velveRex;
using velveRex.Class;
using velveRex.Controls;
using System.Data;
using PLUManager.FormBase;

namespace PLUManager
{
    public partial class Main : Form
    {
        /// <summary>
        /// initforms creates these forms once and they are reused, so Openform reparents the same
        /// instance on every visit and whatever a form held when it was hidden is still there when
        /// it is shown again.
        /// </summary>
        private MonthForm month1 = null;
        private HourForm hour1 = null;
        private Department dept1 = null;
        private DayForm day1 = null;
        private BuForm bu1 = null;
        private DanForm dan1 = null;
        private CustomDefBarCode defbarcod1 = null;
        private EMachineedit emacedit1 = null;
        private Group gp1 = null;
        /// <summary>
        /// Holds forms in the order they were first opened. A form's position here is the number
        /// stored as the Tag of its window-menu and task-menu entries, so removing or reordering
        /// entries would make those Tags point at other forms.
        /// </summary>
        private List<Form> frmOpenlst = null;
        private HotKey hkey1 = null;
        private ConvertSetting importset1 = null;
        private LinForm lin1 = null;
        private LockForm lok1 = null;
        private Machinemanger mac1 = null;
        private Machineedit macedit1 = null;
        private Machinetype mactype1 = null;
        private PLUEdit pluform1 = null;
        private Pswchange psw1 = null;
        private tareform tarefrm1 = null;
        private TotalForm total1 = null;
        private UnitSetting unit1 = null;
        private WeekForm week1 = null;
        private ZuForm zu1 = null;

        inifiles inifile1 = null;
        /// <summary>
        /// Becomes true only when the login dialog returns OK. Main_FormClosing asks for
        /// confirmation only while it is true, and the language change sets it back to false so
        /// that its own Close call exits without the prompt.
        /// </summary>
        bool isLogined = false;
        
        public Main()
        {
            InitializeComponent();
            // Has to run before the Clear calls further down, because frmOpenlst is null until
            // initforms creates the list.
            initforms();
            formStripStatusLabel.Text = "";

            //查看数据库
            inifile1 = new inifiles(Application.StartupPath + "\\Config.ini");
            string dbPath = Application.StartupPath + "\\data\\db.db";
            // The key defaults to an empty string, and File.Exists returns false for an empty or
            // missing path, so the bundled data\db.db is kept unless the configured file actually
            // exists.
            string configuredPath = inifile1.IniReadValue("db", "dbPath", "");
            if (File.Exists(configuredPath))
            {
                dbPath = configuredPath;
            }

            // connectionString is a static field, so this value is shared by the whole program
            // rather than by one DbClass instance; only the open-database handler changes it
            // later.
            DbClass.connectionString = "Data Source=" + dbPath;

            // Both menus and frmOpenlst start empty. From here on, AddFormlst is the only code
            // that adds to them, and it adds to all three together so that indexes stay aligned.
            storymenlist.DropDownItems.Clear();
            WindToolStripMenuItem.DropDownItems.Clear();
            frmOpenlst.Clear();

            storymenlist.Text = PublicDefine.translatelanguage1.TrMsg(new string[] { "Task Menu", "任务菜单" });
        }

        private void initforms()
        {
            month1 = new MonthForm ();
            hour1 = new HourForm ();
            dept1 = new Department ();
            day1 = new DayForm ();
            bu1 = new BuForm ();
            dan1 = new DanForm ();
            defbarcod1 = new CustomDefBarCode ();
            emacedit1 = new EMachineedit ();
            gp1 = new Group ();
            frmOpenlst = new List<Form> () ;
            hkey1 = new HotKey ();
            importset1 = new ConvertSetting ();
            lin1 = new LinForm ();
            lok1 = new LockForm ();
            mac1 = new Machinemanger ();
            macedit1 = new Machineedit ();
            mactype1 = new Machinetype ();
            pluform1 = new PLUEdit ();
            psw1 = new Pswchange ();
            tarefrm1 = new tareform ();
            total1 = new TotalForm ();
            unit1 = new UnitSetting ();
            week1 = new WeekForm ();
            zu1 = new ZuForm ();
        }

        /// <summary>
        /// Returns early when f already fills the panel, so clicking the same entry again neither
        /// reruns LoadLanguage nor touches the menus. Handlers are removed before they are added,
        /// so opening the same instance again does not stack a second subscription to an event.
        /// </summary>
        private void Openform(Form f)
        {
            if (mainp.Controls.Count > 0 && mainp.Controls[0] == f)
                return;
            if (f is basegform)
            {
                basegform f1= (basegform)f;
                f1.LoadLanguage();
                f1.OnCommunicateView -= ShowCommunicateView;
                f1.OnShowFont -= ShowFont;
                f1.OnToggleImport -= ShowDan;
                f1.OnCommunicateView += ShowCommunicateView;
                f1.OnShowFont += ShowFont;
                f1.OnToggleImport += ShowDan;
            }
            AddFormlst(f);
            formStripStatusLabel.Text = f.Text;
            // Controls.Clear only removes the previous form from the panel and does not close or
            // dispose it, which is why it stays in frmOpenlst and can be shown again later.
            mainp.Controls.Clear();
            // WinForms refuses to add a top-level form to another control's Controls collection,
            // so TopLevel must be false before the Add below.
            f.TopLevel = false;
            f.FormBorderStyle = FormBorderStyle.None;
            f.Dock = DockStyle.Fill;
            mainp.Controls.Add(f);
            f.Show();
        }

        /// <summary>
        /// Raised through OnShowFont. Each call flips the visibility of the font-download item, so
        /// an even number of raises leaves it as Main_Load set it.
        /// </summary>
        private void ShowFont(object sender, EventArgs e)
        {
            downFontToolStripMenuItem.Visible = !downFontToolStripMenuItem.Visible;
        }

        /// <summary>
        /// Raised through OnToggleImport. Each call flips the import item's visibility.
        /// </summary>
        private void ShowDan(object sender,EventArgs e)
        {
            ImportToolStripMenuItem.Visible = !ImportToolStripMenuItem.Visible;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Applies the translation to the menus before the login dialog appears.
            PublicDefine.translatelanguage1.Execute("MANAGER", this);

            isLogined = false;
            Login f1 = new Login();
            if (f1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                isLogined = true;
                // After a successful login the PLU editor is the first hosted form, which also
                // makes it entry 0 in both menus.
                Openform(pluform1);
                f1.Close();
            }
            else
            {
                // Closed once Load has returned: a form closed inside its own Load is disposed
                // before Application.Run shows it.
                this.BeginInvoke(new MethodInvoker(this.Close));
            }

            // Runs whether or not the login succeeded. It sets the starting state that
            // AllButton_Click, ShowDan and ShowFont later flip from: both bars checked and shown,
            // and both tool items visible.
            tsmiTool.Checked = true;
            tsmiStatus.Checked = true;
            ImportToolStripMenuItem.Visible = true;
            downFontToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Shows nothing when no device tasks are queued. The view is created once, kept in
        /// PublicDefine.CmmView and reused, and Execute runs before each modal ShowDialog.
        /// </summary>
        private void ShowCommunicateView(object sender, EventArgs e)
        {
            if (PublicDefine.TaskManager1.Items.Count != 0)
            {
                if (PublicDefine.CmmView == null)
                {
                    PublicDefine.CmmView = new CommunicateView();
                }
                PublicDefine.CmmView.Execute();
                PublicDefine.CmmView.ShowDialog();
            }
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            // Setting the main form as owner and showing lok1 modally keeps the main window
            // unusable until the lock form closes.
            lok1.Owner = this;
            lok1.ShowDialog();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            Openform(mactype1);
        }

        /// <summary>
        /// Both language branches open the same form. Display runs after Openform every time,
        /// including when the form was already showing and Openform returned early.
        /// </summary>
        private void 设备管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PublicDefine.CurrentlyLanguageId == 0)
            {
                Openform(emacedit1);
            }
            else
            {
                Openform(emacedit1);
            }
            emacedit1.Display();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Openform(unit1);
        }

        private void 组资料ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Openform(gp1);
        }

        private void 自定义条码ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Openform(defbarcod1);
        }

        private void 部门资料管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Openform(dept1);
        }

        private void 单品资料管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Openform(pluform1);
        }

        private void 快捷键设计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Openform(hkey1);
        }

        /// <summary>
        /// The user-management menu item and userButton both open mac1.
        /// </summary>
        private void 用户管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Openform(mac1);
        }

        /// <summary>
        /// psw1 is shown as a modal dialog, so unlike most entries it is neither hosted in mainp
        /// nor listed in the window or task menus.
        /// </summary>
        private void 密码修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            psw1.ShowDialog();
        }

        private void tareweighttoolStripMenuItem7_Click(object sender, EventArgs e)
        {
            Openform(tarefrm1);
        }

        /// <summary>
        /// Treats AdMessage as a single row. The first row's msg fills the dialog, and on OK every
        /// row is deleted before one new row is inserted; on cancel nothing is written. The text
        /// goes through PublicDefine.QuotedStr before it is joined into the SQL.
        /// </summary>
        private void AdValToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AdForm f = new AdForm();
            f.OnCommunicateView += ShowCommunicateView;
            DbClass db = new DbClass();
            DataTable dt1 = db.ReadRowsDataTable("select * from AdMessage");
            if (dt1.Rows.Count > 0)
            {
                f.AdMessage = dt1.Rows[0]["msg"].ToString();
            }
            if (f.ShowDialog() == DialogResult.OK)
            {
                db.DeleteRows("delete from AdMessage");
                db.PostRow("insert into AdMessage (msg) values(" + PublicDefine.QuotedStr(f.AdMessage) + ")");
            }
        }

        /// <summary>
        /// A new Receipt is created on each click and shown modeless, so several can be open at
        /// once. They are not hosted in mainp or listed in the menus.
        /// </summary>
        private void ReceiptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Receipt f= new Receipt ();
            f.OnCommunicateView += ShowCommunicateView;
            f.Show();
        }

        /// <summary>
        /// Uses the same single-row pattern for EqMessage: prefill from the first row, then on OK
        /// delete all rows and insert one. Unlike the ad dialog, no communicate-view event is
        /// connected here.
        /// </summary>
        private void EQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DbClass db = new DbClass();
            DataTable dt1 = db.ReadRowsDataTable("select * from EqMessage");
            EQForm f = new EQForm();
            if (dt1.Rows.Count > 0)
            {
                f.EqMessage = dt1.Rows[0]["msg"].ToString();
            }
            if (f.ShowDialog() == DialogResult.OK)
            {
                db.DeleteRows("delete from EqMessage");
                db.PostRow("insert into EqMessage (msg) values(" + PublicDefine.QuotedStr(f.EqMessage) + ")");
            }
        }

        #region 文件
        /// <summary>
        /// Switches the static connection string at once and writes the path to Config.ini, so the
        /// constructor picks the same file on the next start. Cancelling the dialog changes
        /// nothing.
        /// </summary>
        private void 打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog sfd = new OpenFileDialog();
            sfd.Filter = "Data file(*.db)|*.db";
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DbClass.connectionString  = "Data Source=" + sfd.FileName;
                inifile1.IniWriteValue("db", "dbPath", sfd.FileName);
            }
        }

        /// <summary>
        /// Adds ".db" when the chosen name has no extension; for example "D:\shop" gives
        /// FileInfo.Extension "" and becomes "D:\shop.db". SyncDb receives a fresh DbClass and the
        /// target file. The connection string is left unchanged, so the program keeps using the
        /// current database after the new one is created.
        /// </summary>
        private void 新建ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string dbFile = "";
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Data file(*.db)|*.db";
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                dbFile = sfd.FileName;
                FileInfo fileInfo = new FileInfo(dbFile);
                if (fileInfo.Extension == "")
                {
                    dbFile = fileInfo.FullName + ".db";
                }
                SQLiteDBHelper.SyncDb(new DbClass(), dbFile);
                MessageBox.Show(PublicDefine.translatelanguage1.GetMsg(new string[] { "okMessage", "OK" }));
            }
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Looks up f by reference. If f is already listed, nothing is added, and for the PLU
        /// editor RefreshCom runs. That happens only when the editor is reopened from another form,
        /// because Openform returns before this point when the editor is already showing. A new
        /// form gets the index equal to the list's count before Add; for example, with two forms
        /// listed, the third gets index 2 and both of its menu entries get Tag "2". Entry text is
        /// f.Text at the first open and is never updated afterwards.
        /// </summary>
        private void AddFormlst(Form f)
        {
            bool alreadyListed = false;

            int index = 0;
            for (int i = 0; i < frmOpenlst.Count; i++)
            {
                if (frmOpenlst[i] == f)
                {
                    if (f == pluform1)
                    {
                        pluform1.RefreshCom();
                    }
                    alreadyListed = true;
                    break;
                }
            }

            if (!alreadyListed)
            {
                index = frmOpenlst.Count;
                frmOpenlst.Add(f);

                ToolStripItem tsi = WindToolStripMenuItem.DropDownItems.Add(f.Text);
                tsi.Tag = index.ToString();
                tsi.Click += new EventHandler(item_Click);

                ToolStripItem tsi1 = storymenlist.DropDownItems.Add(f.Text);
                tsi1.Tag = index.ToString();
                tsi1.Click += new EventHandler(item_Click);
            }
        }

        /// <summary>
        /// Turns the Tag written by AddFormlst back into an index into frmOpenlst. Items without a
        /// Tag are ignored. The list only ever grows, so a stored index stays valid.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            
            ToolStripItem selitem = (ToolStripItem)sender;
            if (selitem.Tag != null)
            {
                int index = Convert.ToInt32(selitem.Tag.ToString());
                Form f = frmOpenlst[index];
                if (f != null)
                {
                    Openform(f);
                }
            }
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm f = new AboutForm();
            f.ShowDialog();
        }

        /// <summary>
        /// Queues a ping for each selected device and opens the progress view only when AddTask
        /// returns at least one device.
        /// </summary>
        private void cmmtestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CommunicateWindow c = new CommunicateWindow(true);
            if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<devicesitem> di = PublicDefine.TaskManager1.AddTask(c.Items, TaskOption.toPing, new DeviceInterfaceOption[] { DeviceInterfaceOption.diOTJiQi });
                if (di.Count != 0)
                {
                    ShowCommunicateView(sender, e);
                }
            }

        }

        /// <summary>
        /// Chooses the action by the sender's Name string as set in the designer, so renaming one
        /// of those items would stop its case from matching. Report items open their hosted form,
        /// the view items flip their check mark, and a name that matches no case does nothing.
        /// </summary>
        private void AllButton_Click(object sender, EventArgs e)
        {
            ToolStripItem tsi = (ToolStripItem)sender;
            switch (tsi.Name)
            {
                case "DanToolStripMenuItem":
                    Openform(dan1);
                    break;
                case "LinToolStripMenuItem":
                    Openform(lin1);
                    break;
                case "HourToolStripMenuItem":
                    Openform(hour1);
                    break;
                case "WeekToolStripMenuItem":
                    Openform(week1);
                    break;
                case "DayToolStripMenuItem":
                    Openform(day1);
                    break;
                case "TotalToolStripMenuItem":
                    Openform(total1);
                    break;
                case "MonthToolStripMenuItem":
                    Openform(month1);
                    break;
                case "DepartToolStripMenuItem":
                    Openform(bu1);
                    break;
                case "ZuToolStripMenuItem":
                    Openform(zu1);
                    break;
                // This item only flips its own check mark; no panel is shown or hidden with it.
                case "tsmProperty":
                    ToolStripMenuItem propertyItem = (ToolStripMenuItem)sender;
                    propertyItem.Checked = !propertyItem.Checked;
                    break;
                case "tsmiTool":
                    ToolStripMenuItem toolbarItem = (ToolStripMenuItem)sender;
                    toolbarItem.Checked = !toolbarItem.Checked;
                    toolStrip1.Visible = toolbarItem.Checked;
                    break;
                case "tsmiStatus":
                    ToolStripMenuItem statusItem = (ToolStripMenuItem)sender;
                    statusItem.Checked = !statusItem.Checked;
                    statusStrip1.Visible = statusItem.Checked;
                    break;
                // Each chosen report option adds one delete statement. For example, choosing
                // diOTBuRe and diOTZuRe builds "delete from BuReport; \r\n" followed by "delete
                // from ZuReport; \r\n". Options without a matching table add nothing, so when none
                // match, deleteSql stays empty and the user is not asked to confirm.
                case "DelToolStripMenuItem":
                    string deleteSql = string.Empty;
                    syncdatafrm frm = new syncdatafrm();
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK
                            && frm.DeviceOp.Count > 0)
                    {
                        for (int i = 0; i < frm.DeviceOp.Count; i++)
                        {
                            if (frm.DeviceOp[i] == DeviceInterfaceOption.diOTBuRe)
                            {
                                deleteSql += "delete from BuReport; \r\n";
                            }
                            if (frm.DeviceOp[i] == DeviceInterfaceOption.diOTDanRe)
                            {
                                deleteSql += "delete from DanReport; \r\n";
                            }
                            if (frm.DeviceOp[i] == DeviceInterfaceOption.dioTDayRe)
                            {
                                deleteSql += "delete from DayReport; \r\n";
                            }
                            if (frm.DeviceOp[i] == DeviceInterfaceOption.dioTHourRe)
                            {
                                deleteSql += "delete from HourReport; \r\n";
                            }
                            if (frm.DeviceOp[i] == DeviceInterfaceOption.diOTLinRe)
                            {
                                deleteSql += "delete from LinReport; \r\n";
                            }
                            if (frm.DeviceOp[i] == DeviceInterfaceOption.dioTMonthRe)
                            {
                                deleteSql += "delete from MonthReport; \r\n";
                            }
                            if (frm.DeviceOp[i] == DeviceInterfaceOption.dioTTotalRe)
                            {
                                deleteSql += "delete from TotalReport; \r\n";
                            }
                            if (frm.DeviceOp[i] == DeviceInterfaceOption.dioTWeekRe)
                            {
                                deleteSql += "delete from WeekReport; \r\n";
                            }
                            if (frm.DeviceOp[i] == DeviceInterfaceOption.diOTZuRe)
                            {
                                deleteSql += "delete from ZuReport; \r\n";
                            }
                        }
                        if(!string.IsNullOrEmpty(deleteSql))
                        {
                            if (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg(new string[] { "DeleteMessage", "确定要删除?" }), PublicDefine.translatelanguage1.GetMsg(new string[] { "DeleteHint", "删除提示" }), MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                DbClass db1 = new DbClass();
                                try
                                {
                                    // The whole batch runs in one DeleteRows call. "OK" appears
                                    // only when that call returns a positive count, so clearing
                                    // tables that are already empty shows no message, and any
                                    // exception shows "Fail".
                                    if (db1.DeleteRows(deleteSql) > 0)
                                    {
                                        MessageBox.Show("OK");
                                    }
                                }
                                catch
                                {
                                    MessageBox.Show("Fail");
                                }
                            }
                        }
                    }

                    break;
            }
        }
        
        /// <summary>
        /// Does nothing when Execute returns -1 or the current language id. A new id is stored and
        /// isLogined is cleared so that the Close call below skips the confirmation prompt. The
        /// report forms and the main window are then closed, and the user is asked to restart.
        /// </summary>
        private void 选项ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SystemOption options = new SystemOption();
            int lang = options.Execute(PublicDefine.CurrentlyLanguageId);
            if (lang != -1 && lang != PublicDefine.CurrentlyLanguageId)
            {
                PublicDefine.CurrentlyLanguageId = lang;
                isLogined = false;
                MessageBox.Show(PublicDefine.translatelanguage1.GetMsg(new string[] { "resetapp", "请重新启动程序!" }));
                dan1.Close();
                lin1.Close();
                hour1.Close();
                week1.Close();
                total1.Close();
                day1.Close();
                bu1.Close();
                zu1.Close();
                month1.Close();
                this.Close();
            }
        }

        /// <summary>
        /// When isLogined is false, after a refused login or a language change, the window closes
        /// without asking. On Yes the nine report forms are closed and the task manager is stopped;
        /// on No, e.Cancel keeps the window open.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isLogined)
            {
                if (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg(new string[] { "CloseMessage", "你确定要退出吗?" }), PublicDefine.translatelanguage1.GetMsg(new string[] { "HintMessage", "提示" }), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    dan1.Close();
                    lin1.Close();
                    hour1.Close();
                    week1.Close();
                    total1.Close();
                    day1.Close();
                    bu1.Close();
                    zu1.Close();
                    month1.Close();
                    PublicDefine.TaskManager1.Stop();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The order is devices first, then queued program-update tasks, then the file. The file is
        /// chosen only when AddTask returns at least one device, and ProgramPackage builds the data
        /// for exactly those devices before the progress view opens.
        /// </summary>
        private void downPrgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CommunicateWindow c = new CommunicateWindow(true);
            if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                devices deviceids = PublicDefine.TaskManager1.AddTask(c.Items, TaskOption.toUpdate, new DeviceInterfaceOption[] { DeviceInterfaceOption.diOTProgram });
                if (deviceids.Count != 0)
                {
                    OpenFileDialog o = new OpenFileDialog();
                    o.Filter = "Program file(*.key;*.bin)|*.key;*.bin";
                    if (o.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        DataPackageClass.ProgramPackage(deviceids, o.FileName);
                        ShowCommunicateView(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same order as the program download but queues diOTFont. The filter's "*.*"
        /// pattern lets any file be chosen.
        /// </summary>
        private void downFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CommunicateWindow c = new CommunicateWindow(true);
            if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                devices deviceids = PublicDefine.TaskManager1.AddTask(c.Items, TaskOption.toUpdate, new DeviceInterfaceOption[] { DeviceInterfaceOption.diOTFont });
                if (deviceids.Count != 0)
                {
                    OpenFileDialog o = new OpenFileDialog();
                    o.Filter = "Font file(*.hex;*.bin;*.*)|*.hex;*.bin;*.*";
                    if (o.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        DataPackageClass.FontPackage(deviceids, o.FileName);
                        ShowCommunicateView(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Starts the label editor as a separate process only when bltlabel.exe sits in the startup
        /// folder; otherwise the click does nothing. On Windows the separator replacement leaves
        /// the path unchanged.
        /// </summary>
        private void 标签编辑器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string file = Application.StartupPath + "\\bltlabel.exe";
            if (File.Exists(file))
            {
                Process.Start(file.Replace('\\', Path.DirectorySeparatorChar));
            }
        }

        /// <summary>
        /// Queues a clear-data task with dioPLUClear for each selected device, then opens the
        /// progress view when at least one was accepted.
        /// </summary>
        private void 清除称单品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CommunicateWindow c = new CommunicateWindow(true);
            if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<devicesitem> di = PublicDefine.TaskManager1.AddTask(c.Items, TaskOption.toClearData, new DeviceInterfaceOption[] { DeviceInterfaceOption.dioPLUClear });
                if (di.Count != 0)
                {
                    ShowCommunicateView(sender, e);
                }
            }
        }

        /// <summary>
        /// Opens Help.chm from the startup folder with this form as the parent of the help window.
        /// </summary>
        private void InsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = Application.StartupPath + "\\Help.chm";
            Help.ShowHelp(this, path);
        }

        /// <summary>
        /// Queues a date-time sync for each chosen device and opens the progress view only when
        /// AddTask accepted at least one.
        /// </summary>
        private void SyncDtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CommunicateWindow c = new CommunicateWindow(true);
            if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<devicesitem> di = PublicDefine.TaskManager1.AddTask(c.Items, TaskOption.toSyncDatetime, new DeviceInterfaceOption[] { DeviceInterfaceOption.diOSyncDatetime});
                if(di.Count !=0)
                {
                    ShowCommunicateView(sender, e);
                }
            }
        }

        /// <summary>
        /// The report types are chosen first and the devices second. Every option picked in
        /// syncdatafrm is passed to AddTask as a read task for each device.
        /// </summary>
        private void UploadDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            syncdatafrm frm = new syncdatafrm();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                CommunicateWindow c = new CommunicateWindow(true);
                if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    devices deviceids = PublicDefine.TaskManager1.AddTask(c.Items, TaskOption.toRead, frm.DeviceOp.ToArray());
                    if (deviceids.Count != 0)
                    {
                        ShowCommunicateView(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the hosted import-format form. The visibility of its menu item is flipped by
        /// ShowDan whenever a hosted basegform raises OnToggleImport.
        /// </summary>
        private void ImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Openform(importset1);
        }
    }
}
