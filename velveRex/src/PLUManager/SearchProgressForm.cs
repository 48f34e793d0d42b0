/*
 * Runs a network device search in a form that shows progress and the IP addresses found, then
 * saves newly found devices to the MachineManger table. The constructor hooks up the search
 * object's data, progress and completion events and picks the target address. The search starts
 * only when the form is shown. Data and progress events are marshalled onto the UI thread with
 * Invoke, while completion only sets a flag that a 200 ms timer polls. When the flag is seen, or
 * the stop button is pressed, the devices are saved and the form closes, and closing stops the
 * search.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using velveRex.Class;

namespace PLUManager
{
    public class SearchProgressForm : PLUManager.FormBase.basegform
    {
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbDeviceNumDesc;
        private System.Windows.Forms.ProgressBar pbSearch;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ListBox listBox1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by the completion event and read by timer1_Tick, so the form closes on the UI thread
        /// rather than inside the search's callback.
        /// </summary>
        private bool isComplete = false;
        /// <summary>
        /// 用于记录当前的IP地址
        /// </summary>
        private string targetIp=string.Empty;
        DbClass db1 = new DbClass();
        broadcaststocket search = new broadcaststocket();

        public SearchProgressForm(string objIp)
        { 
            this.InitializeComponent();
            
            // The handlers are attached here, before Start is called in the Shown handler, so that
            // no event is raised before they are in place.
            this.search.OnData += new OnReceiveData(Search_OnData);
            this.search.OnProgress += new OnReceiveProgressData(Search_OnProgress);
            this.search.OnComplete += new OnReceiveComplete(Search_OnComplete);

            this.search.Timeout = 3;
            this.isComplete = false; 
            // The timer starts counting here, but its ticks only run once the form's message loop
            // is processing messages.
            this.timer1.Enabled = true;

			this.StartPosition = FormStartPosition.CenterParent;
			this.targetIp = objIp;//记录当前的IP地址
            // 指定了IP时只查这一台, 否则发往 Config.ini [net] SearchAddress (未设时为广播地址)
            inifiles con = new inifiles(Application.StartupPath + "\\Config.ini");
            this.search.Address = string.IsNullOrEmpty(objIp) ? con.IniReadValue("net", "SearchAddress", "255.255.255.255") : objIp;

			this.Text = PublicDefine.translatelanguage1.GetMsg("查找设备", "MachineSearch");
            this.lbDeviceNumDesc.TextAlign = ContentAlignment.MiddleLeft;
            listBox1.Items.Clear();
        }

        private void Search_OnComplete()
        {
            isComplete = true;
        }

        void Search_OnProgress(int round)
        {
            // Progress can be reported from the search's own thread, so the call is re-sent
            // through Invoke to the thread that owns the progress bar.
            if (this.pbSearch.InvokeRequired == true)
            {
                OnReceiveProgressData progress = new OnReceiveProgressData(Search_OnProgress);
                this.Invoke(progress, round);
            }
            else
            {
                // The bar's range is 0 to Timeout (3 here), so round must stay within 0..3, or
                // ProgressBar.Value throws ArgumentOutOfRangeException.
                this.pbSearch.Maximum = this.search.Timeout;
                this.pbSearch.Value = round;
            }
        }

        void Search_OnData(object devices)
        {
            // Same thread hand-off as Search_OnProgress, here for the label and the list box.
            if (this.lbDeviceNumDesc.InvokeRequired == true)
            {
                OnReceiveData data = new OnReceiveData(Search_OnData);
                this.Invoke(data, devices);
            }
            else
            {
                // The devices argument is not used: on each event the list is rebuilt from
                // search.Devs, so repeated events never duplicate entries.
                listBox1.Items.Clear();

                for (int i = 0; i < search.Devs.Count; i++)
                {
                    listBox1.Items.Add(search.Devs[i].ipaddr);
                }
                this.lbDeviceNumDesc.Text = string.Format(PublicDefine.translatelanguage1.GetMsg("SearchDevice", "共搜索到 {0} 个设备"), (this.search.Devs.Count));
                this.lbDeviceNumDesc.TextAlign = ContentAlignment.MiddleLeft;
            }
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Found devices are saved before closing whether or not the search has finished. Close
            // then raises FormClosing, which stops the search.
            UpdateDataBase();
            Close();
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
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.pbSearch = new System.Windows.Forms.ProgressBar();
            this.lbDeviceNumDesc = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "正在搜索网络中的设备...";
            // 
            // pbSearch
            // 
            this.pbSearch.Location = new System.Drawing.Point(29, 55);
            this.pbSearch.Name = "pbSearch";
            this.pbSearch.Size = new System.Drawing.Size(344, 22);
            this.pbSearch.TabIndex = 1;
            // 
            // lbDeviceNumDesc
            // 
            this.lbDeviceNumDesc.Location = new System.Drawing.Point(29, 88);
            this.lbDeviceNumDesc.Name = "lbDeviceNumDesc";
            this.lbDeviceNumDesc.Size = new System.Drawing.Size(188, 13);
            this.lbDeviceNumDesc.TabIndex = 3;
            this.lbDeviceNumDesc.Text = "共搜索到 0 个设备";
            this.lbDeviceNumDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(379, 55);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "停止";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(30, 114);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(342, 124);
            this.listBox1.TabIndex = 5;
            // 
            // SearchProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 246);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lbDeviceNumDesc);
            this.Controls.Add(this.pbSearch);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchProgressForm";
            this.Text = "MachineSearch...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchProgressForm_FormClosing);
            this.Load += new System.EventHandler(this.SearchProgressForm_Load);
            this.Shown += new System.EventHandler(this.SearchProgressForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void SearchProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both closing paths (the button and the completion timer) pass through here, so the
            // search is stopped however the form closes.
            search.Stop();
        }

        private void SearchProgressForm_Load(object sender, EventArgs e)
        {
        }

        private void SearchProgressForm_Shown(object sender, EventArgs e)
        {
            this.lbDeviceNumDesc.TextAlign = ContentAlignment.MiddleLeft;
            listBox1.Items.Clear();
            // Starting in Shown rather than in the constructor means the form is visible before
            // any progress or data events arrive.
            this.search.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer keeps firing until completion. Disabling it first keeps a later tick from
            // saving and closing a second time.
            if (isComplete == true)
            {
                timer1.Enabled = false;
                UpdateDataBase();
                Close();
            }
        }

        private void UpdateDataBase()
        {
            // All inserts for this search share one transaction on DataLayer1.
            this.db1.DataLayer1.BeginTransaction();
            try
            {
                int id = 0;
                try
                {
                    string sql = " select max(id) from MachineManger";
                    // The next id is one more than the current maximum. For example, max 7 gives
                    // 8, and max 0 gives 1.
                    id = int.Parse(db1.GetStr(sql));
                    if (id == 0)
                    {
                        id = 1;
                    }
                    else
                    {
                        id = id + 1;
                    }
                }
                catch
                {
                    // If the query result cannot be parsed as an integer, numbering starts at 1.
                    id = 1;
                }

                for (int i = 0; i < search.Devs.Count; i++)
                {
                    id = id + i;
    
                    var item = search.Devs[i];

                    // A device is inserted only if no row already has its IP address as host.
                    // Devices already in the table are left unchanged.
                    if ( db1.ReadRowsCount("Select *  from MachineManger where host="+PublicDefine.QuotedStr(item.ipaddr))<=0)
                    {
                        string sql = string.Empty;

                        sql = @"insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid,ScaleNo,
 PaperType, 
  DefaultLabel, 
  LcdDensity, 
  PrePrintMode, 
  PrePrintLen, 
  PluNameForceAlign, 
  IsZeroPrint, 
  AmountDotBits, 
  InputDotBits, 
  WeiUnit, 
  LabelAjust, 
  Mac, 
  SubMask, 
  GateWay, 
  RoundType, 
  RoundBits, 
  YearBit, 
  PackageWeightPercent, 
  PackagePricePercent, 
  PrinterDesity, 
  PrinterSpeed, 
  MinWeightAllow, 
  TakePaperAlert, 
  IsContinueTare, 
  DisplayTimeOut,
  OldIP) Values(";
                        // Values follow the column list in order. MachineTypeid and mode are fixed
                        // at 0 and comname is empty. The mcvalid column takes machine_num, and
                        // ipaddr fills both host and OldIP.
                        sql += id.ToString()+","+PublicDefine.QuotedStr(item.name)+",0,0,''"+","+
                            item.uart_baudrate.ToString() + "," + PublicDefine.QuotedStr(item.ipaddr) + "," + 
                            item.machine_num.ToString() + "," + item.scale_num.ToString()
                            + "," + 
                            item.paper_type.ToString() + "," +
                            item.default_label.ToString() + "," + 
                            item.lcd_density.ToString() + "," + 
                            item.pre_print_mode.ToString() + "," + 
                            item.pre_print_len.ToString() + "," +
  item.plu_name_force_align.ToString() + "," + 
  item.is_zero_print.ToString() + "," + 
  item.amount_dot_bits.ToString() + "," +
  item.input_dot_bits.ToString() + "," + 
  item.wei_unit.ToString() + "," + 
  item.label_ajust.ToString() + "," + 
  PublicDefine.QuotedStr(item.mac) + "," + 
  PublicDefine.QuotedStr(item.sub_mask) + "," +
  PublicDefine.QuotedStr(item.gateway) + "," + 
  item.round_type.ToString() + "," + 
  item.round_bits.ToString() + "," + 
  item.year_bit.ToString() + "," +
  item.package_weight_percent.ToString() + "," + 
  item.package_price_percent.ToString() + "," + 
  item.printer_desity.ToString() + "," +
  item.printer_speed.ToString() + "," + 
  item.min_weight_allow.ToString() + "," + 
  item.take_paper_alert.ToString() + "," + 
  item.is_continue_tare.ToString() + "," + 
  item.display_time_out.ToString() + "," +
  PublicDefine.QuotedStr(item.ipaddr) + ")";
                        
                        
                        
                    // One row is posted per new device inside the open transaction.
                    db1.PostRow(sql);
                    }
                }

            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }

        }
    }
}
