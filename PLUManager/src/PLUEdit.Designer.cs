namespace PLUManager
{
    partial class PLUEdit
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.batchbutton = new System.Windows.Forms.ToolStripButton();
            this.saveasbutton = new System.Windows.Forms.ToolStripButton();
            this.sendbutton = new System.Windows.Forms.ToolStripButton();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PasetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabBase = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.barcode2text = new System.Windows.Forms.TextBox();
            this.barcode1text = new System.Windows.Forms.TextBox();
            this.pricetext1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.name2text = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.name1text = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.plunumtext1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comdefbarcode2 = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comdefbarcode1 = new System.Windows.Forms.ComboBox();
            this.combarcode1 = new System.Windows.Forms.ComboBox();
            this.defbarcode1 = new System.Windows.Forms.RadioButton();
            this.barcode1 = new System.Windows.Forms.RadioButton();
            this.combarcode2 = new System.Windows.Forms.ComboBox();
            this.defbarcode2 = new System.Windows.Forms.RadioButton();
            this.barcode2 = new System.Windows.Forms.RadioButton();
            this.blcgroup = new velveRex.Controls.zalvetroTextBox();
            this.lblgroup = new System.Windows.Forms.Label();
            this.overdiscount1 = new System.Windows.Forms.CheckBox();
            this.unitwd1 = new System.Windows.Forms.ComboBox();
            this.lmpricetext = new velveRex.Controls.zalvetroTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label2text = new velveRex.Controls.zalvetroTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label1text = new velveRex.Controls.zalvetroTextBox();
            this.overprice1 = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.depttext1 = new velveRex.Controls.zalvetroTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.codetext1 = new velveRex.Controls.zalvetroTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.txtfixprice = new velveRex.Controls.zalvetroTextBox();
            this.icetext = new velveRex.Controls.zalvetroTextBox();
            this.labelfixprice = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.fixWeightedt = new velveRex.Controls.zalvetroTextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.packagetypetext = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tareidxtext1 = new velveRex.Controls.zalvetroTextBox();
            this.tarechk1 = new System.Windows.Forms.RadioButton();
            this.taretext = new velveRex.Controls.zalvetroTextBox();
            this.tarechk2 = new System.Windows.Forms.RadioButton();
            this.label64 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.printsaletime = new System.Windows.Forms.CheckBox();
            this.printpackagetime = new System.Windows.Forms.CheckBox();
            this.saletimetext = new System.Windows.Forms.DateTimePicker();
            this.packagetimetext = new System.Windows.Forms.DateTimePicker();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.saledatetextVal = new velveRex.Controls.zalvetroTextBox();
            this.packagedatetextval = new velveRex.Controls.zalvetroTextBox();
            this.printpackagedate = new System.Windows.Forms.CheckBox();
            this.printsaledate = new System.Windows.Forms.CheckBox();
            this.printvaildate = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.vaildatetext = new velveRex.Controls.zalvetroTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabIngredients = new System.Windows.Forms.TabPage();
            this.IngredientsGridView1 = new System.Windows.Forms.DataGridView();
            this.IngredientsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabOther = new System.Windows.Forms.TabPage();
            this.OtherGridView1 = new System.Windows.Forms.DataGridView();
            this.OtherColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabBargain = new System.Windows.Forms.TabPage();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tjEtime = new System.Windows.Forms.DateTimePicker();
            this.tjEdate = new System.Windows.Forms.DateTimePicker();
            this.label26 = new System.Windows.Forms.Label();
            this.tjBtime = new System.Windows.Forms.DateTimePicker();
            this.tjBdate = new System.Windows.Forms.DateTimePicker();
            this.label25 = new System.Windows.Forms.Label();
            this.tjPrice1 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tjCheckBox = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabBase.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabIngredients.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IngredientsGridView1)).BeginInit();
            this.tabOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OtherGridView1)).BeginInit();
            this.tabBargain.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton5,
            this.toolStripSeparator2,
            this.toolStripSeparator1,
            this.batchbutton,
            this.saveasbutton,
            this.sendbutton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(944, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton1.Text = "新增";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton2.Text = "修改";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton3.Text = "删除";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton5.Text = "保存";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(36, 22);
            this.toolStripSeparator2.Text = "刷新";
            this.toolStripSeparator2.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // batchbutton
            // 
            this.batchbutton.Name = "batchbutton";
            this.batchbutton.Size = new System.Drawing.Size(60, 22);
            this.batchbutton.Text = "批量修改";
            this.batchbutton.Click += new System.EventHandler(this.batchbutton_Click);
            // 
            // saveasbutton
            // 
            this.saveasbutton.Name = "saveasbutton";
            this.saveasbutton.Size = new System.Drawing.Size(48, 22);
            this.saveasbutton.Text = "另存为";
            this.saveasbutton.Click += new System.EventHandler(this.saveasbutton_Click);
            // 
            // sendbutton
            // 
            this.sendbutton.Name = "sendbutton";
            this.sendbutton.Size = new System.Drawing.Size(36, 22);
            this.sendbutton.Text = "发送";
            this.sendbutton.Click += new System.EventHandler(this.sendbutton_Click);
            // 
            // GridView1
            // 
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Location = new System.Drawing.Point(0, 25);
            this.GridView1.Name = "GridView1";
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridView1.Size = new System.Drawing.Size(944, 281);
            this.GridView1.TabIndex = 1;
            this.GridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView1_CellDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PasetToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // PasetToolStripMenuItem
            // 
            this.PasetToolStripMenuItem.Name = "PasetToolStripMenuItem";
            this.PasetToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.PasetToolStripMenuItem.Text = "粘贴";
            this.PasetToolStripMenuItem.Click += new System.EventHandler(this.PasetToolStripMenuItem_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(240, 150);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabBase);
            this.tabControl1.Controls.Add(this.tabIngredients);
            this.tabControl1.Controls.Add(this.tabOther);
            this.tabControl1.Controls.Add(this.tabBargain);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(0, 306);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(944, 300);
            this.tabControl1.TabIndex = 2;
            // 
            // tabBase
            // 
            this.tabBase.Controls.Add(this.groupBox2);
            this.tabBase.Controls.Add(this.groupBox3);
            this.tabBase.Controls.Add(this.groupBox17);
            this.tabBase.Controls.Add(this.groupBox8);
            this.tabBase.Controls.Add(this.groupBox1);
            this.tabBase.Location = new System.Drawing.Point(4, 22);
            this.tabBase.Name = "tabBase";
            this.tabBase.Padding = new System.Windows.Forms.Padding(3);
            this.tabBase.Size = new System.Drawing.Size(936, 274);
            this.tabBase.TabIndex = 0;
            this.tabBase.Text = "单品资料";
            this.tabBase.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.barcode2text);
            this.groupBox2.Controls.Add(this.barcode1text);
            this.groupBox2.Controls.Add(this.pricetext1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.name2text);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.name1text);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.plunumtext1);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(5, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(290, 138);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "单品";
            // 
            // barcode2text
            // 
            this.barcode2text.Location = new System.Drawing.Point(230, 105);
            this.barcode2text.Name = "barcode2text";
            this.barcode2text.Size = new System.Drawing.Size(40, 21);
            this.barcode2text.TabIndex = 10;
            this.barcode2text.Visible = false;
            // 
            // barcode1text
            // 
            this.barcode1text.Location = new System.Drawing.Point(180, 105);
            this.barcode1text.Name = "barcode1text";
            this.barcode1text.Size = new System.Drawing.Size(40, 21);
            this.barcode1text.TabIndex = 9;
            this.barcode1text.Visible = false;
            // 
            // pricetext1
            // 
            this.pricetext1.Location = new System.Drawing.Point(80, 101);
            this.pricetext1.MaxLength = 10;
            this.pricetext1.Name = "pricetext1";
            this.pricetext1.Size = new System.Drawing.Size(80, 21);
            this.pricetext1.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "单价:";
            // 
            // name2text
            // 
            this.name2text.Location = new System.Drawing.Point(80, 74);
            this.name2text.MaxLength = 40;
            this.name2text.Name = "name2text";
            this.name2text.Size = new System.Drawing.Size(190, 21);
            this.name2text.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "名称2:";
            // 
            // name1text
            // 
            this.name1text.Location = new System.Drawing.Point(80, 47);
            this.name1text.MaxLength = 40;
            this.name1text.Name = "name1text";
            this.name1text.Size = new System.Drawing.Size(190, 21);
            this.name1text.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "名称1:";
            // 
            // plunumtext1
            // 
            this.plunumtext1.Location = new System.Drawing.Point(80, 20);
            this.plunumtext1.MaxLength = 6;
            this.plunumtext1.Name = "plunumtext1";
            this.plunumtext1.Size = new System.Drawing.Size(80, 21);
            this.plunumtext1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "单品编码:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comdefbarcode2);
            this.groupBox3.Controls.Add(this.panel4);
            this.groupBox3.Controls.Add(this.combarcode2);
            this.groupBox3.Controls.Add(this.defbarcode2);
            this.groupBox3.Controls.Add(this.barcode2);
            this.groupBox3.Controls.Add(this.blcgroup);
            this.groupBox3.Controls.Add(this.lblgroup);
            this.groupBox3.Controls.Add(this.overdiscount1);
            this.groupBox3.Controls.Add(this.unitwd1);
            this.groupBox3.Controls.Add(this.lmpricetext);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label2text);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label1text);
            this.groupBox3.Controls.Add(this.overprice1);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.depttext1);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.codetext1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Location = new System.Drawing.Point(300, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(628, 138);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "基础资料";
            // 
            // comdefbarcode2
            // 
            this.comdefbarcode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comdefbarcode2.FormattingEnabled = true;
            this.comdefbarcode2.Location = new System.Drawing.Point(519, 109);
            this.comdefbarcode2.Name = "comdefbarcode2";
            this.comdefbarcode2.Size = new System.Drawing.Size(103, 20);
            this.comdefbarcode2.TabIndex = 106;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.comdefbarcode1);
            this.panel4.Controls.Add(this.combarcode1);
            this.panel4.Controls.Add(this.defbarcode1);
            this.panel4.Controls.Add(this.barcode1);
            this.panel4.Location = new System.Drawing.Point(17, 81);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(605, 25);
            this.panel4.TabIndex = 103;
            // 
            // comdefbarcode1
            // 
            this.comdefbarcode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comdefbarcode1.FormattingEnabled = true;
            this.comdefbarcode1.Location = new System.Drawing.Point(502, 2);
            this.comdefbarcode1.Name = "comdefbarcode1";
            this.comdefbarcode1.Size = new System.Drawing.Size(101, 20);
            this.comdefbarcode1.TabIndex = 105;
            // 
            // combarcode1
            // 
            this.combarcode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combarcode1.FormattingEnabled = true;
            this.combarcode1.Location = new System.Drawing.Point(85, 4);
            this.combarcode1.Name = "combarcode1";
            this.combarcode1.Size = new System.Drawing.Size(286, 20);
            this.combarcode1.TabIndex = 104;
            // 
            // defbarcode1
            // 
            this.defbarcode1.AutoSize = true;
            this.defbarcode1.Location = new System.Drawing.Point(390, 6);
            this.defbarcode1.Name = "defbarcode1";
            this.defbarcode1.Size = new System.Drawing.Size(95, 16);
            this.defbarcode1.TabIndex = 103;
            this.defbarcode1.TabStop = true;
            this.defbarcode1.Text = "自定义条码1:";
            this.defbarcode1.UseVisualStyleBackColor = true;
            this.defbarcode1.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChange);
            // 
            // barcode1
            // 
            this.barcode1.AutoSize = true;
            this.barcode1.Location = new System.Drawing.Point(11, 4);
            this.barcode1.Name = "barcode1";
            this.barcode1.Size = new System.Drawing.Size(59, 16);
            this.barcode1.TabIndex = 102;
            this.barcode1.TabStop = true;
            this.barcode1.Text = "条码1:";
            this.barcode1.UseVisualStyleBackColor = true;
            this.barcode1.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChange);
            // 
            // combarcode2
            // 
            this.combarcode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combarcode2.FormattingEnabled = true;
            this.combarcode2.Location = new System.Drawing.Point(103, 109);
            this.combarcode2.Name = "combarcode2";
            this.combarcode2.Size = new System.Drawing.Size(285, 20);
            this.combarcode2.TabIndex = 101;
            // 
            // defbarcode2
            // 
            this.defbarcode2.AutoSize = true;
            this.defbarcode2.Location = new System.Drawing.Point(407, 109);
            this.defbarcode2.Name = "defbarcode2";
            this.defbarcode2.Size = new System.Drawing.Size(95, 16);
            this.defbarcode2.TabIndex = 99;
            this.defbarcode2.TabStop = true;
            this.defbarcode2.Text = "自定义条码2:";
            this.defbarcode2.UseVisualStyleBackColor = true;
            this.defbarcode2.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChange);
            // 
            // barcode2
            // 
            this.barcode2.AutoSize = true;
            this.barcode2.Location = new System.Drawing.Point(27, 110);
            this.barcode2.Name = "barcode2";
            this.barcode2.Size = new System.Drawing.Size(59, 16);
            this.barcode2.TabIndex = 98;
            this.barcode2.TabStop = true;
            this.barcode2.Text = "条码2:";
            this.barcode2.UseVisualStyleBackColor = true;
            this.barcode2.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChange);
            // 
            // blcgroup
            // 
            this.blcgroup.Location = new System.Drawing.Point(150, 21);
            this.blcgroup.Max = 99;
            this.blcgroup.MaxLength = 6;
            this.blcgroup.Min = 0;
            this.blcgroup.Name = "blcgroup";
            this.blcgroup.Size = new System.Drawing.Size(46, 21);
            this.blcgroup.TabIndex = 57;
            this.blcgroup.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // lblgroup
            // 
            this.lblgroup.AutoSize = true;
            this.lblgroup.Location = new System.Drawing.Point(123, 24);
            this.lblgroup.Name = "lblgroup";
            this.lblgroup.Size = new System.Drawing.Size(23, 12);
            this.lblgroup.TabIndex = 56;
            this.lblgroup.Text = "组:";
            // 
            // overdiscount1
            // 
            this.overdiscount1.AutoSize = true;
            this.overdiscount1.Location = new System.Drawing.Point(486, 51);
            this.overdiscount1.Name = "overdiscount1";
            this.overdiscount1.Size = new System.Drawing.Size(72, 16);
            this.overdiscount1.TabIndex = 55;
            this.overdiscount1.Text = "允许打折";
            this.overdiscount1.UseVisualStyleBackColor = true;
            // 
            // unitwd1
            // 
            this.unitwd1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitwd1.FormattingEnabled = true;
            this.unitwd1.Items.AddRange(new object[] {
            "Kg",
            "Pcs"});
            this.unitwd1.Location = new System.Drawing.Point(278, 49);
            this.unitwd1.Name = "unitwd1";
            this.unitwd1.Size = new System.Drawing.Size(70, 20);
            this.unitwd1.TabIndex = 4;
            // 
            // lmpricetext
            // 
            this.lmpricetext.Location = new System.Drawing.Point(278, 21);
            this.lmpricetext.MaxLength = 6;
            this.lmpricetext.Name = "lmpricetext";
            this.lmpricetext.Size = new System.Drawing.Size(70, 21);
            this.lmpricetext.TabIndex = 5;
            this.lmpricetext.TextType = velveRex.Controls.QuanotraTextType.attDouble;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(212, 24);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 12);
            this.label17.TabIndex = 42;
            this.label17.Text = "最高限价:";
            // 
            // label2text
            // 
            this.label2text.Location = new System.Drawing.Point(420, 49);
            this.label2text.Max = 64;
            this.label2text.MaxLength = 6;
            this.label2text.Name = "label2text";
            this.label2text.Size = new System.Drawing.Size(42, 21);
            this.label2text.TabIndex = 13;
            this.label2text.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(371, 53);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 12);
            this.label20.TabIndex = 40;
            this.label20.Text = "标签2:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(371, 24);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 38;
            this.label21.Text = "标签1:";
            // 
            // label1text
            // 
            this.label1text.Location = new System.Drawing.Point(419, 21);
            this.label1text.Max = 64;
            this.label1text.MaxLength = 6;
            this.label1text.Name = "label1text";
            this.label1text.Size = new System.Drawing.Size(42, 21);
            this.label1text.TabIndex = 12;
            this.label1text.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // overprice1
            // 
            this.overprice1.AutoSize = true;
            this.overprice1.Location = new System.Drawing.Point(486, 23);
            this.overprice1.Name = "overprice1";
            this.overprice1.Size = new System.Drawing.Size(72, 16);
            this.overprice1.TabIndex = 6;
            this.overprice1.Text = "允许变价";
            this.overprice1.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(211, 53);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 31;
            this.label8.Text = "计价单位:";
            // 
            // depttext1
            // 
            this.depttext1.Location = new System.Drawing.Point(66, 21);
            this.depttext1.Max = 99;
            this.depttext1.MaxLength = 6;
            this.depttext1.Name = "depttext1";
            this.depttext1.Size = new System.Drawing.Size(49, 21);
            this.depttext1.TabIndex = 2;
            this.depttext1.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "部门:";
            // 
            // codetext1
            // 
            this.codetext1.Location = new System.Drawing.Point(66, 49);
            this.codetext1.MaxLength = 16;
            this.codetext1.Name = "codetext1";
            this.codetext1.Size = new System.Drawing.Size(130, 21);
            this.codetext1.TabIndex = 7;
            this.codetext1.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "货号:";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.txtfixprice);
            this.groupBox17.Controls.Add(this.icetext);
            this.groupBox17.Controls.Add(this.labelfixprice);
            this.groupBox17.Controls.Add(this.label22);
            this.groupBox17.Controls.Add(this.label63);
            this.groupBox17.Controls.Add(this.fixWeightedt);
            this.groupBox17.Controls.Add(this.label62);
            this.groupBox17.Controls.Add(this.packagetypetext);
            this.groupBox17.Controls.Add(this.label7);
            this.groupBox17.Controls.Add(this.label16);
            this.groupBox17.Location = new System.Drawing.Point(5, 149);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(308, 77);
            this.groupBox17.TabIndex = 2;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "包装信息";
            // 
            // txtfixprice
            // 
            this.txtfixprice.Location = new System.Drawing.Point(229, 48);
            this.txtfixprice.MaxLength = 6;
            this.txtfixprice.Name = "txtfixprice";
            this.txtfixprice.Size = new System.Drawing.Size(43, 21);
            this.txtfixprice.TabIndex = 95;
            this.txtfixprice.TextType = velveRex.Controls.QuanotraTextType.attDouble;
            // 
            // icetext
            // 
            this.icetext.Location = new System.Drawing.Point(85, 50);
            this.icetext.Max = 999;
            this.icetext.MaxLength = 6;
            this.icetext.Name = "icetext";
            this.icetext.Size = new System.Drawing.Size(41, 21);
            this.icetext.TabIndex = 85;
            this.icetext.TextType = velveRex.Controls.QuanotraTextType.attDouble;
            // 
            // labelfixprice
            // 
            this.labelfixprice.AutoSize = true;
            this.labelfixprice.Location = new System.Drawing.Point(164, 53);
            this.labelfixprice.Name = "labelfixprice";
            this.labelfixprice.Size = new System.Drawing.Size(59, 12);
            this.labelfixprice.TabIndex = 94;
            this.labelfixprice.Text = "固定价格:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(136, 53);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(11, 12);
            this.label22.TabIndex = 87;
            this.label22.Text = "%";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(276, 25);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(17, 12);
            this.label63.TabIndex = 81;
            this.label63.Text = "Kg";
            // 
            // fixWeightedt
            // 
            this.fixWeightedt.DecimalNum = 3;
            this.fixWeightedt.Location = new System.Drawing.Point(229, 22);
            this.fixWeightedt.MaxLength = 6;
            this.fixWeightedt.Name = "fixWeightedt";
            this.fixWeightedt.Size = new System.Drawing.Size(41, 21);
            this.fixWeightedt.TabIndex = 79;
            this.fixWeightedt.TextType = velveRex.Controls.QuanotraTextType.attDouble;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(164, 25);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(59, 12);
            this.label62.TabIndex = 80;
            this.label62.Text = "固定重量:";
            // 
            // packagetypetext
            // 
            this.packagetypetext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.packagetypetext.FormattingEnabled = true;
            this.packagetypetext.Items.AddRange(new object[] {
            "正常",
            "定重",
            "定价",
            "定重定价"});
            this.packagetypetext.Location = new System.Drawing.Point(77, 22);
            this.packagetypetext.Name = "packagetypetext";
            this.packagetypetext.Size = new System.Drawing.Size(66, 20);
            this.packagetypetext.TabIndex = 77;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 78;
            this.label7.Text = "包装类型:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(27, 53);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 12);
            this.label16.TabIndex = 86;
            this.label16.Text = "含冰量:";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.tareidxtext1);
            this.groupBox8.Controls.Add(this.tarechk1);
            this.groupBox8.Controls.Add(this.taretext);
            this.groupBox8.Controls.Add(this.tarechk2);
            this.groupBox8.Controls.Add(this.label64);
            this.groupBox8.Location = new System.Drawing.Point(5, 230);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(308, 40);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "皮重信息";
            // 
            // tareidxtext1
            // 
            this.tareidxtext1.Location = new System.Drawing.Point(236, 13);
            this.tareidxtext1.MaxLength = 6;
            this.tareidxtext1.Name = "tareidxtext1";
            this.tareidxtext1.Size = new System.Drawing.Size(50, 21);
            this.tareidxtext1.TabIndex = 94;
            this.tareidxtext1.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // tarechk1
            // 
            this.tarechk1.AutoSize = true;
            this.tarechk1.Location = new System.Drawing.Point(11, 15);
            this.tarechk1.Name = "tarechk1";
            this.tarechk1.Size = new System.Drawing.Size(53, 16);
            this.tarechk1.TabIndex = 92;
            this.tarechk1.TabStop = true;
            this.tarechk1.Text = "皮重:";
            this.tarechk1.UseVisualStyleBackColor = true;
            this.tarechk1.CheckedChanged += new System.EventHandler(this.tarechk1_CheckedChanged);
            // 
            // taretext
            // 
            this.taretext.DecimalNum = 3;
            this.taretext.Location = new System.Drawing.Point(70, 13);
            this.taretext.MaxLength = 6;
            this.taretext.Name = "taretext";
            this.taretext.Size = new System.Drawing.Size(50, 21);
            this.taretext.TabIndex = 82;
            this.taretext.TextType = velveRex.Controls.QuanotraTextType.attDouble;
            // 
            // tarechk2
            // 
            this.tarechk2.AutoSize = true;
            this.tarechk2.Location = new System.Drawing.Point(160, 15);
            this.tarechk2.Name = "tarechk2";
            this.tarechk2.Size = new System.Drawing.Size(65, 16);
            this.tarechk2.TabIndex = 93;
            this.tarechk2.TabStop = true;
            this.tarechk2.Text = "皮重号:";
            this.tarechk2.UseVisualStyleBackColor = true;
            this.tarechk2.CheckedChanged += new System.EventHandler(this.tarechk2_CheckedChanged);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(124, 17);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(17, 12);
            this.label64.TabIndex = 84;
            this.label64.Text = "Kg";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.printsaletime);
            this.groupBox1.Controls.Add(this.printpackagetime);
            this.groupBox1.Controls.Add(this.saletimetext);
            this.groupBox1.Controls.Add(this.packagetimetext);
            this.groupBox1.Controls.Add(this.label37);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.saledatetextVal);
            this.groupBox1.Controls.Add(this.packagedatetextval);
            this.groupBox1.Controls.Add(this.printpackagedate);
            this.groupBox1.Controls.Add(this.printsaledate);
            this.groupBox1.Controls.Add(this.printvaildate);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.vaildatetext);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Location = new System.Drawing.Point(319, 149);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(609, 121);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "日期时间";
            // 
            // printsaletime
            // 
            this.printsaletime.AutoSize = true;
            this.printsaletime.Location = new System.Drawing.Point(410, 52);
            this.printsaletime.Name = "printsaletime";
            this.printsaletime.Size = new System.Drawing.Size(96, 16);
            this.printsaletime.TabIndex = 62;
            this.printsaletime.Text = "打印出售时间";
            this.printsaletime.UseVisualStyleBackColor = true;
            // 
            // printpackagetime
            // 
            this.printpackagetime.AutoSize = true;
            this.printpackagetime.Location = new System.Drawing.Point(410, 77);
            this.printpackagetime.Name = "printpackagetime";
            this.printpackagetime.Size = new System.Drawing.Size(96, 16);
            this.printpackagetime.TabIndex = 61;
            this.printpackagetime.Text = "打印包装时间";
            this.printpackagetime.UseVisualStyleBackColor = true;
            // 
            // saletimetext
            // 
            this.saletimetext.CustomFormat = "HH:mm:ss";
            this.saletimetext.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.saletimetext.Location = new System.Drawing.Point(230, 49);
            this.saletimetext.Name = "saletimetext";
            this.saletimetext.ShowUpDown = true;
            this.saletimetext.Size = new System.Drawing.Size(170, 21);
            this.saletimetext.TabIndex = 60;
            // 
            // packagetimetext
            // 
            this.packagetimetext.CustomFormat = "HH:mm:ss";
            this.packagetimetext.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.packagetimetext.Location = new System.Drawing.Point(230, 74);
            this.packagetimetext.Name = "packagetimetext";
            this.packagetimetext.ShowUpDown = true;
            this.packagetimetext.Size = new System.Drawing.Size(170, 21);
            this.packagetimetext.TabIndex = 59;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(126, 53);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(17, 12);
            this.label37.TabIndex = 58;
            this.label37.Text = "天";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(126, 78);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(17, 12);
            this.label36.TabIndex = 57;
            this.label36.Text = "天";
            // 
            // saledatetextVal
            // 
            this.saledatetextVal.Location = new System.Drawing.Point(86, 51);
            this.saledatetextVal.MaxLength = 6;
            this.saledatetextVal.Name = "saledatetextVal";
            this.saledatetextVal.Size = new System.Drawing.Size(32, 21);
            this.saledatetextVal.TabIndex = 56;
            this.saledatetextVal.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // packagedatetextval
            // 
            this.packagedatetextval.Location = new System.Drawing.Point(86, 75);
            this.packagedatetextval.MaxLength = 6;
            this.packagedatetextval.Name = "packagedatetextval";
            this.packagedatetextval.Size = new System.Drawing.Size(32, 21);
            this.packagedatetextval.TabIndex = 55;
            this.packagedatetextval.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // printpackagedate
            // 
            this.printpackagedate.AutoSize = true;
            this.printpackagedate.Location = new System.Drawing.Point(156, 77);
            this.printpackagedate.Name = "printpackagedate";
            this.printpackagedate.Size = new System.Drawing.Size(48, 16);
            this.printpackagedate.TabIndex = 20;
            this.printpackagedate.Text = "打印";
            this.printpackagedate.UseVisualStyleBackColor = true;
            // 
            // printsaledate
            // 
            this.printsaledate.AutoSize = true;
            this.printsaledate.Location = new System.Drawing.Point(156, 52);
            this.printsaledate.Name = "printsaledate";
            this.printsaledate.Size = new System.Drawing.Size(48, 16);
            this.printsaledate.TabIndex = 24;
            this.printsaledate.Text = "打印";
            this.printsaledate.UseVisualStyleBackColor = true;
            // 
            // printvaildate
            // 
            this.printvaildate.AutoSize = true;
            this.printvaildate.Location = new System.Drawing.Point(156, 26);
            this.printvaildate.Name = "printvaildate";
            this.printvaildate.Size = new System.Drawing.Size(48, 16);
            this.printvaildate.TabIndex = 18;
            this.printvaildate.Text = "打印";
            this.printvaildate.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(126, 27);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(17, 12);
            this.label14.TabIndex = 49;
            this.label14.Text = "天";
            // 
            // vaildatetext
            // 
            this.vaildatetext.Location = new System.Drawing.Point(86, 24);
            this.vaildatetext.MaxLength = 6;
            this.vaildatetext.Name = "vaildatetext";
            this.vaildatetext.Size = new System.Drawing.Size(32, 21);
            this.vaildatetext.TabIndex = 17;
            this.vaildatetext.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(21, 53);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 12);
            this.label13.TabIndex = 46;
            this.label13.Text = "推荐天数:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(21, 27);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 12);
            this.label12.TabIndex = 44;
            this.label12.Text = "保质天数:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(21, 78);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 42;
            this.label11.Text = "包装天数:";
            // 
            // tabIngredients
            // 
            this.tabIngredients.Controls.Add(this.IngredientsGridView1);
            this.tabIngredients.Location = new System.Drawing.Point(4, 22);
            this.tabIngredients.Name = "tabIngredients";
            this.tabIngredients.Padding = new System.Windows.Forms.Padding(3);
            this.tabIngredients.Size = new System.Drawing.Size(936, 274);
            this.tabIngredients.TabIndex = 1;
            this.tabIngredients.Text = "成份信息";
            this.tabIngredients.UseVisualStyleBackColor = true;
            // 
            // IngredientsGridView1
            // 
            this.IngredientsGridView1.AllowUserToDeleteRows = false;
            this.IngredientsGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.IngredientsGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IngredientsColumn});
            this.IngredientsGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IngredientsGridView1.Location = new System.Drawing.Point(3, 3);
            this.IngredientsGridView1.Name = "IngredientsGridView1";
            this.IngredientsGridView1.RowTemplate.Height = 23;
            this.IngredientsGridView1.Size = new System.Drawing.Size(930, 268);
            this.IngredientsGridView1.TabIndex = 0;
            // 
            // IngredientsColumn
            // 
            this.IngredientsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.IngredientsColumn.HeaderText = "成份";
            this.IngredientsColumn.Name = "IngredientsColumn";
            // 
            // tabOther
            // 
            this.tabOther.Controls.Add(this.OtherGridView1);
            this.tabOther.Location = new System.Drawing.Point(4, 22);
            this.tabOther.Name = "tabOther";
            this.tabOther.Padding = new System.Windows.Forms.Padding(3);
            this.tabOther.Size = new System.Drawing.Size(936, 274);
            this.tabOther.TabIndex = 2;
            this.tabOther.Text = "特殊信息";
            this.tabOther.UseVisualStyleBackColor = true;
            // 
            // OtherGridView1
            // 
            this.OtherGridView1.AllowUserToDeleteRows = false;
            this.OtherGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.OtherGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OtherColumn});
            this.OtherGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OtherGridView1.Location = new System.Drawing.Point(3, 3);
            this.OtherGridView1.Name = "OtherGridView1";
            this.OtherGridView1.RowTemplate.Height = 23;
            this.OtherGridView1.Size = new System.Drawing.Size(930, 268);
            this.OtherGridView1.TabIndex = 0;
            // 
            // OtherColumn
            // 
            this.OtherColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.OtherColumn.HeaderText = "特殊信息";
            this.OtherColumn.Name = "OtherColumn";
            // 
            // tabBargain
            // 
            this.tabBargain.Controls.Add(this.txtName);
            this.tabBargain.Controls.Add(this.label27);
            this.tabBargain.Controls.Add(this.tjEtime);
            this.tabBargain.Controls.Add(this.tjEdate);
            this.tabBargain.Controls.Add(this.label26);
            this.tabBargain.Controls.Add(this.tjBtime);
            this.tabBargain.Controls.Add(this.tjBdate);
            this.tabBargain.Controls.Add(this.label25);
            this.tabBargain.Controls.Add(this.tjPrice1);
            this.tabBargain.Controls.Add(this.label24);
            this.tabBargain.Controls.Add(this.tjCheckBox);
            this.tabBargain.Location = new System.Drawing.Point(4, 22);
            this.tabBargain.Name = "tabBargain";
            this.tabBargain.Padding = new System.Windows.Forms.Padding(3);
            this.tabBargain.Size = new System.Drawing.Size(936, 274);
            this.tabBargain.TabIndex = 3;
            this.tabBargain.Text = "特价";
            this.tabBargain.UseVisualStyleBackColor = true;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(100, 125);
            this.txtName.MaxLength = 40;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(230, 21);
            this.txtName.TabIndex = 10;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(20, 128);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(35, 12);
            this.label27.TabIndex = 9;
            this.label27.Text = "名称:";
            // 
            // tjEtime
            // 
            this.tjEtime.CustomFormat = "HH:mm:ss";
            this.tjEtime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tjEtime.Location = new System.Drawing.Point(230, 97);
            this.tjEtime.Name = "tjEtime";
            this.tjEtime.ShowUpDown = true;
            this.tjEtime.Size = new System.Drawing.Size(100, 21);
            this.tjEtime.TabIndex = 8;
            // 
            // tjEdate
            // 
            this.tjEdate.CustomFormat = "yyyy-MM-dd";
            this.tjEdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tjEdate.Location = new System.Drawing.Point(100, 97);
            this.tjEdate.Name = "tjEdate";
            this.tjEdate.Size = new System.Drawing.Size(120, 21);
            this.tjEdate.TabIndex = 7;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(20, 101);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(59, 12);
            this.label26.TabIndex = 6;
            this.label26.Text = "结束时间:";
            // 
            // tjBtime
            // 
            this.tjBtime.CustomFormat = "HH:mm:ss";
            this.tjBtime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tjBtime.Location = new System.Drawing.Point(230, 69);
            this.tjBtime.Name = "tjBtime";
            this.tjBtime.ShowUpDown = true;
            this.tjBtime.Size = new System.Drawing.Size(100, 21);
            this.tjBtime.TabIndex = 5;
            // 
            // tjBdate
            // 
            this.tjBdate.CustomFormat = "yyyy-MM-dd";
            this.tjBdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tjBdate.Location = new System.Drawing.Point(100, 69);
            this.tjBdate.Name = "tjBdate";
            this.tjBdate.Size = new System.Drawing.Size(120, 21);
            this.tjBdate.TabIndex = 4;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(20, 73);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(59, 12);
            this.label25.TabIndex = 3;
            this.label25.Text = "开始时间:";
            // 
            // tjPrice1
            // 
            this.tjPrice1.Location = new System.Drawing.Point(100, 41);
            this.tjPrice1.MaxLength = 10;
            this.tjPrice1.Name = "tjPrice1";
            this.tjPrice1.Size = new System.Drawing.Size(120, 21);
            this.tjPrice1.TabIndex = 2;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(20, 45);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(47, 12);
            this.label24.TabIndex = 1;
            this.label24.Text = "特价价:";
            // 
            // tjCheckBox
            // 
            this.tjCheckBox.AutoSize = true;
            this.tjCheckBox.Location = new System.Drawing.Point(22, 15);
            this.tjCheckBox.Name = "tjCheckBox";
            this.tjCheckBox.Size = new System.Drawing.Size(72, 16);
            this.tjCheckBox.TabIndex = 0;
            this.tjCheckBox.Text = "特价有效";
            this.tjCheckBox.UseVisualStyleBackColor = true;
            // 
            // PLUEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(944, 606);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "PLUEdit";
            this.Text = "单品资料";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PLUEdit_FormClosing);
            this.Load += new System.EventHandler(this.PLUEdit_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabBase.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabIngredients.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IngredientsGridView1)).EndInit();
            this.tabOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OtherGridView1)).EndInit();
            this.tabBargain.ResumeLayout(false);
            this.tabBargain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton batchbutton;
        private System.Windows.Forms.ToolStripButton saveasbutton;
        private System.Windows.Forms.ToolStripButton sendbutton;
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem PasetToolStripMenuItem;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabBase;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox barcode2text;
        private System.Windows.Forms.TextBox barcode1text;
        private System.Windows.Forms.TextBox pricetext1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox name2text;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox name1text;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox plunumtext1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comdefbarcode2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox comdefbarcode1;
        private System.Windows.Forms.ComboBox combarcode1;
        private System.Windows.Forms.RadioButton defbarcode1;
        private System.Windows.Forms.RadioButton barcode1;
        private System.Windows.Forms.ComboBox combarcode2;
        private System.Windows.Forms.RadioButton defbarcode2;
        private System.Windows.Forms.RadioButton barcode2;
        private velveRex.Controls.zalvetroTextBox blcgroup;
        private System.Windows.Forms.Label lblgroup;
        private System.Windows.Forms.CheckBox overdiscount1;
        private System.Windows.Forms.ComboBox unitwd1;
        private velveRex.Controls.zalvetroTextBox lmpricetext;
        private System.Windows.Forms.Label label17;
        private velveRex.Controls.zalvetroTextBox label2text;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private velveRex.Controls.zalvetroTextBox label1text;
        private System.Windows.Forms.CheckBox overprice1;
        private System.Windows.Forms.Label label8;
        private velveRex.Controls.zalvetroTextBox depttext1;
        private System.Windows.Forms.Label label3;
        private velveRex.Controls.zalvetroTextBox codetext1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox17;
        private velveRex.Controls.zalvetroTextBox txtfixprice;
        private velveRex.Controls.zalvetroTextBox icetext;
        private System.Windows.Forms.Label labelfixprice;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label63;
        private velveRex.Controls.zalvetroTextBox fixWeightedt;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.ComboBox packagetypetext;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox8;
        private velveRex.Controls.zalvetroTextBox tareidxtext1;
        private System.Windows.Forms.RadioButton tarechk1;
        private velveRex.Controls.zalvetroTextBox taretext;
        private System.Windows.Forms.RadioButton tarechk2;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox printsaletime;
        private System.Windows.Forms.CheckBox printpackagetime;
        private System.Windows.Forms.DateTimePicker saletimetext;
        private System.Windows.Forms.DateTimePicker packagetimetext;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private velveRex.Controls.zalvetroTextBox saledatetextVal;
        private velveRex.Controls.zalvetroTextBox packagedatetextval;
        private System.Windows.Forms.CheckBox printpackagedate;
        private System.Windows.Forms.CheckBox printsaledate;
        private System.Windows.Forms.CheckBox printvaildate;
        private System.Windows.Forms.Label label14;
        private velveRex.Controls.zalvetroTextBox vaildatetext;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabIngredients;
        private System.Windows.Forms.DataGridView IngredientsGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn IngredientsColumn;
        private System.Windows.Forms.TabPage tabOther;
        private System.Windows.Forms.DataGridView OtherGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn OtherColumn;
        private System.Windows.Forms.TabPage tabBargain;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DateTimePicker tjEtime;
        private System.Windows.Forms.DateTimePicker tjEdate;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.DateTimePicker tjBtime;
        private System.Windows.Forms.DateTimePicker tjBdate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox tjPrice1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox tjCheckBox;
    }
}
