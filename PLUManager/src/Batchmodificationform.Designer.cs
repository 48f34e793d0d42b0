namespace PLUManager
{
    partial class Batchmodificationform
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tareidxtext1 = new velveRex.Controls.zalvetroTextBox();
            this.tarechk1 = new System.Windows.Forms.RadioButton();
            this.taretext = new velveRex.Controls.zalvetroTextBox();
            this.tarechk2 = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label64 = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.txtfixprice = new velveRex.Controls.zalvetroTextBox();
            this.icetext = new velveRex.Controls.zalvetroTextBox();
            this.labelfixprice = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.fixWeightedt = new velveRex.Controls.zalvetroTextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.packagetypetext = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.overdiscountdef1 = new System.Windows.Forms.CheckBox();
            this.overpricedef1 = new System.Windows.Forms.CheckBox();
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.printpackagedatedef = new System.Windows.Forms.CheckBox();
            this.printsaledatedef = new System.Windows.Forms.CheckBox();
            this.printvaildatedef = new System.Windows.Forms.CheckBox();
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
            this.btnok = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(646, 368);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox17);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(638, 342);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "修改";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.tareidxtext1);
            this.groupBox8.Controls.Add(this.tarechk1);
            this.groupBox8.Controls.Add(this.taretext);
            this.groupBox8.Controls.Add(this.tarechk2);
            this.groupBox8.Controls.Add(this.button1);
            this.groupBox8.Controls.Add(this.label64);
            this.groupBox8.Location = new System.Drawing.Point(319, 149);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(314, 76);
            this.groupBox8.TabIndex = 55;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "皮重信息";
            // 
            // tareidxtext1
            // 
            this.tareidxtext1.DecimalNum = 2;
            this.tareidxtext1.Enabled = false;
            this.tareidxtext1.Location = new System.Drawing.Point(218, 32);
            this.tareidxtext1.Max = 0;
            this.tareidxtext1.MaxLength = 6;
            this.tareidxtext1.Min = 0;
            this.tareidxtext1.Name = "tareidxtext1";
            this.tareidxtext1.Size = new System.Drawing.Size(50, 21);
            this.tareidxtext1.TabIndex = 94;
            this.tareidxtext1.Tag = "tareidx";
            this.tareidxtext1.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // tarechk1
            // 
            this.tarechk1.AutoSize = true;
            this.tarechk1.Location = new System.Drawing.Point(11, 33);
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
            this.taretext.DecimalNum = 2;
            this.taretext.Enabled = false;
            this.taretext.Location = new System.Drawing.Point(70, 31);
            this.taretext.Max = 0;
            this.taretext.MaxLength = 6;
            this.taretext.Min = 0;
            this.taretext.Name = "taretext";
            this.taretext.Size = new System.Drawing.Size(38, 21);
            this.taretext.TabIndex = 82;
            this.taretext.Tag = "tareweight";
            this.taretext.TextType = velveRex.Controls.QuanotraTextType.attDouble;
            // 
            // tarechk2
            // 
            this.tarechk2.AutoSize = true;
            this.tarechk2.Location = new System.Drawing.Point(149, 34);
            this.tarechk2.Name = "tarechk2";
            this.tarechk2.Size = new System.Drawing.Size(65, 16);
            this.tarechk2.TabIndex = 93;
            this.tarechk2.TabStop = true;
            this.tarechk2.Text = "皮重号:";
            this.tarechk2.UseVisualStyleBackColor = true;
            this.tarechk2.CheckedChanged += new System.EventHandler(this.tarechk2_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(273, 30);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 91;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(117, 34);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(17, 12);
            this.label64.TabIndex = 84;
            this.label64.Text = "Kg";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.txtfixprice);
            this.groupBox17.Controls.Add(this.icetext);
            this.groupBox17.Controls.Add(this.labelfixprice);
            this.groupBox17.Controls.Add(this.label65);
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
            this.groupBox17.TabIndex = 54;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "包装信息";
            // 
            // txtfixprice
            // 
            this.txtfixprice.DecimalNum = 2;
            this.txtfixprice.Location = new System.Drawing.Point(229, 48);
            this.txtfixprice.Max = 999;
            this.txtfixprice.MaxLength = 6;
            this.txtfixprice.Min = 1;
            this.txtfixprice.Name = "txtfixprice";
            this.txtfixprice.Size = new System.Drawing.Size(43, 21);
            this.txtfixprice.TabIndex = 95;
            this.txtfixprice.Tag = "fixprice";
            this.txtfixprice.TextType = velveRex.Controls.QuanotraTextType.attDouble;
            // 
            // icetext
            // 
            this.icetext.DecimalNum = 2;
            this.icetext.Location = new System.Drawing.Point(85, 50);
            this.icetext.Max = 999;
            this.icetext.MaxLength = 6;
            this.icetext.Min = 1;
            this.icetext.Name = "icetext";
            this.icetext.Size = new System.Drawing.Size(41, 21);
            this.icetext.TabIndex = 85;
            this.icetext.Tag = "icetbl";
            this.icetext.TextType = velveRex.Controls.QuanotraTextType.attDouble;
            // 
            // labelfixprice
            // 
            this.labelfixprice.AutoSize = true;
            this.labelfixprice.Location = new System.Drawing.Point(164, 55);
            this.labelfixprice.Name = "labelfixprice";
            this.labelfixprice.Size = new System.Drawing.Size(59, 12);
            this.labelfixprice.TabIndex = 94;
            this.labelfixprice.Text = "固定价格:";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(331, 55);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(0, 12);
            this.label65.TabIndex = 89;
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
            this.fixWeightedt.DecimalNum = 2;
            this.fixWeightedt.Location = new System.Drawing.Point(229, 22);
            this.fixWeightedt.Max = 0;
            this.fixWeightedt.MaxLength = 6;
            this.fixWeightedt.Min = 0;
            this.fixWeightedt.Name = "fixWeightedt";
            this.fixWeightedt.Size = new System.Drawing.Size(41, 21);
            this.fixWeightedt.TabIndex = 79;
            this.fixWeightedt.Tag = "fixWeight";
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
            this.packagetypetext.Tag = "packagetype";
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.overdiscountdef1);
            this.groupBox3.Controls.Add(this.overpricedef1);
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
            this.groupBox3.Location = new System.Drawing.Point(5, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(628, 138);
            this.groupBox3.TabIndex = 52;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "基础资料";
            // 
            // overdiscountdef1
            // 
            this.overdiscountdef1.AutoSize = true;
            this.overdiscountdef1.Checked = true;
            this.overdiscountdef1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.overdiscountdef1.Location = new System.Drawing.Point(563, 52);
            this.overdiscountdef1.Name = "overdiscountdef1";
            this.overdiscountdef1.Size = new System.Drawing.Size(15, 14);
            this.overdiscountdef1.TabIndex = 108;
            this.overdiscountdef1.UseVisualStyleBackColor = true;
            this.overdiscountdef1.CheckedChanged += new System.EventHandler(this.overdiscountdef1_CheckedChanged);
            // 
            // overpricedef1
            // 
            this.overpricedef1.AutoSize = true;
            this.overpricedef1.Checked = true;
            this.overpricedef1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.overpricedef1.Location = new System.Drawing.Point(563, 23);
            this.overpricedef1.Name = "overpricedef1";
            this.overpricedef1.Size = new System.Drawing.Size(15, 14);
            this.overpricedef1.TabIndex = 107;
            this.overpricedef1.UseVisualStyleBackColor = true;
            this.overpricedef1.CheckedChanged += new System.EventHandler(this.overpricedef1_CheckedChanged);
            // 
            // comdefbarcode2
            // 
            this.comdefbarcode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comdefbarcode2.FormattingEnabled = true;
            this.comdefbarcode2.Location = new System.Drawing.Point(519, 109);
            this.comdefbarcode2.Name = "comdefbarcode2";
            this.comdefbarcode2.Size = new System.Drawing.Size(103, 20);
            this.comdefbarcode2.TabIndex = 106;
            this.comdefbarcode2.Tag = "";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.comdefbarcode1);
            this.panel4.Controls.Add(this.combarcode1);
            this.panel4.Controls.Add(this.defbarcode1);
            this.panel4.Controls.Add(this.barcode1);
            this.panel4.Location = new System.Drawing.Point(17, 81);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(611, 25);
            this.panel4.TabIndex = 103;
            // 
            // comdefbarcode1
            // 
            this.comdefbarcode1.BackColor = System.Drawing.SystemColors.Window;
            this.comdefbarcode1.Cursor = System.Windows.Forms.Cursors.Default;
            this.comdefbarcode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comdefbarcode1.FormattingEnabled = true;
            this.comdefbarcode1.Location = new System.Drawing.Point(502, 2);
            this.comdefbarcode1.Name = "comdefbarcode1";
            this.comdefbarcode1.Size = new System.Drawing.Size(101, 20);
            this.comdefbarcode1.TabIndex = 105;
            this.comdefbarcode1.Tag = "";
            // 
            // combarcode1
            // 
            this.combarcode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combarcode1.FormattingEnabled = true;
            this.combarcode1.Location = new System.Drawing.Point(85, 4);
            this.combarcode1.Name = "combarcode1";
            this.combarcode1.Size = new System.Drawing.Size(286, 20);
            this.combarcode1.TabIndex = 104;
            this.combarcode1.Tag = "";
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
            this.defbarcode1.CheckedChanged += new System.EventHandler(this.barcodeRadio_CheckedChanged);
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
            this.barcode1.CheckedChanged += new System.EventHandler(this.barcodeRadio_CheckedChanged);
            // 
            // combarcode2
            // 
            this.combarcode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combarcode2.FormattingEnabled = true;
            this.combarcode2.Location = new System.Drawing.Point(103, 109);
            this.combarcode2.Name = "combarcode2";
            this.combarcode2.Size = new System.Drawing.Size(285, 20);
            this.combarcode2.TabIndex = 101;
            this.combarcode2.Tag = "";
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
            this.defbarcode2.CheckedChanged += new System.EventHandler(this.barcodeRadio_CheckedChanged);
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
            this.barcode2.CheckedChanged += new System.EventHandler(this.barcodeRadio_CheckedChanged);
            // 
            // blcgroup
            // 
            this.blcgroup.DecimalNum = 2;
            this.blcgroup.Location = new System.Drawing.Point(150, 21);
            this.blcgroup.Max = 99;
            this.blcgroup.MaxLength = 6;
            this.blcgroup.Min = 1;
            this.blcgroup.Name = "blcgroup";
            this.blcgroup.Size = new System.Drawing.Size(46, 21);
            this.blcgroup.TabIndex = 57;
            this.blcgroup.Tag = "groupid";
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
            this.overdiscount1.Tag = "overdiscount";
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
            this.unitwd1.Tag = "unitweight";
            // 
            // lmpricetext
            // 
            this.lmpricetext.DecimalNum = 2;
            this.lmpricetext.Location = new System.Drawing.Point(278, 21);
            this.lmpricetext.Max = 0;
            this.lmpricetext.MaxLength = 6;
            this.lmpricetext.Min = 0;
            this.lmpricetext.Name = "lmpricetext";
            this.lmpricetext.Size = new System.Drawing.Size(70, 21);
            this.lmpricetext.TabIndex = 5;
            this.lmpricetext.Tag = "limtMaxPrice";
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
            this.label2text.DecimalNum = 2;
            this.label2text.Location = new System.Drawing.Point(420, 49);
            this.label2text.Max = 64;
            this.label2text.MaxLength = 6;
            this.label2text.Min = 0;
            this.label2text.Name = "label2text";
            this.label2text.Size = new System.Drawing.Size(42, 21);
            this.label2text.TabIndex = 13;
            this.label2text.Tag = "label2";
            this.label2text.TextType = velveRex.Controls.QuanotraTextType.attDouble;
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
            this.label1text.DecimalNum = 2;
            this.label1text.Location = new System.Drawing.Point(419, 21);
            this.label1text.Max = 64;
            this.label1text.MaxLength = 6;
            this.label1text.Min = 0;
            this.label1text.Name = "label1text";
            this.label1text.Size = new System.Drawing.Size(42, 21);
            this.label1text.TabIndex = 12;
            this.label1text.Tag = "label1";
            this.label1text.TextType = velveRex.Controls.QuanotraTextType.attDouble;
            // 
            // overprice1
            // 
            this.overprice1.AutoSize = true;
            this.overprice1.Location = new System.Drawing.Point(486, 23);
            this.overprice1.Name = "overprice1";
            this.overprice1.Size = new System.Drawing.Size(72, 16);
            this.overprice1.TabIndex = 6;
            this.overprice1.Tag = "Overprice";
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
            this.depttext1.DecimalNum = 2;
            this.depttext1.Location = new System.Drawing.Point(66, 21);
            this.depttext1.Max = 99;
            this.depttext1.MaxLength = 6;
            this.depttext1.Min = 1;
            this.depttext1.Name = "depttext1";
            this.depttext1.Size = new System.Drawing.Size(49, 21);
            this.depttext1.TabIndex = 2;
            this.depttext1.Tag = "dept";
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
            this.codetext1.DecimalNum = 2;
            this.codetext1.Location = new System.Drawing.Point(66, 49);
            this.codetext1.Max = 0;
            this.codetext1.MaxLength = 16;
            this.codetext1.Min = 0;
            this.codetext1.Name = "codetext1";
            this.codetext1.Size = new System.Drawing.Size(130, 21);
            this.codetext1.TabIndex = 7;
            this.codetext1.Tag = "code";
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.printpackagedatedef);
            this.groupBox1.Controls.Add(this.printsaledatedef);
            this.groupBox1.Controls.Add(this.printvaildatedef);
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
            this.groupBox1.Location = new System.Drawing.Point(8, 230);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(625, 107);
            this.groupBox1.TabIndex = 53;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "日期时间";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(230, 22);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 112;
            this.button2.Text = "...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // printpackagedatedef
            // 
            this.printpackagedatedef.AutoSize = true;
            this.printpackagedatedef.Checked = true;
            this.printpackagedatedef.CheckState = System.Windows.Forms.CheckState.Checked;
            this.printpackagedatedef.Location = new System.Drawing.Point(207, 78);
            this.printpackagedatedef.Name = "printpackagedatedef";
            this.printpackagedatedef.Size = new System.Drawing.Size(15, 14);
            this.printpackagedatedef.TabIndex = 111;
            this.printpackagedatedef.UseVisualStyleBackColor = true;
            this.printpackagedatedef.CheckedChanged += new System.EventHandler(this.printpackagedatedef_CheckedChanged);
            // 
            // printsaledatedef
            // 
            this.printsaledatedef.AutoSize = true;
            this.printsaledatedef.Checked = true;
            this.printsaledatedef.CheckState = System.Windows.Forms.CheckState.Checked;
            this.printsaledatedef.Location = new System.Drawing.Point(207, 54);
            this.printsaledatedef.Name = "printsaledatedef";
            this.printsaledatedef.Size = new System.Drawing.Size(15, 14);
            this.printsaledatedef.TabIndex = 110;
            this.printsaledatedef.UseVisualStyleBackColor = true;
            this.printsaledatedef.CheckedChanged += new System.EventHandler(this.printsaledatedef_CheckedChanged);
            // 
            // printvaildatedef
            // 
            this.printvaildatedef.AutoSize = true;
            this.printvaildatedef.Checked = true;
            this.printvaildatedef.CheckState = System.Windows.Forms.CheckState.Checked;
            this.printvaildatedef.Location = new System.Drawing.Point(207, 28);
            this.printvaildatedef.Name = "printvaildatedef";
            this.printvaildatedef.Size = new System.Drawing.Size(15, 14);
            this.printvaildatedef.TabIndex = 109;
            this.printvaildatedef.UseVisualStyleBackColor = true;
            this.printvaildatedef.CheckedChanged += new System.EventHandler(this.printvaildatedef_CheckedChanged);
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
            this.saledatetextVal.DecimalNum = 2;
            this.saledatetextVal.Location = new System.Drawing.Point(86, 51);
            this.saledatetextVal.Max = 0;
            this.saledatetextVal.MaxLength = 6;
            this.saledatetextVal.Min = 0;
            this.saledatetextVal.Name = "saledatetextVal";
            this.saledatetextVal.Size = new System.Drawing.Size(32, 21);
            this.saledatetextVal.TabIndex = 56;
            this.saledatetextVal.Tag = "SaleDate";
            this.saledatetextVal.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // packagedatetextval
            // 
            this.packagedatetextval.DecimalNum = 2;
            this.packagedatetextval.Location = new System.Drawing.Point(86, 75);
            this.packagedatetextval.Max = 0;
            this.packagedatetextval.MaxLength = 6;
            this.packagedatetextval.Min = 0;
            this.packagedatetextval.Name = "packagedatetextval";
            this.packagedatetextval.Size = new System.Drawing.Size(32, 21);
            this.packagedatetextval.TabIndex = 55;
            this.packagedatetextval.Tag = "packagedate";
            this.packagedatetextval.TextType = velveRex.Controls.QuanotraTextType.attInt;
            // 
            // printpackagedate
            // 
            this.printpackagedate.AutoSize = true;
            this.printpackagedate.Location = new System.Drawing.Point(156, 77);
            this.printpackagedate.Name = "printpackagedate";
            this.printpackagedate.Size = new System.Drawing.Size(48, 16);
            this.printpackagedate.TabIndex = 20;
            this.printpackagedate.Tag = "PrintPackageDate";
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
            this.printsaledate.Tag = "PrintSaleDate";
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
            this.printvaildate.Tag = "PrintVaildDate";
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
            this.vaildatetext.DecimalNum = 2;
            this.vaildatetext.Location = new System.Drawing.Point(86, 24);
            this.vaildatetext.Max = 0;
            this.vaildatetext.MaxLength = 6;
            this.vaildatetext.Min = 0;
            this.vaildatetext.Name = "vaildatetext";
            this.vaildatetext.Size = new System.Drawing.Size(32, 21);
            this.vaildatetext.TabIndex = 17;
            this.vaildatetext.Tag = "vailddate";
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
            // btnok
            // 
            this.btnok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnok.Location = new System.Drawing.Point(473, 374);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(82, 28);
            this.btnok.TabIndex = 1;
            this.btnok.Text = "OK";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btncancel
            // 
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(560, 374);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(82, 28);
            this.btncancel.TabIndex = 2;
            this.btncancel.Text = "Cancel";
            this.btncancel.UseVisualStyleBackColor = true;
            // 
            // Batchmodificationform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(646, 410);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Batchmodificationform";
            this.Text = "批量修改";
            this.Load += new System.EventHandler(this.Batchmodificationform_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton tarechk1;
        private velveRex.Controls.zalvetroTextBox taretext;
        private System.Windows.Forms.RadioButton tarechk2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.GroupBox groupBox17;
        private velveRex.Controls.zalvetroTextBox txtfixprice;
        private velveRex.Controls.zalvetroTextBox icetext;
        private System.Windows.Forms.Label labelfixprice;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label63;
        private velveRex.Controls.zalvetroTextBox fixWeightedt;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.ComboBox packagetypetext;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label16;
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
        private System.Windows.Forms.GroupBox groupBox1;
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
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btncancel;
        private velveRex.Controls.zalvetroTextBox tareidxtext1;
        private System.Windows.Forms.CheckBox overdiscountdef1;
        private System.Windows.Forms.CheckBox overpricedef1;
        private System.Windows.Forms.CheckBox printpackagedatedef;
        private System.Windows.Forms.CheckBox printsaledatedef;
        private System.Windows.Forms.CheckBox printvaildatedef;
    }
}
