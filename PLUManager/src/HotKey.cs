/*
 * Edits a grid of hot keys for a scale, where each key has an up and a down layer with its own
 * caption, code, price, font, colours and type index, plus a line flag and a background image.
 * When the form loads, LoadHotkey reads hk.txt through OpenHotKeyFile, whose header line can
 * resize the grid; the size handlers switch to another shape and file. The add, clear and font
 * actions change only hotkeyviewer.SelectedButtons and then redraw. Saving empties the Hotkey
 * table, then writes the layout file and re-inserts every key in one pass inside a db1
 * transaction. Sending saves silently first, stops when isSaved is false, and then queues the
 * table as a hot-key write task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using velveRex.Class;
using velveRex.Controls;

namespace PLUManager
{
    public partial class HotKey : FormBase.basegform
    {
        /// <summary>
        /// Database helper shared by every action here: saving and sending use the Hotkey table,
        /// and the two bulk-load actions read the PLU table. Its DataLayer1 holds the transaction
        /// that saveButton1_Click opens around the delete and the re-inserts.
        /// </summary>
        DbClass db1 = new DbClass();

        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private IContainer components = null;

        private ToolStripMenuItem AllToolStripMenuItem;

        private ToolStripMenuItem AutoToolStripMenuItem;

        private ToolStripDropDownButton deletebutton;

        private ToolStripMenuItem firstPageToolStripMenuItem;

        private ToolStripMenuItem firstPageToolStripMenuItem1;

        /// <summary>
        /// The grid control. Its Buttons list is what the file and the table are written from and
        /// read into, while SelectedButtons decides which keys the add, clear and font actions
        /// touch.
        /// </summary>
        private PanelLayout hotkeyviewer;

        private ToolStripButton importbutton;

        private Panel panel1;

        private ToolStripMenuItem PLSABBtn;

        private ToolStripMenuItem PLSAKBtn;

        private ToolStripMenuItem PLSBKBtn;

        private ToolStripButton previewbutton;

        private PrintDocument printDocument1;

        private PrintPreviewDialog printPreviewDialog1;

        private ToolStripDropDownButton refreshbutton;

        private ToolStripButton saveButton1;

        private ToolStripMenuItem sedPageToolStripMenuItem;

        private ToolStripMenuItem sedPageToolStripMenuItem1;

        private ToolStripButton sendbutton;

        private ToolStripDropDownButton SizetoolStripDropDownButton;

        private ToolStrip toolStrip1;

        private ToolStripSeparator toolStripMenuItem2;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripSeparator toolStripSeparator2;

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripSeparator toolStripSeparator4;

        private ToolStripButton tsb_font;

        private ToolStripMenuItem 全部载入ToolStripMenuItem;

        /// <summary>
        /// Path of the layout file now shown. The constructor, LoadHotkey and the size handlers set
        /// it, and saveButton1_Click writes to whatever path it holds at that moment, so saving
        /// after switching size writes that size's file.
        /// </summary>
        private string HotKeyFile = "";

        /// <summary>
        /// Starts at 0, the same value PLSAKBtn_Click sets when it pairs the grid with hk.txt.
        /// </summary>
        private int MaId = 0;

        // Whether the last save went through; a send after a failed save stops.
        private bool isSaved = false;

        /// <summary>
        /// One product picker is shared by both add handlers, so SelectedDatas always holds the
        /// result of the most recent dialog closed with OK.
        /// </summary>
        private PLUSelect PLUSel1 = new PLUSelect();

        /// <summary>
        /// Overrides the designer's 4×3 grid of 50-wide keys with 11×7 at 60×60. The header of
        /// hk.txt can change rows and columns again when the form loads.
        /// </summary>
        public HotKey()
        {
            // Must come first, because hotkeyviewer is created inside it and the lines below would
            // otherwise touch a null field.
            InitializeComponent();
            // The title is looked up by the key "HotKey", and the second argument is the fallback
            // text.
            this.Text = velveRex.Class.PublicDefine.translatelanguage1.TrMsg("HotKey", "热键");
            hotkeyviewer.ButtonHeight = 60;
            hotkeyviewer.ButtonWidth = 60;
            hotkeyviewer.ColumnsCount = 11;
            hotkeyviewer.RowsCount = 7;
            // The path is set here as well as in LoadHotkey, so HotKeyFile is never empty, even
            // before the form has loaded.
            HotKeyFile = velveRex.Class.PublicDefine.engendertmpfile("data", "hk.txt");
        }

        /// <summary>
        /// Rebuilds the size menu from hkcfg.ini. [default] count gives the number of entries, and
        /// each entry's name comes from section "1".."count", defaulting to "HKn". The menu is
        /// cleared first so repeated calls do not duplicate entries. A non-numeric count makes
        /// int.Parse throw.
        /// </summary>
        private void loadhkcfg()
        {
            // Clear runs whether or not hkcfg.ini exists. Calling this method therefore removes
            // the three designer size items, PLSABBtn, PLSAKBtn and PLSBKBtn, even when no
            // replacement entries are read.
            SizetoolStripDropDownButton.DropDownItems.Clear();
            String fname = velveRex.Class.PublicDefine.engendertmpfile("HotKeyConfig", "hkcfg.ini");
            if (File.Exists(fname))
            {
                inifiles ini = new inifiles(velveRex.Class.PublicDefine.engendertmpfile("HotKeyConfig", "hkcfg.ini"));
                // A missing count key reads as "0", so the loop adds nothing and the menu stays
                // empty.
                int keycount = int.Parse(ini.IniReadValue("default", "count", "0"));
                for (int i = 0; i < keycount; i++)
                {
                    // The entries added here carry only text. No Click handler is attached to them
                    // in this method.
                    SizetoolStripDropDownButton.DropDownItems.Add(ini.IniReadValue((i + 1).ToString(), "name", "HK" + (i + 1).ToString()));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // disposing is true only when the call comes from Dispose(), not from a finalizer, and
            // only then are the managed components released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pairs the selected buttons with the picked products by position. Whichever list is
        /// longer has its extra items left untouched.
        /// </summary>
        private void firstPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If the picker is cancelled, no button changes, but the grid is still redrawn below.
            if (PLUSel1.ShowDialog() == DialogResult.OK)
            {
                List<ButtonLayoutData> datas = this.PLUSel1.SelectedDatas;
                // For example, with 3 selected buttons and 5 picked products, buttons 0–2 get
                // products 0–2. With 5 selected buttons and 3 products, buttons 3 and 4 keep what
                // they had.
                for (int i = 0; i < this.hotkeyviewer.SelectedButtons.Count; i++)
                {
                    if (i >= datas.Count)
                    {
                        break;
                    }
                    ButtonLayoutData data = datas[i];
                    hotkeyviewer.SelectedButtons[i].UpCaption = data.Name;
                    hotkeyviewer.SelectedButtons[i].UpPrice = data.Price;
                    // The product's LfCode is stored as text, which is the form the file and the
                    // table both write.
                    hotkeyviewer.SelectedButtons[i].UpCode = data.LfCode.ToString();
                    // The type index goes back to 0 on every button that is filled, whatever it
                    // was before.
                    hotkeyviewer.SelectedButtons[i].UpTypeIndex = 0;
                }
            }
            hotkeyviewer.Refresh();
        }

        /// <summary>
        /// Clearing the up layer also drops BackBmp, just as clearing the down layer does.
        /// </summary>
        private void firstPageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            foreach (ButtonLayout button in hotkeyviewer.SelectedButtons)
            {
                button.UpCaption = "";
                button.UpCode = "";
                button.UpPrice = 0;
                button.UpTypeIndex = 0;
                button.UpBackColor = Color.White;
                button.UpFontColor = Color.Black;
                button.UpFont = new Font("Arial", 8, FontStyle.Regular);
                // The up layer's colours and font go back to white, black and Arial 8, but the
                // down layer is untouched.
                button.BackBmp = "";
            }
            hotkeyviewer.Refresh();
        }

        private void HotKey_Load(object sender, EventArgs e)
        {
            // Always opens hk.txt. If that file exists, its header replaces the 11×7 shape the
            // constructor set.
            LoadHotkey();
        }

        /// <summary>
        /// Designer layout: a tool strip docked above a panel that holds the grid, plus a print
        /// preview bound to printDocument1. The open button, its separator and the size drop-down
        /// start hidden. The 4×3 grid set here is replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HotKey));
            this.panel1 = new System.Windows.Forms.Panel();
            this.hotkeyviewer = new velveRex.Controls.PanelLayout();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.importbutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deletebutton = new System.Windows.Forms.ToolStripDropDownButton();
            this.firstPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sedPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.全部载入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshbutton = new System.Windows.Forms.ToolStripDropDownButton();
            this.firstPageToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sedPageToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.AllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsb_font = new System.Windows.Forms.ToolStripButton();
            this.SizetoolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.PLSABBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.PLSAKBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.PLSBKBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.saveButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.previewbutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.sendbutton = new System.Windows.Forms.ToolStripButton();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.hotkeyviewer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(738, 327);
            this.panel1.TabIndex = 6;
            // 
            // hotkeyviewer
            //
            hotkeyviewer.ButtonWidth = 50;
            hotkeyviewer.ColumnsCount = 4;
            hotkeyviewer.Dock = System.Windows.Forms.DockStyle.Fill;
            hotkeyviewer.EndPoint = new System.Drawing.Point(0, 0);
            hotkeyviewer.KbOffSet = 30;
            hotkeyviewer.Location = new System.Drawing.Point(0, 0);
            hotkeyviewer.Name = "hotkeyviewer";
            hotkeyviewer.OffSet = 2;
            hotkeyviewer.RowsCount = 3;
            hotkeyviewer.Size = new System.Drawing.Size(734, 323);
            hotkeyviewer.StartPoint = new System.Drawing.Point(0, 0);
            hotkeyviewer.TabIndex = 7;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importbutton,
            this.toolStripSeparator1,
            this.deletebutton,
            this.refreshbutton,
            this.tsb_font,
            this.SizetoolStripDropDownButton,
            this.saveButton1,
            this.toolStripSeparator3,
            this.previewbutton,
            this.toolStripSeparator4,
            this.sendbutton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(738, 40);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // importbutton
            // 
            this.importbutton.Image = global::PLUManager.Properties.Resources.Open;
            this.importbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importbutton.Name = "importbutton";
            this.importbutton.Size = new System.Drawing.Size(36, 37);
            this.importbutton.Text = "打开";
            this.importbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.importbutton.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            this.toolStripSeparator1.Visible = false;
            // 
            // deletebutton
            // 
            this.deletebutton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firstPageToolStripMenuItem,
            this.sedPageToolStripMenuItem,
            this.toolStripSeparator2,
            this.全部载入ToolStripMenuItem,
            this.AutoToolStripMenuItem});
            this.deletebutton.Image = global::PLUManager.Properties.Resources.Add;
            this.deletebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deletebutton.Name = "deletebutton";
            this.deletebutton.Size = new System.Drawing.Size(45, 37);
            this.deletebutton.Text = "添加";
            this.deletebutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // firstPageToolStripMenuItem
            // 
            this.firstPageToolStripMenuItem.Name = "firstPageToolStripMenuItem";
            this.firstPageToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.firstPageToolStripMenuItem.Text = "firstPage";
            this.firstPageToolStripMenuItem.Click += new System.EventHandler(this.firstPageToolStripMenuItem_Click);
            // 
            // sedPageToolStripMenuItem
            // 
            this.sedPageToolStripMenuItem.Name = "sedPageToolStripMenuItem";
            this.sedPageToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.sedPageToolStripMenuItem.Text = "sedPage";
            this.sedPageToolStripMenuItem.Click += new System.EventHandler(this.sedPageToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(124, 6);
            // 
            // 全部载入ToolStripMenuItem
            // 
            this.全部载入ToolStripMenuItem.Name = "全部载入ToolStripMenuItem";
            this.全部载入ToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.全部载入ToolStripMenuItem.Text = "全部载入";
            this.全部载入ToolStripMenuItem.Click += new System.EventHandler(this.全部载入ToolStripMenuItem_Click);
            // 
            // AutoToolStripMenuItem
            // 
            this.AutoToolStripMenuItem.Name = "AutoToolStripMenuItem";
            this.AutoToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.AutoToolStripMenuItem.Text = "自动载入";
            this.AutoToolStripMenuItem.Click += new System.EventHandler(this.自动载入ToolStripMenuItem_Click);
            // 
            // refreshbutton
            // 
            this.refreshbutton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firstPageToolStripMenuItem1,
            this.sedPageToolStripMenuItem1,
            this.toolStripMenuItem2,
            this.AllToolStripMenuItem});
            this.refreshbutton.Image = global::PLUManager.Properties.Resources.Clear;
            this.refreshbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshbutton.Name = "refreshbutton";
            this.refreshbutton.Size = new System.Drawing.Size(45, 37);
            this.refreshbutton.Text = "清除";
            this.refreshbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.refreshbutton.ToolTipText = "清除";
            // 
            // firstPageToolStripMenuItem1
            // 
            this.firstPageToolStripMenuItem1.Name = "firstPageToolStripMenuItem1";
            this.firstPageToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            this.firstPageToolStripMenuItem1.Text = "firstPage";
            this.firstPageToolStripMenuItem1.Click += new System.EventHandler(this.firstPageToolStripMenuItem1_Click);
            // 
            // sedPageToolStripMenuItem1
            // 
            this.sedPageToolStripMenuItem1.Name = "sedPageToolStripMenuItem1";
            this.sedPageToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            this.sedPageToolStripMenuItem1.Text = "sedPage";
            this.sedPageToolStripMenuItem1.Click += new System.EventHandler(this.sedPageToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(124, 6);
            // 
            // AllToolStripMenuItem
            // 
            this.AllToolStripMenuItem.Name = "AllToolStripMenuItem";
            this.AllToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.AllToolStripMenuItem.Text = "全部清除";
            this.AllToolStripMenuItem.Click += new System.EventHandler(this.全部ToolStripMenuItem_Click);
            // 
            // tsb_font
            // 
            this.tsb_font.Image = ((System.Drawing.Image)(resources.GetObject("tsb_font.Image")));
            this.tsb_font.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_font.Name = "tsb_font";
            this.tsb_font.Size = new System.Drawing.Size(36, 37);
            this.tsb_font.Text = "字体";
            this.tsb_font.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsb_font.Click += new System.EventHandler(this.tsb_font_Click);
            // 
            // SizetoolStripDropDownButton
            // 
            this.SizetoolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PLSABBtn,
            this.PLSAKBtn,
            this.PLSBKBtn});
            this.SizetoolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SizetoolStripDropDownButton.Name = "SizetoolStripDropDownButton";
            this.SizetoolStripDropDownButton.Size = new System.Drawing.Size(45, 37);
            this.SizetoolStripDropDownButton.Text = "大小";
            this.SizetoolStripDropDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SizetoolStripDropDownButton.Visible = false;
            // 
            // PLSABBtn
            // 
            this.PLSABBtn.Name = "PLSABBtn";
            this.PLSABBtn.Size = new System.Drawing.Size(157, 22);
            this.PLSABBtn.Text = "PLSAB(20*2)";
            this.PLSABBtn.Click += new System.EventHandler(this.PLSABBtn_Click);
            // 
            // PLSAKBtn
            // 
            this.PLSAKBtn.Name = "PLSAKBtn";
            this.PLSAKBtn.Size = new System.Drawing.Size(157, 22);
            this.PLSAKBtn.Text = "PLSAK(60*2)";
            this.PLSAKBtn.Click += new System.EventHandler(this.PLSAKBtn_Click);
            // 
            // PLSBKBtn
            // 
            this.PLSBKBtn.Name = "PLSBKBtn";
            this.PLSBKBtn.Size = new System.Drawing.Size(157, 22);
            this.PLSBKBtn.Text = "PLSBK (120*2)";
            this.PLSBKBtn.Click += new System.EventHandler(this.PLSBKBtn_Click);
            // 
            // saveButton1
            // 
            this.saveButton1.Image = global::PLUManager.Properties.Resources.Save;
            this.saveButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveButton1.Name = "saveButton1";
            this.saveButton1.Size = new System.Drawing.Size(36, 37);
            this.saveButton1.Text = "保存";
            this.saveButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.saveButton1.Click += new System.EventHandler(this.saveButton1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 40);
            // 
            // previewbutton
            // 
            this.previewbutton.Image = global::PLUManager.Properties.Resources.Preview;
            this.previewbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.previewbutton.Name = "previewbutton";
            this.previewbutton.Size = new System.Drawing.Size(36, 37);
            this.previewbutton.Text = "预览";
            this.previewbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.previewbutton.Click += new System.EventHandler(this.previewbutton_Click);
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
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // HotKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(738, 367);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HotKey";
            this.Text = "HotKey";
            this.Load += new System.EventHandler(this.HotKey_Load);
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void LoadHotkey()
        {
            // Resets HotKeyFile to hk.txt, whatever size was picked earlier.
            HotKeyFile = velveRex.Class.PublicDefine.engendertmpfile("data", "hk.txt");
            OpenHotKeyFile(HotKeyFile);
        }

        /// <summary>
        /// Reads a layout file. The first line is "rows;columns" and resizes the grid before any
        /// button is filled. Each later line fills Buttons[i] in order: columns 0–7 are the up
        /// layer, 8–15 the down layer, 16 the line flag, 17–18 the type indexes and an optional 19
        /// the background image. If the file is missing, the grid is left as it is.
        /// </summary>
        private void OpenHotKeyFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                // Index of the next button to fill. It advances only after a line has been applied
                // in full.
                int i = 0;
                // Becomes true once the header line has been consumed, so only the very first line
                // is read as rows and columns.
                bool firstLine = false;
                using (StreamReader sr = new StreamReader(fileName)) //读文件
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Fields are matched by position alone. A caption or code that contains
                        // ';' would therefore shift every later column on that line.
                        String[] cols = line.Split(new char[] { ';' });
                        if (!firstLine)
                        {
                            firstLine = true;
                            // Rows are set before columns, and both are set before the first
                            // button line is applied.
                            hotkeyviewer.RowsCount = Convert.ToInt16(cols[0]);
                            hotkeyviewer.ColumnsCount = Convert.ToInt16(cols[1]);
                            // The header never fills a button, and i stays at 0.
                            continue;
                        }
                        try
                        {
                            hotkeyviewer.Buttons[i].UpCaption = cols[0];
                            hotkeyviewer.Buttons[i].UpCode = cols[1];
                            // Prices and font sizes are parsed with the current culture, the same
                            // culture WriteHotKeyFile uses when it formats them with ToString.
                            hotkeyviewer.Buttons[i].UpPrice = Convert.ToDouble(cols[2]);
                            String upfontname = cols[3];
                            // A line that throws is reported and skipped without advancing i, so
                            // the next line fills the same button. A bad header line is outside
                            // this try and is not caught here.
                            double upfontsize = Convert.ToDouble(cols[4]);
                            int upStyle = Convert.ToInt32(cols[5]);
                            // The style integer is cast straight to FontStyle flags. For example,
                            // 0 is Regular, 1 is Bold and 3 is Bold with Italic.
                            Font upfont = new Font(upfontname, (float)upfontsize, (FontStyle)upStyle);
                            hotkeyviewer.Buttons[i].UpFont = upfont;
                            int upfcolor = Convert.ToInt32(cols[6]);
                            int upbcolor = Convert.ToInt32(cols[7]);
                            // Colours are stored as signed ARGB ints. For example, opaque white is
                            // written as -1 and Color.FromArgb(-1) restores it.
                            hotkeyviewer.Buttons[i].UpFontColor = Color.FromArgb(upfcolor);
                            hotkeyviewer.Buttons[i].UpBackColor = Color.FromArgb(upbcolor);
                            hotkeyviewer.Buttons[i].DownCaption = cols[8];
                            hotkeyviewer.Buttons[i].DownCode = cols[9];
                            hotkeyviewer.Buttons[i].DownPrice = Convert.ToDouble(cols[10]);
                            String downfontname = cols[11];
                            double downfontsize = Convert.ToDouble(cols[12]);
                            int downStyle = Convert.ToInt32(cols[13]);
                            Font downfont = new Font(downfontname, (float)downfontsize, (FontStyle)downStyle);
                            hotkeyviewer.Buttons[i].DownFont = downfont;
                            int downfcolor = Convert.ToInt32(cols[14]);
                            int downbcolor = Convert.ToInt32(cols[15]);
                            hotkeyviewer.Buttons[i].DownFontColor = Color.FromArgb(downfcolor);
                            hotkeyviewer.Buttons[i].DownBackColor = Color.FromArgb(downbcolor);
                            // The flag is parsed here but applied only after the type indexes and
                            // image are set.
                            int isline = Convert.ToInt32(cols[16]);
                            hotkeyviewer.Buttons[i].UpTypeIndex = Convert.ToInt32(cols[17]);
                            hotkeyviewer.Buttons[i].DownTypeIndex = Convert.ToInt32(cols[18]);
                            // Lines with only 19 fields still load, and they keep the button's
                            // current BackBmp.
                            if (cols.Length > 19)
                            {
                                hotkeyviewer.Buttons[i].BackBmp = cols[19];
                            }
                            hotkeyviewer.Buttons[i].IsLine = false;
                            // Only the value 1 turns the line flag on; 0 or any other number
                            // leaves it false.
                            if (isline == 1) hotkeyviewer.Buttons[i].IsLine = true;
                            i++;
                            // Lines beyond the button count are ignored.
                            if (i >= hotkeyviewer.Buttons.Count) break;
                        }
                        catch (Exception ie)
                        {
                            // After the message, reading carries on with the next line.
                            MessageBox.Show(ie.Message);
                        }
                    }
                    sr.Close();
                    // Every button is renumbered 0..Count-1, including those no line reached.
                    for (i = 0; i < hotkeyviewer.Buttons.Count; i++)
                    {
                        hotkeyviewer.Buttons[i].Index = i;
                    }
                    // Redraws once, after every line has been read and the indexes renumbered.
                    hotkeyviewer.Refresh();
                }
            }
        }

        /// <summary>
        /// Each size option pairs a grid shape with its own file: gk.txt 10×2, hk.txt 10×6 and
        /// ik.txt 12×10, with MaId -1, 0 and 1. If the file exists, its header line then sets rows
        /// and columns.
        /// </summary>
        private void PLSABBtn_Click(object sender, EventArgs e)
        {
            hotkeyviewer.ButtonHeight = 60;
            hotkeyviewer.ButtonWidth = 60;
            hotkeyviewer.ColumnsCount = 10;
            hotkeyviewer.RowsCount = 2;
            MaId = -1;
            // From here on, saving writes gk.txt. If that file does not exist, the 10×2 shape
            // stays and no button is filled from a file.
            HotKeyFile = velveRex.Class.PublicDefine.engendertmpfile("data", "gk.txt");
            OpenHotKeyFile(HotKeyFile);
        }

        private void PLSAKBtn_Click(object sender, EventArgs e)
        {
            hotkeyviewer.ButtonHeight = 60;
            hotkeyviewer.ButtonWidth = 60;
            hotkeyviewer.ColumnsCount = 10;
            hotkeyviewer.RowsCount = 6;
            MaId = 0;
            // Points at the same hk.txt that the form loads at start-up.
            HotKeyFile = velveRex.Class.PublicDefine.engendertmpfile("data", "hk.txt");
            OpenHotKeyFile(HotKeyFile);
        }

        private void PLSBKBtn_Click(object sender, EventArgs e)
        {
            // Unlike the other two sizes, this one uses keys 50 high instead of 60.
            hotkeyviewer.ButtonHeight = 50;
            hotkeyviewer.ButtonWidth = 60;
            hotkeyviewer.ColumnsCount = 12;
            hotkeyviewer.RowsCount = 10;
            MaId = 1;
            HotKeyFile = velveRex.Class.PublicDefine.engendertmpfile("data", "ik.txt");
            OpenHotKeyFile(HotKeyFile);
        }

        /// <summary>
        /// Selection is cleared and the grid redrawn before the preview opens, and the selection is
        /// not restored afterwards.
        /// </summary>
        private void previewbutton_Click(object sender, EventArgs e)
        {
            foreach (ButtonLayout button in hotkeyviewer.SelectedButtons)
            {
                // Selection is cleared so that the printed sheet does not show selected keys
                // highlighted.
                button.Selected = false;
            }
            hotkeyviewer.Refresh();
            // The document is set to landscape each time the preview opens, and
            // printDocument1_PrintPage sets it again for every page.
            this.printPreviewDialog1.Document.DefaultPageSettings.Landscape = true;
            this.printPreviewDialog1.ShowIcon = false;
            this.printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Each sheet measure falls back to its default when section "1" of hkcfg.ini lacks that
        /// key, or when the file is missing. A value that is present but not numeric makes
        /// Double.Parse throw.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Landscape is set on the page's own settings as well as on the document defaults, and
            // all margins are set to zero.
            e.PageSettings.Landscape = true;
            printPreviewDialog1.Document.DefaultPageSettings.Landscape = true;
            printPreviewDialog1.Document.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            // These defaults are used when hkcfg.ini is missing, and also for any key absent from
            // its section "1".
            double SheetL = 20;
            double SheetT = 20;
            double Iconleft = 2;
            double Icontop = 2;
            double Iconheight = 14;
            double Iconwidth = 16;
            double SheetW = 190;
            double SheetH = 111;
            String ifname = velveRex.Class.PublicDefine.engendertmpfile("HotKeyConfig", "hkcfg.ini");
            if (File.Exists(ifname))
            {
                inifiles ini = new inifiles(ifname);
                // Each default is passed to IniReadValue as text, so a missing key parses back to
                // the same number.
                SheetL = Double.Parse(ini.IniReadValue("1", "SheetL", SheetL.ToString()));
                SheetT = Double.Parse(ini.IniReadValue("1", "SheetT", SheetT.ToString()));
                Iconleft = Double.Parse(ini.IniReadValue("1", "Iconleft", Iconleft.ToString()));
                Icontop = Double.Parse(ini.IniReadValue("1", "Icontop", Icontop.ToString()));
                Iconheight = Double.Parse(ini.IniReadValue("1", "Iconheight", Iconheight.ToString()));
                Iconwidth = Double.Parse(ini.IniReadValue("1", "Iconwidth", Iconwidth.ToString()));
                SheetW = Double.Parse(ini.IniReadValue("1", "SheetW", SheetW.ToString()));
                SheetH = Double.Parse(ini.IniReadValue("1", "SheetH", SheetH.ToString()));
            }
            // Forces the grid to 11×7 before drawing. This also changes the grid on screen, and it
            // stays that way after printing.
            hotkeyviewer.ColumnsCount = 11;
            hotkeyviewer.RowsCount = 7;
            // Preprint receives the page's Graphics object together with the sheet and icon
            // measures read above.
            hotkeyviewer.Preprint(e.Graphics, SheetL, SheetT, SheetW, SheetH, 
                Iconleft, Icontop, Iconheight, Iconwidth, 0, false);
        }

        /// <summary>
        /// Writes one button as a Hotkey row with the same field order as the file, except that
        /// BackBmp has no column here.
        /// </summary>
        private void SaveToDb(int id, ButtonLayout button)
        {
            // Styles and colours are stored as integers, in the same way as in the file, so
            // OpenHotKeyFile-style parsing rules apply. For example, black is stored as -16777216.
            int upfontstyle = (int)button.UpFont.Style;
            int upfcolor = button.UpFontColor.ToArgb();
            int upfbcolor = button.UpBackColor.ToArgb();
            int isline = 0;
            if (button.IsLine) isline = 1;
            // The column list gives the order of the values appended below. id comes from
            // WriteHotKeyFile's running key position, starting at 0.
            String sql = "insert into Hotkey (id,UpCaption,UpCode,UpPrice,UpFontName,UpFontSize,UpStyle,Upfcolor,Upbcolor,DownCaption,DownCode,DownPrice,DownFontName,DownFontSize,Downstyle,Downfcolor,Downbcolor,isline,uptypeindex,downtypeindex) ";
            sql += " Values(" + id.ToString() + "," + PublicDefine.QuotedStr(button.UpCaption) + "," + PublicDefine.QuotedStr(button.UpCode) + "," + PublicDefine.QuotedStr(button.UpPrice.ToString()) + ",";
            sql += PublicDefine.QuotedStr(button.UpFont.Name) + "," + (button.UpFont.Size) + "," + upfontstyle.ToString() + "," + upfcolor.ToString() + "," + upfbcolor.ToString() + ",";
            int downfontstyle = (int)button.DownFont.Style;
            int downfcolor = button.DownFontColor.ToArgb();
            int downbcolor = button.DownBackColor.ToArgb();
            sql += PublicDefine.QuotedStr(button.DownCaption) + "," + PublicDefine.QuotedStr(button.DownCode) + "," + PublicDefine.QuotedStr(button.DownPrice.ToString()) + ",";
            sql += PublicDefine.QuotedStr(button.DownFont.Name) + "," + PublicDefine.QuotedStr(button.DownFont.Size.ToString()) + "," + downfontstyle.ToString() + ",";
            sql += downfcolor.ToString() + "," + downbcolor.ToString() + "," + isline.ToString() + "," + button.UpTypeIndex.ToString() + "," + button.DownTypeIndex.ToString() + ")";
            // When called from saveButton1_Click, this insert runs inside the transaction opened
            // there.
            db1.PostRow(sql);
        }

        /// <summary>
        /// Same pairing as the up-layer fill. Filling a down layer always sets IsLine, and clearing
        /// it always resets IsLine.
        /// </summary>
        private void sedPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PLUSel1.ShowDialog() == DialogResult.OK)
            {
                // Uses the picker's current selection, which the up-layer fill shares through the
                // same PLUSel1.
                List<ButtonLayoutData> datas = this.PLUSel1.SelectedDatas;
                for (int i = 0; i < this.hotkeyviewer.SelectedButtons.Count; i++)
                {
                    if (i >= datas.Count)
                    {
                        break;
                    }
                    ButtonLayoutData data = datas[i];
                    hotkeyviewer.SelectedButtons[i].DownCaption = data.Name;
                    hotkeyviewer.SelectedButtons[i].DownPrice = data.Price;
                    hotkeyviewer.SelectedButtons[i].DownCode = data.LfCode.ToString();
                    hotkeyviewer.SelectedButtons[i].DownTypeIndex = 0;
                    // Filling the down layer switches on the line flag, which is saved as isline
                    // 1.
                    hotkeyviewer.SelectedButtons[i].IsLine = true;
                }
            }
            hotkeyviewer.Refresh();
        }

        /// <summary>
        /// Resets only the down layer of each selected button to an empty caption and code, a price
        /// of 0, a white back and black Arial 8. The up layer is left as it is.
        /// </summary>
        private void sedPageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            foreach (ButtonLayout button in hotkeyviewer.SelectedButtons)
            {

                button.DownTypeIndex = 0;
                button.DownCaption = "";
                button.DownCode = "";
                button.DownPrice = 0;
                button.DownBackColor = Color.White;
                button.DownFontColor = Color.Black;
                button.DownFont = new Font("Arial", 8, FontStyle.Regular);
                button.IsLine = false;
                button.BackBmp = "";
            }
            hotkeyviewer.Refresh();
        }

        private void sendbutton_Click(object sender, EventArgs e)
        {
            // Saves first, so the Hotkey table read below matches the grid on screen.
            saveButton1_Click(null, null);
            // isSaved is set only by saveButton1_Click. It is false after a failed save, so
            // nothing is sent in that case.
            if (!isSaved) return;
            CommunicateWindow cw = new CommunicateWindow(true);
            if (cw.ShowDialog() == DialogResult.OK)//第一次发送为OK
            {
                // Ordering by id keeps the rows in key order, because WriteHotKeyFile inserts each
                // button under its position.
                DataTable dt = db1.ReadRowsDataTable("select * from Hotkey order by id");

					// The whole table is packaged as one write task of hot keys.
					DataPackageClass.HotKeyPackage(PublicDefine.TaskManager1.AddTask(cw.Items, TaskOption.toWrite, new DeviceInterfaceOption[] { DeviceInterfaceOption.diOTHotKey }), dt);

                // Runs only after the task has been added.
                RaiseCommunicateView();
            }
        }

        /// <summary>
        /// The Hotkey table is emptied before WriteHotKeyFile re-inserts every button, so it holds
        /// only the current layout. A null sender means a silent save from sendbutton_Click, and
        /// the success message is skipped.
        /// </summary>
        private void saveButton1_Click(object sender, EventArgs e)
        {
            // The transaction is opened before the try block, so a failure while opening it is not
            // caught by this handler.
            db1.DataLayer1.BeginTransaction();
            try
            {
                // The button is disabled while saving, and the finally block enables it again
                // whether the save succeeded or failed.
                saveButton1.Enabled = false;
                // Deleting before the inserts stops old rows from sitting next to the new ones,
                // because every button is inserted again under ids that start at 0.
                db1.DeleteRows("delete from Hotkey");
                WriteHotKeyFile(HotKeyFile);
                isSaved = true;
                if (sender != null) MessageBox.Show(velveRex.Class.PublicDefine.translatelanguage1.GetMsg("SaveMessage", "保存成功"));
            }
            catch (Exception ex)
            {
                // A failed save leaves isSaved false, which makes sendbutton_Click return before
                // any data is sent.
                isSaved = false;
                db1.DataLayer1.RollbackTransaction();
                MessageBox.Show(ex.Message);
            }
            finally
            {
                saveButton1.Enabled = true;
                db1.DataLayer1.CommitTransaction();
            }
        }

        /// <summary>
        /// Field order must match the column indexes read in OpenHotKeyFile, because the file is
        /// split on ';' by position. Each button is also inserted into the Hotkey table in the same
        /// pass, so the file and the table are written together.
        /// </summary>
        private void WriteHotKeyFile(string fileName)
        {
            // This StreamWriter overload replaces any existing file at this path.
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                // The header line is the "rows;columns" pair that OpenHotKeyFile reads first.
                String line = hotkeyviewer.RowsCount.ToString() + ";" + hotkeyviewer.ColumnsCount.ToString();
                sw.WriteLine(line);
                // Each key is saved under its position, so the table keeps the keys' order.
                int keyid = 0;
                // Buttons are written in list order, which is the same order OpenHotKeyFile fills
                // them when it reads the file back.
                foreach (ButtonLayout button in hotkeyviewer.Buttons)
                {
                    int upfontstyle = (int)button.UpFont.Style;
                    int upfcolor = button.UpFontColor.ToArgb();
                    int upfbcolor = button.UpBackColor.ToArgb();
                    int isline = 0;
                    if (button.IsLine) isline = 1;
                    // For example, a key with up caption Apple, code 1001, price 12.5, regular
                    // Arial 8, black text on white, an empty down layer, no line, both type
                    // indexes 0 and no image gives:
                    // Apple;1001;12.5;Arial;8;0;-16777216;-1;;;0;Arial;8;0;-16777216;-1;0;0;0;
                    line = button.UpCaption + ";" + button.UpCode + ";" + button.UpPrice.ToString() + ";";
                    line += button.UpFont.Name + ";" + button.UpFont.Size.ToString() + ";" + upfontstyle.ToString() + ";";
                    line += upfcolor.ToString() + ";" + upfbcolor.ToString() + ";";
                    int downfontstyle = (int)button.DownFont.Style;
                    int downfcolor = button.DownFontColor.ToArgb();
                    int downbcolor = button.DownBackColor.ToArgb();
                    line += button.DownCaption + ";" + button.DownCode + ";" + button.DownPrice.ToString() + ";";
                    line += button.DownFont.Name + ";" + button.DownFont.Size.ToString() + ";" + downfontstyle.ToString() + ";";
                    // BackBmp is the 20th field, index 19. An empty image still leaves a trailing
                    // ';', so the line splits into 20 parts.
                    line += downfcolor.ToString() + ";" + downbcolor.ToString() + ";" + isline.ToString() + ";" + button.UpTypeIndex.ToString() + ";" + button.DownTypeIndex.ToString() + ";" + button.BackBmp;
                    sw.WriteLine(line);
                    // If SaveToDb throws, the using block closes the partly written file, and the
                    // exception reaches saveButton1_Click, which reports it.
                    SaveToDb(keyid++, button);
                }
                sw.Close();
            }
        }

        /// <summary>
        /// Resets both layers of each selected button to the defaults: white back, black text,
        /// Arial 8 and no image.
        /// </summary>
        private void 全部ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ButtonLayout button in hotkeyviewer.SelectedButtons)
            {
                // Unlike the single-layer clears, this one resets both layers and the line flag
                // together.
                button.UpCaption = "";
                button.UpCode = "";
                button.UpPrice = 0;
                button.UpTypeIndex = 0;
                button.UpBackColor = Color.White;
                button.UpFontColor = Color.Black;
                button.UpFont = new Font("Arial", 8, FontStyle.Regular);
                button.DownTypeIndex = 0;
                button.DownCaption = "";
                button.DownCode = "";
                button.DownPrice = 0;
                button.DownBackColor = Color.White;
                button.DownFontColor = Color.Black;
                button.DownFont = new Font("Arial", 8, FontStyle.Regular);
                button.IsLine = false;
                button.BackBmp = "";
            }
            hotkeyviewer.Refresh();
        }

        /// <summary>
        /// Fills only the selected buttons, in selection order: first every up layer, then, if
        /// products remain, the down layers from the start of the selection. With 5 selected and 8
        /// products, the up layers get products 1–5 and the first 3 down layers get 6–8.
        /// </summary>
        private void 全部载入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Counts PLU rows used so far, across both loops, so the down-layer pass continues
            // from where the up-layer pass stopped.
            int i = 0;
            String sql = "select * from PLU order by lfcode";
            // Rows come sorted by lfcode, and only the name1, price and lfcode columns are used.
            DataTable dt = db1.ReadRowsDataTable(sql);
            int count = dt.Rows.Count;
            foreach (ButtonLayout button in hotkeyviewer.SelectedButtons)
            {
                if (i >= count) break;
                button.UpCaption = dt.Rows[i]["name1"].ToString();
                button.UpPrice = Convert.ToDouble(dt.Rows[i]["price"].ToString());
                button.UpCode = dt.Rows[i]["lfcode"].ToString();
                button.UpTypeIndex = 0;
                i++;
            }
            // The down-layer pass runs only when there are more products than selected buttons.
            if (i < count)
            {
                foreach (ButtonLayout button in hotkeyviewer.SelectedButtons)
                {
                    if (i >= count) break;
                    button.DownCaption = dt.Rows[i]["name1"].ToString();
                    button.DownPrice = Convert.ToDouble(dt.Rows[i]["price"].ToString());
                    button.DownCode = dt.Rows[i]["lfcode"].ToString();
                    button.DownTypeIndex = 0;
                    // Every down layer that gets a product also has its line flag switched on,
                    // just as in the single down-layer fill.
                    button.IsLine = true;
                    i++;
                }
            }
            hotkeyviewer.Refresh();
        }

        /// <summary>
        /// Fills the up layer with the first ColumnsCount*RowsCount products by lfcode, then the
        /// down layer of the same buttons with the next batch. With 11×7 = 77 keys, products 0–76
        /// go up, 77–153 go down at Buttons[i-77], and the rest are ignored.
        /// </summary>
        private void 自动载入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String sql = "select * from PLU order by lfcode";
            DataTable dt = db1.ReadRowsDataTable(sql);
            // Taken from the grid's current shape, so the split between up and down layers follows
            // the last size or header that was applied.
            int keyCount = hotkeyviewer.ColumnsCount * hotkeyviewer.RowsCount;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // Stops after two full rounds. With 77 keys, the row at i = 154 and every later
                // row are never read.
                if (i + 1 > keyCount * 2) break;
                // The first row beyond the up layer, i = keyCount, goes to Buttons[0] on the down
                // layer.
                if (i + 1 > keyCount)
                {
                    hotkeyviewer.Buttons[i - keyCount].DownCaption = dr["name1"].ToString();
                    hotkeyviewer.Buttons[i - keyCount].DownPrice = Convert.ToDouble(dr["price"].ToString());
                    hotkeyviewer.Buttons[i - keyCount].DownCode = dr["lfcode"].ToString();
                    hotkeyviewer.Buttons[i - keyCount].DownTypeIndex = 0;
                    hotkeyviewer.Buttons[i - keyCount].IsLine = true;
                }
                else
                {
                    hotkeyviewer.Buttons[i].UpCaption = dr["name1"].ToString();
                    hotkeyviewer.Buttons[i].UpPrice = Convert.ToDouble(dr["price"].ToString());
                    hotkeyviewer.Buttons[i].UpCode = dr["lfcode"].ToString();
                    hotkeyviewer.Buttons[i].UpTypeIndex = 0;
                }
            }
            hotkeyviewer.Refresh();
        }

        /// <summary>
        /// Does nothing with no selection. The dialog starts from the first selected button's up
        /// font, and the chosen Font is given to both layers of every selected button.
        /// </summary>
        private void tsb_font_Click(object sender, EventArgs e)
        {
            // The check runs first, so SelectedButtons[0] below always exists.
            if (hotkeyviewer.SelectedButtons.Count == 0) return;
            FontDialog fd = new FontDialog();
            fd.Font = hotkeyviewer.SelectedButtons[0].UpFont;
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (ButtonLayout button in hotkeyviewer.SelectedButtons)
                {
                    // The same Font object is given to both layers of every selected button.
                    button.UpFont = fd.Font;
                    button.DownFont = fd.Font;
                }
                hotkeyviewer.Refresh();
            }
        }
    }
}
