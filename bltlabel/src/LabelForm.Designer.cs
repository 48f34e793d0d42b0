namespace bltlabel
{
    partial class LabelForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.elementMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.alignMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.packageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignTopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignBottomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignCenterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hEqualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vEqualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sameHeightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sameWidthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.textLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textCenterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textTopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textMiddleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBottomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pageControls1 = new Class.PageControls();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.editMenu,
            this.elementMenu,
            this.alignMenu,
            this.viewMenu});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.saveMenuItem,
            this.packageMenuItem,
            this.fileSeparator,
            this.exitMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            // 
            // editMenu
            // 
            this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoMenuItem,
            this.redoMenuItem,
            this.editSeparator,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.deleteMenuItem});
            this.editMenu.Name = "editMenu";
            this.editMenu.Text = "&Edit";
            // 
            // elementMenu
            // 
            this.elementMenu.Name = "elementMenu";
            this.elementMenu.Text = "E&lements";
            this.elementMenu.DropDownOpening += new System.EventHandler(this.elementMenu_DropDownOpening);
            // 
            // alignMenu
            // 
            this.alignMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alignLeftMenuItem,
            this.alignRightMenuItem,
            this.alignTopMenuItem,
            this.alignBottomMenuItem,
            this.alignCenterMenuItem,
            this.hEqualMenuItem,
            this.vEqualMenuItem,
            this.sameHeightMenuItem,
            this.sameWidthMenuItem,
            this.alignSeparator,
            this.textLeftMenuItem,
            this.textCenterMenuItem,
            this.textRightMenuItem,
            this.textTopMenuItem,
            this.textMiddleMenuItem,
            this.textBottomMenuItem});
            this.alignMenu.Name = "alignMenu";
            this.alignMenu.Text = "&Align";
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInMenuItem,
            this.zoomOutMenuItem});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Text = "&View";
            // 
            // newMenuItem
            // 
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.newMenuItem.Text = "&New label";
            this.newMenuItem.Click += new System.EventHandler(this.newMenuItem_Click);
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.openMenuItem.Text = "&Open...";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.saveMenuItem.Text = "&Save...";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // packageMenuItem
            // 
            this.packageMenuItem.Name = "packageMenuItem";
            this.packageMenuItem.Text = "&Package for the scale...";
            this.packageMenuItem.Click += new System.EventHandler(this.packageMenuItem_Click);
            // 
            // fileSeparator
            // 
            this.fileSeparator.Name = "fileSeparator";
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // undoMenuItem
            // 
            this.undoMenuItem.Name = "undoMenuItem";
            this.undoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.undoMenuItem.Text = "&Undo";
            this.undoMenuItem.Click += new System.EventHandler(this.undoMenuItem_Click);
            // 
            // redoMenuItem
            // 
            this.redoMenuItem.Name = "redoMenuItem";
            this.redoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
            this.redoMenuItem.Text = "&Redo";
            this.redoMenuItem.Click += new System.EventHandler(this.redoMenuItem_Click);
            // 
            // editSeparator
            // 
            this.editSeparator.Name = "editSeparator";
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.copyMenuItem.Text = "&Copy";
            this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = "pasteMenuItem";
            this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.pasteMenuItem.Text = "&Paste";
            this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Delete));
            this.deleteMenuItem.Text = "&Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // alignLeftMenuItem
            // 
            this.alignLeftMenuItem.Name = "alignLeftMenuItem";
            this.alignLeftMenuItem.Tag = Class.AlignOption.aoLeft;
            this.alignLeftMenuItem.Text = "Left edges";
            this.alignLeftMenuItem.Click += new System.EventHandler(this.alignMenuItem_Click);
            // 
            // alignRightMenuItem
            // 
            this.alignRightMenuItem.Name = "alignRightMenuItem";
            this.alignRightMenuItem.Tag = Class.AlignOption.aoRight;
            this.alignRightMenuItem.Text = "Right edges";
            this.alignRightMenuItem.Click += new System.EventHandler(this.alignMenuItem_Click);
            // 
            // alignTopMenuItem
            // 
            this.alignTopMenuItem.Name = "alignTopMenuItem";
            this.alignTopMenuItem.Tag = Class.AlignOption.aoTop;
            this.alignTopMenuItem.Text = "Top edges";
            this.alignTopMenuItem.Click += new System.EventHandler(this.alignMenuItem_Click);
            // 
            // alignBottomMenuItem
            // 
            this.alignBottomMenuItem.Name = "alignBottomMenuItem";
            this.alignBottomMenuItem.Tag = Class.AlignOption.aoBottom;
            this.alignBottomMenuItem.Text = "Bottom edges";
            this.alignBottomMenuItem.Click += new System.EventHandler(this.alignMenuItem_Click);
            // 
            // alignCenterMenuItem
            // 
            this.alignCenterMenuItem.Name = "alignCenterMenuItem";
            this.alignCenterMenuItem.Tag = Class.AlignOption.aoCenter;
            this.alignCenterMenuItem.Text = "Center on the label";
            this.alignCenterMenuItem.Click += new System.EventHandler(this.alignMenuItem_Click);
            // 
            // hEqualMenuItem
            // 
            this.hEqualMenuItem.Name = "hEqualMenuItem";
            this.hEqualMenuItem.Tag = Class.AlignOption.aoHEqual;
            this.hEqualMenuItem.Text = "Equal vertical spacing";
            this.hEqualMenuItem.Click += new System.EventHandler(this.alignMenuItem_Click);
            // 
            // vEqualMenuItem
            // 
            this.vEqualMenuItem.Name = "vEqualMenuItem";
            this.vEqualMenuItem.Tag = Class.AlignOption.aoVEqual;
            this.vEqualMenuItem.Text = "Equal horizontal spacing";
            this.vEqualMenuItem.Click += new System.EventHandler(this.alignMenuItem_Click);
            // 
            // sameHeightMenuItem
            // 
            this.sameHeightMenuItem.Name = "sameHeightMenuItem";
            this.sameHeightMenuItem.Tag = Class.AlignOption.aoSamenessHeight;
            this.sameHeightMenuItem.Text = "Same height";
            this.sameHeightMenuItem.Click += new System.EventHandler(this.alignMenuItem_Click);
            // 
            // sameWidthMenuItem
            // 
            this.sameWidthMenuItem.Name = "sameWidthMenuItem";
            this.sameWidthMenuItem.Tag = Class.AlignOption.aoSamenessWidth;
            this.sameWidthMenuItem.Text = "Same width";
            this.sameWidthMenuItem.Click += new System.EventHandler(this.alignMenuItem_Click);
            // 
            // alignSeparator
            // 
            this.alignSeparator.Name = "alignSeparator";
            // 
            // textLeftMenuItem
            // 
            this.textLeftMenuItem.Name = "textLeftMenuItem";
            this.textLeftMenuItem.Tag = Class.HorizontalOption.hoLeft;
            this.textLeftMenuItem.Text = "Text left";
            this.textLeftMenuItem.Click += new System.EventHandler(this.textAlignMenuItem_Click);
            // 
            // textCenterMenuItem
            // 
            this.textCenterMenuItem.Name = "textCenterMenuItem";
            this.textCenterMenuItem.Tag = Class.HorizontalOption.hoCenter;
            this.textCenterMenuItem.Text = "Text center";
            this.textCenterMenuItem.Click += new System.EventHandler(this.textAlignMenuItem_Click);
            // 
            // textRightMenuItem
            // 
            this.textRightMenuItem.Name = "textRightMenuItem";
            this.textRightMenuItem.Tag = Class.HorizontalOption.hoRight;
            this.textRightMenuItem.Text = "Text right";
            this.textRightMenuItem.Click += new System.EventHandler(this.textAlignMenuItem_Click);
            // 
            // textTopMenuItem
            // 
            this.textTopMenuItem.Name = "textTopMenuItem";
            this.textTopMenuItem.Tag = Class.VerticalOption.hoTop;
            this.textTopMenuItem.Text = "Text top";
            this.textTopMenuItem.Click += new System.EventHandler(this.textAlignMenuItem_Click);
            // 
            // textMiddleMenuItem
            // 
            this.textMiddleMenuItem.Name = "textMiddleMenuItem";
            this.textMiddleMenuItem.Tag = Class.VerticalOption.hoCenter;
            this.textMiddleMenuItem.Text = "Text middle";
            this.textMiddleMenuItem.Click += new System.EventHandler(this.textAlignMenuItem_Click);
            // 
            // textBottomMenuItem
            // 
            this.textBottomMenuItem.Name = "textBottomMenuItem";
            this.textBottomMenuItem.Tag = Class.VerticalOption.hoBottom;
            this.textBottomMenuItem.Text = "Text bottom";
            this.textBottomMenuItem.Click += new System.EventHandler(this.textAlignMenuItem_Click);
            // 
            // zoomInMenuItem
            // 
            this.zoomInMenuItem.Name = "zoomInMenuItem";
            this.zoomInMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemplus));
            this.zoomInMenuItem.Text = "Zoom &in";
            this.zoomInMenuItem.Click += new System.EventHandler(this.zoomInMenuItem_Click);
            // 
            // zoomOutMenuItem
            // 
            this.zoomOutMenuItem.Name = "zoomOutMenuItem";
            this.zoomOutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus));
            this.zoomOutMenuItem.Text = "Zoom &out";
            this.zoomOutMenuItem.Click += new System.EventHandler(this.zoomOutMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pageControls1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.propertyGrid1);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 676);
            this.splitContainer1.SplitterDistance = 720;
            this.splitContainer1.TabIndex = 1;
            // 
            // pageControls1
            // 
            this.pageControls1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageControls1.Location = new System.Drawing.Point(0, 0);
            this.pageControls1.Name = "pageControls1";
            this.pageControls1.Size = new System.Drawing.Size(720, 676);
            this.pageControls1.TabIndex = 0;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(276, 676);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // LabelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "LabelForm";
            this.Text = "Label editor";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem editMenu;
        private System.Windows.Forms.ToolStripMenuItem elementMenu;
        private System.Windows.Forms.ToolStripMenuItem alignMenu;
        private System.Windows.Forms.ToolStripMenuItem viewMenu;
        private System.Windows.Forms.ToolStripMenuItem newMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem packageMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSeparator;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoMenuItem;
        private System.Windows.Forms.ToolStripSeparator editSeparator;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignLeftMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignRightMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignTopMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignBottomMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignCenterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hEqualMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vEqualMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sameHeightMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sameWidthMenuItem;
        private System.Windows.Forms.ToolStripSeparator alignSeparator;
        private System.Windows.Forms.ToolStripMenuItem textLeftMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textCenterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textRightMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textTopMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textMiddleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textBottomMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Class.PageControls pageControls1;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
    }
}
