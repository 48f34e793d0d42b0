namespace PLUManager
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.BasemsgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PLUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BarDefToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tareweighttoolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.AdValToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReceiptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.CloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.DevsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DepartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TotalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MonthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WeekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PswToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.OptToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.downPrgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.UploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmmtestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SyncDtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清除称单品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTool = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.WindToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.storymenlist = new System.Windows.Forms.ToolStripDropDownButton();
            this.formStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.pluButton = new System.Windows.Forms.ToolStripButton();
            this.deptButton = new System.Windows.Forms.ToolStripButton();
            this.hkButton = new System.Windows.Forms.ToolStripButton();
            this.defBarButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.devButton = new System.Windows.Forms.ToolStripButton();
            this.userButton = new System.Windows.Forms.ToolStripButton();
            this.pswButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.labeledButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLock = new System.Windows.Forms.ToolStripButton();
            this.closeButton = new System.Windows.Forms.ToolStripButton();
            this.mainp = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BasemsgToolStripMenuItem,
            this.FileToolStripMenuItem,
            this.NetToolStripMenuItem,
            this.ReportToolStripMenuItem,
            this.SystemToolStripMenuItem,
            this.ToolsToolStripMenuItem,
            this.ViewMenu,
            this.WindToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(956, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // BasemsgToolStripMenuItem
            // 
            this.BasemsgToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PLUToolStripMenuItem,
            this.DeptToolStripMenuItem,
            this.GroupToolStripMenuItem,
            this.HkToolStripMenuItem,
            this.BarDefToolStripMenuItem,
            this.toolStripMenuItem2,
            this.tareweighttoolStripMenuItem7,
            this.AdValToolStripMenuItem,
            this.ReceiptToolStripMenuItem,
            this.EQToolStripMenuItem});
            this.BasemsgToolStripMenuItem.Name = "BasemsgToolStripMenuItem";
            this.BasemsgToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.BasemsgToolStripMenuItem.Text = "基本信息";
            // 
            // PLUToolStripMenuItem
            // 
            this.PLUToolStripMenuItem.Name = "PLUToolStripMenuItem";
            this.PLUToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.PLUToolStripMenuItem.Text = "单品资料";
            this.PLUToolStripMenuItem.Click += new System.EventHandler(this.单品资料管理ToolStripMenuItem_Click);
            // 
            // DeptToolStripMenuItem
            // 
            this.DeptToolStripMenuItem.Name = "DeptToolStripMenuItem";
            this.DeptToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.DeptToolStripMenuItem.Text = "部门资料";
            this.DeptToolStripMenuItem.Click += new System.EventHandler(this.部门资料管理ToolStripMenuItem_Click);
            // 
            // GroupToolStripMenuItem
            // 
            this.GroupToolStripMenuItem.Name = "GroupToolStripMenuItem";
            this.GroupToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.GroupToolStripMenuItem.Text = "组资料";
            this.GroupToolStripMenuItem.Click += new System.EventHandler(this.组资料ToolStripMenuItem_Click);
            // 
            // HkToolStripMenuItem
            // 
            this.HkToolStripMenuItem.Name = "HkToolStripMenuItem";
            this.HkToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.HkToolStripMenuItem.Text = "快捷键设计";
            this.HkToolStripMenuItem.Click += new System.EventHandler(this.快捷键设计ToolStripMenuItem_Click);
            // 
            // BarDefToolStripMenuItem
            // 
            this.BarDefToolStripMenuItem.Name = "BarDefToolStripMenuItem";
            this.BarDefToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.BarDefToolStripMenuItem.Text = "自定义条码";
            this.BarDefToolStripMenuItem.Click += new System.EventHandler(this.自定义条码ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem2.Text = "单位设置";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // tareweighttoolStripMenuItem7
            // 
            this.tareweighttoolStripMenuItem7.Name = "tareweighttoolStripMenuItem7";
            this.tareweighttoolStripMenuItem7.Size = new System.Drawing.Size(180, 22);
            this.tareweighttoolStripMenuItem7.Text = "皮重...";
            this.tareweighttoolStripMenuItem7.Click += new System.EventHandler(this.tareweighttoolStripMenuItem7_Click);
            // 
            // AdValToolStripMenuItem
            // 
            this.AdValToolStripMenuItem.Name = "AdValToolStripMenuItem";
            this.AdValToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.AdValToolStripMenuItem.Text = "广告语...";
            this.AdValToolStripMenuItem.Click += new System.EventHandler(this.AdValToolStripMenuItem_Click);
            // 
            // ReceiptToolStripMenuItem
            // 
            this.ReceiptToolStripMenuItem.Name = "ReceiptToolStripMenuItem";
            this.ReceiptToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ReceiptToolStripMenuItem.Text = "标头脚注";
            this.ReceiptToolStripMenuItem.Click += new System.EventHandler(this.ReceiptToolStripMenuItem_Click);
            // 
            // EQToolStripMenuItem
            // 
            this.EQToolStripMenuItem.Name = "EQToolStripMenuItem";
            this.EQToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.EQToolStripMenuItem.Text = "二维码";
            this.EQToolStripMenuItem.Click += new System.EventHandler(this.EQToolStripMenuItem_Click);
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewToolStripMenuItem,
            this.OpenToolStripMenuItem,
            this.toolStripMenuItem1,
            this.CloseToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.FileToolStripMenuItem.Text = "文件";
            this.FileToolStripMenuItem.Visible = false;
            // 
            // NewToolStripMenuItem
            // 
            this.NewToolStripMenuItem.Name = "NewToolStripMenuItem";
            this.NewToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.NewToolStripMenuItem.Text = "新建数据库";
            this.NewToolStripMenuItem.Click += new System.EventHandler(this.新建ToolStripMenuItem_Click);
            // 
            // OpenToolStripMenuItem
            // 
            this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            this.OpenToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.OpenToolStripMenuItem.Text = "打开数据库";
            this.OpenToolStripMenuItem.Click += new System.EventHandler(this.打开ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // CloseToolStripMenuItem
            // 
            this.CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            this.CloseToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.CloseToolStripMenuItem.Text = "退出";
            this.CloseToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // NetToolStripMenuItem
            // 
            this.NetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.DevsToolStripMenuItem});
            this.NetToolStripMenuItem.Name = "NetToolStripMenuItem";
            this.NetToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.NetToolStripMenuItem.Text = "网络";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem3.Text = "设备类型";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // DevsToolStripMenuItem
            // 
            this.DevsToolStripMenuItem.Name = "DevsToolStripMenuItem";
            this.DevsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.DevsToolStripMenuItem.Text = "设备管理";
            this.DevsToolStripMenuItem.Click += new System.EventHandler(this.设备管理ToolStripMenuItem_Click);
            // 
            // ReportToolStripMenuItem
            // 
            this.ReportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DanToolStripMenuItem,
            this.DepartToolStripMenuItem,
            this.ZuToolStripMenuItem,
            this.TotalToolStripMenuItem,
            this.MonthToolStripMenuItem,
            this.DayToolStripMenuItem,
            this.WeekToolStripMenuItem,
            this.HourToolStripMenuItem,
            this.LinToolStripMenuItem,
            this.DelToolStripMenuItem});
            this.ReportToolStripMenuItem.Enabled = false;
            this.ReportToolStripMenuItem.Name = "ReportToolStripMenuItem";
            this.ReportToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.ReportToolStripMenuItem.Text = "报表";
            // 
            // DanToolStripMenuItem
            // 
            this.DanToolStripMenuItem.Name = "DanToolStripMenuItem";
            this.DanToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DanToolStripMenuItem.Text = "单品统计表";
            this.DanToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // DepartToolStripMenuItem
            // 
            this.DepartToolStripMenuItem.Name = "DepartToolStripMenuItem";
            this.DepartToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DepartToolStripMenuItem.Text = "部门报表";
            this.DepartToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // ZuToolStripMenuItem
            // 
            this.ZuToolStripMenuItem.Name = "ZuToolStripMenuItem";
            this.ZuToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.ZuToolStripMenuItem.Text = "组报表";
            this.ZuToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // TotalToolStripMenuItem
            // 
            this.TotalToolStripMenuItem.Name = "TotalToolStripMenuItem";
            this.TotalToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.TotalToolStripMenuItem.Text = "总营业额表";
            this.TotalToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // MonthToolStripMenuItem
            // 
            this.MonthToolStripMenuItem.Name = "MonthToolStripMenuItem";
            this.MonthToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.MonthToolStripMenuItem.Text = "月营业额表";
            this.MonthToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // DayToolStripMenuItem
            // 
            this.DayToolStripMenuItem.Name = "DayToolStripMenuItem";
            this.DayToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DayToolStripMenuItem.Text = "日营业额表";
            this.DayToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // WeekToolStripMenuItem
            // 
            this.WeekToolStripMenuItem.Name = "WeekToolStripMenuItem";
            this.WeekToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.WeekToolStripMenuItem.Text = "周时段表";
            this.WeekToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // HourToolStripMenuItem
            // 
            this.HourToolStripMenuItem.Name = "HourToolStripMenuItem";
            this.HourToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.HourToolStripMenuItem.Text = "小时时段表";
            this.HourToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // LinToolStripMenuItem
            // 
            this.LinToolStripMenuItem.Name = "LinToolStripMenuItem";
            this.LinToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.LinToolStripMenuItem.Text = "临时销售表";
            this.LinToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // DelToolStripMenuItem
            // 
            this.DelToolStripMenuItem.Name = "DelToolStripMenuItem";
            this.DelToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DelToolStripMenuItem.Text = "清除报表数据";
            this.DelToolStripMenuItem.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // SystemToolStripMenuItem
            // 
            this.SystemToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserToolStripMenuItem,
            this.PswToolStripMenuItem,
            this.toolStripMenuItem4,
            this.OptToolStripMenuItem1});
            this.SystemToolStripMenuItem.Name = "SystemToolStripMenuItem";
            this.SystemToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.SystemToolStripMenuItem.Text = "系统设置";
            // 
            // UserToolStripMenuItem
            // 
            this.UserToolStripMenuItem.Name = "UserToolStripMenuItem";
            this.UserToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.UserToolStripMenuItem.Text = "用户管理";
            this.UserToolStripMenuItem.Click += new System.EventHandler(this.用户管理ToolStripMenuItem_Click);
            // 
            // PswToolStripMenuItem
            // 
            this.PswToolStripMenuItem.Name = "PswToolStripMenuItem";
            this.PswToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.PswToolStripMenuItem.Text = "密码修改";
            this.PswToolStripMenuItem.Click += new System.EventHandler(this.密码修改ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(177, 6);
            // 
            // OptToolStripMenuItem1
            // 
            this.OptToolStripMenuItem1.Name = "OptToolStripMenuItem1";
            this.OptToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.OptToolStripMenuItem1.Text = "选项...";
            this.OptToolStripMenuItem1.Click += new System.EventHandler(this.选项ToolStripMenuItem1_Click);
            // 
            // ToolsToolStripMenuItem
            // 
            this.ToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bQToolStripMenuItem,
            this.ImportToolStripMenuItem,
            this.toolStripMenuItem5,
            this.downPrgToolStripMenuItem,
            this.downFontToolStripMenuItem,
            this.toolStripMenuItem6,
            this.UploadToolStripMenuItem,
            this.toolStripSeparator4,
            this.cmmtestToolStripMenuItem,
            this.SyncDtToolStripMenuItem,
            this.清除称单品ToolStripMenuItem});
            this.ToolsToolStripMenuItem.Name = "ToolsToolStripMenuItem";
            this.ToolsToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.ToolsToolStripMenuItem.Text = "工具";
            // 
            // bQToolStripMenuItem
            // 
            this.bQToolStripMenuItem.Name = "bQToolStripMenuItem";
            this.bQToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.bQToolStripMenuItem.Text = "标签编辑器";
            this.bQToolStripMenuItem.Click += new System.EventHandler(this.标签编辑器ToolStripMenuItem_Click);
            // 
            // ImportToolStripMenuItem
            // 
            this.ImportToolStripMenuItem.Name = "ImportToolStripMenuItem";
            this.ImportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ImportToolStripMenuItem.Text = "导入格式设计";
            this.ImportToolStripMenuItem.Click += new System.EventHandler(this.ImportToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(177, 6);
            // 
            // downPrgToolStripMenuItem
            // 
            this.downPrgToolStripMenuItem.Name = "downPrgToolStripMenuItem";
            this.downPrgToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.downPrgToolStripMenuItem.Text = "下载程序";
            this.downPrgToolStripMenuItem.Click += new System.EventHandler(this.downPrgToolStripMenuItem_Click);
            // 
            // downFontToolStripMenuItem
            // 
            this.downFontToolStripMenuItem.Name = "downFontToolStripMenuItem";
            this.downFontToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.downFontToolStripMenuItem.Text = "下载字库";
            this.downFontToolStripMenuItem.Click += new System.EventHandler(this.downFontToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(177, 6);
            // 
            // UploadToolStripMenuItem
            // 
            this.UploadToolStripMenuItem.Enabled = false;
            this.UploadToolStripMenuItem.Name = "UploadToolStripMenuItem";
            this.UploadToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.UploadToolStripMenuItem.Text = "上载报表";
            this.UploadToolStripMenuItem.Click += new System.EventHandler(this.UploadDataToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
            // 
            // cmmtestToolStripMenuItem
            // 
            this.cmmtestToolStripMenuItem.Name = "cmmtestToolStripMenuItem";
            this.cmmtestToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.cmmtestToolStripMenuItem.Text = "通讯测试";
            this.cmmtestToolStripMenuItem.Visible = false;
            this.cmmtestToolStripMenuItem.Click += new System.EventHandler(this.cmmtestToolStripMenuItem_Click);
            // 
            // SyncDtToolStripMenuItem
            // 
            this.SyncDtToolStripMenuItem.Name = "SyncDtToolStripMenuItem";
            this.SyncDtToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.SyncDtToolStripMenuItem.Text = "同步时间";
            this.SyncDtToolStripMenuItem.Click += new System.EventHandler(this.SyncDtToolStripMenuItem_Click);
            // 
            // 清除称单品ToolStripMenuItem
            // 
            this.清除称单品ToolStripMenuItem.Name = "清除称单品ToolStripMenuItem";
            this.清除称单品ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.清除称单品ToolStripMenuItem.Text = "清除称单品";
            this.清除称单品ToolStripMenuItem.Click += new System.EventHandler(this.清除称单品ToolStripMenuItem_Click);
            // 
            // ViewMenu
            // 
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmProperty,
            this.tsmiTool,
            this.tsmiStatus});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Size = new System.Drawing.Size(44, 21);
            this.ViewMenu.Text = "视图";
            // 
            // tsmProperty
            // 
            this.tsmProperty.Name = "tsmProperty";
            this.tsmProperty.Size = new System.Drawing.Size(127, 22);
            this.tsmProperty.Text = "属性栏(&P)";
            this.tsmProperty.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // tsmiTool
            // 
            this.tsmiTool.Name = "tsmiTool";
            this.tsmiTool.Size = new System.Drawing.Size(127, 22);
            this.tsmiTool.Text = "工具栏(&T)";
            this.tsmiTool.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // tsmiStatus
            // 
            this.tsmiStatus.Name = "tsmiStatus";
            this.tsmiStatus.Size = new System.Drawing.Size(127, 22);
            this.tsmiStatus.Text = "状态栏(&S)";
            this.tsmiStatus.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // WindToolStripMenuItem
            // 
            this.WindToolStripMenuItem.Name = "WindToolStripMenuItem";
            this.WindToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.WindToolStripMenuItem.Text = "窗口";
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutToolStripMenuItem,
            this.InsToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.HelpToolStripMenuItem.Text = "帮助";
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.AboutToolStripMenuItem.Text = "关于";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // InsToolStripMenuItem
            // 
            this.InsToolStripMenuItem.Name = "InsToolStripMenuItem";
            this.InsToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.InsToolStripMenuItem.Text = "使用说明";
            this.InsToolStripMenuItem.Click += new System.EventHandler(this.InsToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.storymenlist,
            this.formStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 502);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(956, 23);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // storymenlist
            // 
            this.storymenlist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.storymenlist.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.storymenlist.Name = "storymenlist";
            this.storymenlist.Size = new System.Drawing.Size(84, 21);
            this.storymenlist.Text = "Task menu";
            // 
            // formStripStatusLabel
            // 
            this.formStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.formStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.formStripStatusLabel.Name = "formStripStatusLabel";
            this.formStripStatusLabel.Size = new System.Drawing.Size(80, 18);
            this.formStripStatusLabel.Text = "窗口名称显示";
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pluButton,
            this.deptButton,
            this.hkButton,
            this.defBarButton,
            this.toolStripSeparator2,
            this.devButton,
            this.userButton,
            this.pswButton,
            this.toolStripSeparator1,
            this.labeledButton,
            this.toolStripSeparator3,
            this.btnLock,
            this.closeButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(956, 56);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // pluButton
            // 
            this.pluButton.Image = global::PLUManager.Properties.Resources.List;
            this.pluButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pluButton.Name = "pluButton";
            this.pluButton.Size = new System.Drawing.Size(60, 53);
            this.pluButton.Text = "单品编辑";
            this.pluButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.pluButton.Click += new System.EventHandler(this.单品资料管理ToolStripMenuItem_Click);
            // 
            // deptButton
            // 
            this.deptButton.Image = global::PLUManager.Properties.Resources.Target;
            this.deptButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deptButton.Name = "deptButton";
            this.deptButton.Size = new System.Drawing.Size(60, 53);
            this.deptButton.Text = "部门资料";
            this.deptButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deptButton.Click += new System.EventHandler(this.部门资料管理ToolStripMenuItem_Click);
            // 
            // hkButton
            // 
            this.hkButton.Image = global::PLUManager.Properties.Resources.Pixels;
            this.hkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.hkButton.Name = "hkButton";
            this.hkButton.Size = new System.Drawing.Size(72, 53);
            this.hkButton.Text = "快捷键设置";
            this.hkButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.hkButton.Click += new System.EventHandler(this.快捷键设计ToolStripMenuItem_Click);
            // 
            // defBarButton
            // 
            this.defBarButton.Image = global::PLUManager.Properties.Resources.Test_line;
            this.defBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.defBarButton.Name = "defBarButton";
            this.defBarButton.Size = new System.Drawing.Size(72, 53);
            this.defBarButton.Text = "自定义条码";
            this.defBarButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.defBarButton.Click += new System.EventHandler(this.自定义条码ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 56);
            // 
            // devButton
            // 
            this.devButton.Image = global::PLUManager.Properties.Resources.Flow_block;
            this.devButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.devButton.Name = "devButton";
            this.devButton.Size = new System.Drawing.Size(60, 53);
            this.devButton.Text = "设置管理";
            this.devButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.devButton.Click += new System.EventHandler(this.设备管理ToolStripMenuItem_Click);
            // 
            // userButton
            // 
            this.userButton.Image = global::PLUManager.Properties.Resources.Work_area;
            this.userButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.userButton.Name = "userButton";
            this.userButton.Size = new System.Drawing.Size(60, 53);
            this.userButton.Text = "用户管理";
            this.userButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.userButton.Click += new System.EventHandler(this.用户管理ToolStripMenuItem_Click);
            // 
            // pswButton
            // 
            this.pswButton.Image = global::PLUManager.Properties.Resources.Registration;
            this.pswButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pswButton.Name = "pswButton";
            this.pswButton.Size = new System.Drawing.Size(60, 53);
            this.pswButton.Text = "修改密码";
            this.pswButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.pswButton.Click += new System.EventHandler(this.密码修改ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 56);
            // 
            // labeledButton
            // 
            this.labeledButton.Image = global::PLUManager.Properties.Resources.Bitmap_editor;
            this.labeledButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.labeledButton.Name = "labeledButton";
            this.labeledButton.Size = new System.Drawing.Size(60, 53);
            this.labeledButton.Text = "标签编辑";
            this.labeledButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.labeledButton.Click += new System.EventHandler(this.标签编辑器ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 56);
            // 
            // btnLock
            // 
            this.btnLock.Image = global::PLUManager.Properties.Resources.Lock;
            this.btnLock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(36, 53);
            this.btnLock.Text = "锁定";
            this.btnLock.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // closeButton
            // 
            this.closeButton.Image = global::PLUManager.Properties.Resources.Close;
            this.closeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(36, 53);
            this.closeButton.Text = "退出";
            this.closeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.closeButton.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // mainp
            // 
            this.mainp.BackColor = System.Drawing.SystemColors.Control;
            this.mainp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mainp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainp.Location = new System.Drawing.Point(0, 81);
            this.mainp.Name = "mainp";
            this.mainp.Size = new System.Drawing.Size(956, 421);
            this.mainp.TabIndex = 3;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(956, 525);
            this.Controls.Add(this.mainp);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PLU Manage";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem BasemsgToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PLUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BarDefToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tareweighttoolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem AdValToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReceiptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EQToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem CloseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem DevsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DepartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ZuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TotalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MonthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WeekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HourToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LinToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SystemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PswToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem OptToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ToolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bQToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem downPrgToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downFontToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem UploadToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem cmmtestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SyncDtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清除称单品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;
        private System.Windows.Forms.ToolStripMenuItem tsmiTool;
        private System.Windows.Forms.ToolStripMenuItem tsmiStatus;
        private System.Windows.Forms.ToolStripMenuItem WindToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InsToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton storymenlist;
        private System.Windows.Forms.ToolStripStatusLabel formStripStatusLabel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton pluButton;
        private System.Windows.Forms.ToolStripButton deptButton;
        private System.Windows.Forms.ToolStripButton hkButton;
        private System.Windows.Forms.ToolStripButton defBarButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton devButton;
        private System.Windows.Forms.ToolStripButton userButton;
        private System.Windows.Forms.ToolStripButton pswButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton labeledButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnLock;
        private System.Windows.Forms.ToolStripButton closeButton;
        private System.Windows.Forms.Panel mainp;
    }
}
