/*
 * Holds application-wide static objects (language packs, current user, open machines, task
 * manager, communication view) and helpers that build paths under the program's startup folder,
 * export DataGridView contents to text or Excel, and save and restore grid column layouts.
 * TranslateLanguage swaps control texts with entries from an INI language file whose path comes
 * from PublicDefine.CurrentlyLanguage, which reads the Languageid in Config.ini. The first time
 * Execute sees a form section, it records each control's current text into that file. Later calls
 * read the texts back. UnitWeightItems fills itself from the WeightEx table through a DbClass
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using velveRex.Controls;
using velveRex;
namespace velveRex.Class
{
    /// <summary>
    /// Static field initializers run in textual order on first use of the class;
    /// translatelanguage1's constructor reads CurrentlyLanguage, which calls language1.IndexOf, so
    /// language1 must stay declared above translatelanguage1.
    /// </summary>
    public class PublicDefine
    {
        /// <summary>
        /// 默认语言包
        /// </summary>
        public static Languages language1 = new Languages();

        /// <summary>
        /// 用户语言包
        /// </summary>
        public static TranslateLanguage translatelanguage1 = new TranslateLanguage();

        /// <summary>
        /// 当前的用户
        /// </summary>
        public static UserInfo CurUserInfo = new UserInfo();

        /// <summary>
        /// 当前打开的设备
        /// </summary>
        public static MachineItems Machines = new MachineItems();

        /// <summary>
        /// 工单管理
        /// </summary>
        public static DevicesTaskManager TaskManager1 = new DevicesTaskManager();

        /// <summary>
        /// 通讯对象管理
        /// </summary>
        public static CommunicateView CmmView = new CommunicateView();
        /// <summary>
        /// 生成临时目录
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static string engendertmpdir(string dir)
        {
            // For dir "Logs" the result is the startup path followed by \Logs\, always ending in a
            // backslash.
            string dirname = Application.StartupPath + "\\" + dir + "\\";
            if (!Directory.Exists(dirname))
            {
                // Directory.CreateDirectory also creates any missing parent folders, so dir may
                // hold nested parts such as "a\\b".
                Directory.CreateDirectory(dirname);
            }
            return dirname;
        }

        /// <summary>
        /// 产生一个临时文件名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string engendertmpfile(string name)
        {
            // Files named without a folder go into the Debug folder under the startup path.
            return engendertmpfile("Debug",name);
        }

        /// <summary>
        /// 产生一个临时文件名
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string engendertmpfile(string dir ,string name)
        {
            string dirname = Application.StartupPath + "\\" + dir + "\\";
            if (!Directory.Exists(dirname))
            {
                Directory.CreateDirectory(dirname);
            }
            // dirname already ends in a backslash, so the result has two before name, e.g.
            // startup\Config\\grid1; Windows path handling treats the doubled separator as one.
            return dirname + "\\" + name;
        }

        public static void ExportExcel(string fileName, DataGridView myDGV)
        {
            // A path with no colon, such as the empty string a cancelled save dialog returns, ends
            // the export before Excel is started.
            if (fileName.IndexOf(":") < 0) return; //被点了取消
            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
            if (xlApp == null)
            {
                MessageBox.Show("无法创建Excel对象，可能您的机子未安装Excel");
                return;
            }
            Microsoft.Office.Interop.Excel.Workbooks workbooks = xlApp.Workbooks;
            Microsoft.Office.Interop.Excel.Workbook workbook = workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
            // Excel's Worksheets collection is 1-based, so index 1 is the first sheet of the new
            // single-sheet workbook.
            Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];//取得sheet1
            //写入标题
            for (int i = 0; i < myDGV.ColumnCount; i++)
            {
                // Excel cells are 1-based: headers fill row 1, and grid column i goes to Excel
                // column i + 1.
                worksheet.Cells[1, i + 1] = myDGV.Columns[i].HeaderText;
            }
            //写入数值
            for (int r = 0; r < myDGV.Rows.Count; r++)
            {
                for (int i = 0; i < myDGV.ColumnCount; i++)
                {
                    // Grid row r lands on Excel row r + 2, below the header row; each value is
                    // assigned cell by cell through COM, which is slow on large grids.
                    worksheet.Cells[r + 2, i + 1] = myDGV.Rows[r].Cells[i].Value;
                }
                // Pumping messages once per row keeps the form repainting during a long export.
                System.Windows.Forms.Application.DoEvents();
            }
            worksheet.Columns.EntireColumn.AutoFit();//列宽自适应
            if (fileName != "")
            {
                try
                {
                   // Marking the workbook as saved keeps Quit from raising a save prompt;
                   // SaveCopyAs then writes the file without changing that flag.
                   workbook.Saved = true;
                   workbook.SaveCopyAs(fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出文件时出错,文件可能正被打开！\n" + ex.Message);
                    // On failure Excel is still shut down, and the success message below is not
                    // shown.
                    xlApp.Quit();
                    return;
                }
            }
            xlApp.Quit();
            GC.Collect();//强行销毁
            MessageBox.Show("文件： " + fileName + " 保存成功", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 判断一个字符串是否数字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        static public bool IsNum(string value)
        {
            try
            {
                // Conversion uses the current culture, so "1,5" may pass or fail depending on the
                // locale; "1e3" passes, and a null string converts to 0 and so also returns true.
                Convert.ToDouble(value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 将字符串添加单引号
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string QuotedStr(string s)
        {
            // Example: abc becomes 'abc', and Baker's becomes 'Baker''s'. A null s gives ''.
            return "'" + (s == null ? s : s.Replace("'", "''")) + "'";
        }

        public static string QuotedObject(object obj)
        {
            // No quotes are added here: null gives an empty string and any other value gives its
            // ToString().
            if (obj == null)
                return "";
            return obj.ToString();

        }

        public static void SaveGridConfig(DataGridView g,string name)
        {
            // FileMode.Create replaces any earlier file of that name in the Config folder;
            // Encoding.Default is the system ANSI code page, which LoadGridConfig reads back with
            // the same encoding.
            using (FileStream fs = new FileStream(engendertmpfile("Config",name),FileMode.Create,FileAccess.Write,FileShare.None))
                using(StreamWriter wr = new StreamWriter(fs,System.Text.Encoding.Default))
                {
                  for (int i = 0; i < g.Columns.Count; i++)
                    {
                      // Each column becomes one line such as colName,120,Name, in grid column
                      // order.
                      string value = g.Columns[i].Name.ToString() + "," + g.Columns[i].Width.ToString() +
                            "," + g.Columns[i].HeaderText.ToString();
                      wr.WriteLine(value);
                    }
                }
           
        }

        public static void LoadGridConfig(DataGridView g, string name)
        {
            string filename = engendertmpfile("Config", name);
            // With no saved file the grid keeps its designer layout.
            if (File.Exists(filename))
            {
                StreamReader rd = new StreamReader(filename,System.Text.Encoding.Default);
                string value;
                int i = 0;
                while((value = rd.ReadLine()) !=null)
                {

                    // Lines are applied to columns by position, line i to column i; only the name
                    // and width fields are used, and the header text in the third field is
                    // ignored.
                    string[] ret  =  value.Split(',');
                    g.Columns[i].Name = ret[0];
                    // A non-numeric width throws FormatException, and a file with more lines than
                    // the grid has columns throws when indexing Columns.
                    g.Columns[i].Width = int.Parse(ret[1]);
                    i++;
                }
                rd.Close();

            }

        }

        /// <summary>
        /// 保存为文本文件
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool SaveText(string filename, DataGridView grid)
        {
            string data = "";
            // An empty grid writes no file and shows no message, yet the method still returns
            // true.
            if (grid.RowCount > 0)
            {
                using (StreamWriter wr = new StreamWriter(filename, false, System.Text.Encoding.Default))
                {
                    // The loop stops one short of RowCount, so the final row (in a grid that
                    // allows adding rows, the empty new-row line) is left out.
                    for (int r = 0; r < grid.RowCount - 1; r++)
                    {
                        data = "";
                        for (int c = 0; c < grid.ColumnCount; c++)
                        {
                            // A null cell value concatenates as an empty string here, as in
                            // SaveXls.
                            data = data + grid.Rows[r].Cells[c].Value + "\t";
                        }
                        if (data.Length > 0)
                        {
                            // Removes the tab after the last column, so cells a and b give "a\tb"
                            // instead of "a\tb\t".
                            data = data.Substring(0, data.Length - 1);//去掉最后一个free sign
                        }
                        wr.WriteLine(data);
                    }
                    // The text comes from the PublicMessage section under key SaveMessage, with
                    // the Chinese literal used when the language file has none.
                    MessageBox.Show(translatelanguage1.GetMsg("SaveMessage", "已成功保存在：") +filename);
                }
            }
            return true;
        }

        /// <summary>
        /// 把GRID保存到excel中去
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool SaveXls(string filename, DataGridView grid)
        {
            string data = "";
            // Stays true unless SaveAs throws; an empty grid also returns true without touching
            // any file.
            bool saved = true;
            if (grid.RowCount > 0)
            {
                //把内容先存入到文本文件中去
                using (StreamWriter wr = new StreamWriter(filename, false, System.Text.Encoding.Default))
                {
                    // Same row range and tab-separated layout as SaveText: the final grid row is
                    // not written.
                    for (int r = 0; r < grid.RowCount - 1; r++)
                    {
                        data = "";
                        for (int c = 0; c < grid.ColumnCount; c++)
                        {
                            data = data + grid.Rows[r].Cells[c].Value + "\t";
                        }
                        if (data.Length > 0)
                        {
                            data = data.Substring(0, data.Length - 1);//去掉最后一个free sign
                        }
                        wr.WriteLine(data);
                    }
                }
                //用excel打开文本文件,然后再保存就行了

                object missing = System.Reflection.Missing.Value;
                // Excel opens the tab-separated text file just written, and SaveAs then rewrites
                // it in place as a workbook.
                Microsoft.Office.Interop.Excel.Application mexcel = new Microsoft.Office.Interop.Excel.Application();
                Microsoft.Office.Interop.Excel.Workbook mBook =mexcel.Workbooks.Open(filename,
                    missing, missing,missing,missing,missing,missing,missing,missing,missing,missing,missing,
                    missing,missing,missing);
                try
                {
                    // With alerts off, saving over the file Excel just opened does not ask whether
                    // to replace it.
                    mexcel.DisplayAlerts = false;//关闭提示
                    // xlWorkbookNormal is the binary .xls workbook format; the file keeps the same
                    // name, so the text content is replaced by the workbook.
                    mBook.SaveAs(filename, Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, missing, missing, missing, missing,
                        Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, missing, missing, missing, missing, missing);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出文件时出错,文件可能正被打开！\n" + ex.Message);
                    saved = false;
                }
                // The workbook is closed and Excel quit whether or not SaveAs succeeded;
                // exceptions from Open itself are not caught here.
                mBook.Close(missing, missing, missing);
                mexcel.Quit();
            }
            return saved;
        }

        /// <summary>
        /// 当前的语言项
        /// </summary>
        public static string CurrentlyLanguage
        {
            get
            {
                // Config.ini is read again on every access, so a change written through
                // CurrentlyLanguageId shows up on the next read.
                inifiles con = new inifiles(Application.StartupPath + "\\Config.ini");
                int id = Convert.ToInt32(con.IniReadValue("default", "Languageid","0")); 
                // A Languageid that language1 does not know yields an empty path; a non-numeric
                // Languageid makes Convert.ToInt32 throw.
                LanguageItem it = language1.IndexOf(id);
                if (it == null)
                {
                    return "";
                }
                else
                {
                    // This path is the INI file TranslateLanguage opens in its constructor and in
                    // ReloadLanguageFile.
                    return it.LanguagepFile;
                }
            }
        }

        /// <summary>
        /// 当前的语言项目ID
        /// </summary>
        public static int CurrentlyLanguageId
        {
            get
            {
                inifiles con = new inifiles(Application.StartupPath + "\\Config.ini");
                // With no Languageid entry, the "0" default converts to 0.
                return Convert.ToInt32(con.IniReadValue("default", "Languageid", "0"));
            }
            set
            {
                inifiles con = new inifiles(Application.StartupPath + "\\Config.ini");
                // The value is written immediately, but a TranslateLanguage keeps its old file
                // until ReloadLanguageFile is called.
                con.IniWriteValue("default", "Languageid", value.ToString());
            }
        }
    }

    /// <summary>
    /// One unit-of-weight entry as read from the WeightEx table: number, name and description.
    /// </summary>
    public class UnitWeightItem
    {
        private string caption = "";
        private string description = "";
        private int id = 0;

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }

        }
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
    }

    /// <summary>
    /// List of weight units rebuilt from the database on each Load call.
    /// </summary>
    public class UnitWeightItems:List<UnitWeightItem>
    {
        private DbClass db1 = new DbClass();
        private void AddItems(int id, string caption, string description)
        {
            UnitWeightItem item = new UnitWeightItem();
            item.Id = id;
            item.Caption = caption;
            item.Description = description;
            this.Add(item);
        }

        public void Load()
        {
            // Load replaces the whole list, so calling it twice does not duplicate entries.
            this.Clear();
            //读取语言项的定义文件
            DataTable table = db1.ReadRowsDataTable("select * from WeightEx");
            for (int r = 0; r < table.Rows.Count; r++)
            {
                DataRow row = table.Rows[r];
                // WeightNo goes through its string form; a DBNull or non-numeric value makes
                // Convert.ToInt32 throw.
                int id = Convert.ToInt32(row["WeightNo"].ToString());
                string caption = row["WeightName"].ToString();
                string description = row["description"].ToString();
                // Rows whose WeightName is blank or whitespace are skipped.
                if (caption.Trim() != "")
                {
                    AddItems(id, caption, description);
                }
            }
        }
    }

    /// <summary>
    /// 翻译语言
    /// </summary>
    public class TranslateLanguage
    {

        /// <summary>
        /// Holds the controls and tool strip items gathered for the current Execute call; each
        /// Execute(string, …) overload clears it first.
        /// </summary>
        private List<object> lists = new List<object>();
        /// <summary>
        /// INI language file all reads and writes go to; replaced by ReloadLanguageFile.
        /// </summary>
        private inifiles inifile;
        /// <summary>
        /// Section the current Execute call works in, "name.formName"; SetText and WriteText use it
        /// for every key except ControlBar ones.
        /// </summary>
        private string sectionname = "";
        /// <summary>
        /// Hidden form used only to get a Graphics object for measuring label text in AdjustSize.
        /// </summary>
        private Form tmpform = new Form();
        /// <summary>
        /// 构造一个语言翻译器
        /// </summary>
        public TranslateLanguage()
        {
            //默认使用
            inifile = new inifiles(PublicDefine.CurrentlyLanguage);
        }

        private void AddControl(object obj)
        {
            // Matching is on the exact runtime type name, so a subclass of a listed type falls
            // through to the default branch.
            switch (obj.GetType().ToString())
            {
                case "SystemMenuItem":
                    //不处理
                    return;
                // Each top-level menu item and, through AddMenuItems, every nested menu item are
                // added; the MenuStrip itself is not.
                case "System.Windows.Forms.MenuStrip":
                    MenuStrip ms = (MenuStrip)obj;
                    for (int i = 0; i < ms.Items.Count; i++)
                    {
                        lists.Add(ms.Items[i]);
                        AddMenuItems((ToolStripMenuItem)ms.Items[i]);
                    }
                    return;
                case "System.Windows.Forms.ToolStrip":
                    ToolStrip tl = (ToolStrip)obj;
                    for (int i = 0; i < tl.Items.Count; i++)
                    {
                        // Text boxes and separators in a ToolStrip are left out, so their text is
                        // neither recorded nor replaced.
                        if (!(tl.Items[i] is ToolStripTextBox) && !(tl.Items[i] is ToolStripSeparator))
                        {
                            lists.Add(tl.Items[i]);
                        }
                    }
                    return;

                case "System.Windows.Forms.ComboBox":
                case "System.Windows.Forms.ListView":
                case "System.Windows.Forms.DataGridView":
                case "LS2.Class.gridcontrol":
                    // These controls have their items or column headers handled as a whole by
                    // SetText and WriteText, and CollectControls still visits their child
                    // controls.
                    lists.Add(obj);//表控件不会有子控件
                    return;

                default:
                    // Any other object with a public member named Text is collected, including
                    // plain containers such as panels.
                    if (obj.GetType().GetMember("Text").Length >0 )
                    {
                        lists.Add(obj);
                    }
                    break;
             }
        }

        /// <summary>
        /// Walks the dropdown tree depth-first, adding only ToolStripMenuItem entries, so
        /// separators and other item kinds are skipped at every level.
        /// </summary>
        private void AddMenuItems(ToolStripMenuItem dc)
        {
            if (dc.DropDownItems.Count > 0)
            {
                for (int i = 0; i < dc.DropDownItems.Count; i++)
                {
                    if (dc.DropDownItems[i] is ToolStripMenuItem)
                    {
                        ToolStripMenuItem t = dc.DropDownItems[i] as ToolStripMenuItem;
                        lists.Add(t);
                        AddMenuItems(t);
                    }
                }
            }
        }

        /// <summary>
        /// 调整控件大小
        /// </summary>
        /// <param name="c"></param>
        private void AdjustSize(Control c)
        {
            // Turns off AutoSize and right-aligns the label, then widens it if the text is longer
            // than the label.
            if (c is Label)
            {
                (c as Label).AutoSize = false;
                (c as Label).TextAlign = ContentAlignment.TopRight;
                SizeF size = this.tmpform.CreateGraphics().MeasureString(c.Text, c.Font);
                int edge = 1;
                Label lb = (Label)c;
                if (lb.Width < (int)size.Width)
                {
                    // Example: a label 60 wide measuring 75.4 gives t = 15, width 76 and Left
                    // moved 16 to the left, so the right edge stays at Left + 60; a label that is
                    // already wide enough is left as it is.
                    int t = Math.Abs((int)size.Width - lb.Width);
                    lb.Width = (int)size.Width+ edge;
                    lb.Left = lb.Left - t - edge;
                }
            }
        }
        /// <summary>
        /// 清除以前的
        /// </summary>
        public void Clear()
        {
            this.lists.Clear();
        }

        /// <summary>
        /// 生成控件列表
        /// </summary>
        /// <param name="c"></param>
        private void CollectControls(Control c)
        {
            // Collects the control itself before recursing into its children, so parents come
            // before their children in lists.
            this.AddControl(c);

            foreach (Control c1 in c.Controls)
            {
                this.CollectControls(c1);
            }
        }

        /// <summary>
        /// Only appends the menu's items to lists and translates nothing; a later Execute(string,
        /// …) call clears lists before using it.
        /// </summary>
        public void Execute(ContextMenuStrip c)
        {
            for (int i = 0; i < c.Items.Count; i++)
            {
                try
                {
                    this.AddControl(c.Items[i]);
                    // AddControl has already added the item, so the cast failing for a separator
                    // or other non-menu item only skips its subitems.
                    ToolStripMenuItem t = (ToolStripMenuItem)c.Items[i];
                    AddMenuItems(t);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// 开始翻译
        /// </summary>
        public void Execute(string name,string thisname, Control c)
        {
            this.lists.Clear();
            // For name "Main" and thisname "Settings" the section is "Main.Settings", and a button
            // btnOk is stored under key btnOk.Text.
            this.sectionname = name + "."+thisname;
            // Changeed is "1" once WriteText has recorded this section; until then the current
            // texts are written to the file instead of being read from it.
            string recorded = this.inifile.IniReadValue(sectionname, "Changeed", "0");
            //生成控件列表
            CollectControls(c);
            for (int i = 0; i < this.lists.Count; i++)
            {
                // The flag is read once before the loop, so the whole form is either recorded or
                // translated in one call, never a mix.
                if (recorded == "1")
                {
                    this.SetText(lists[i]);
                }
                else
                {
                    this.WriteText(lists[i]);
                }
            }
        }

        /// <summary>
        /// 开始翻译
        /// </summary>
        public void Execute(string name, Control c)
        {

            this.lists.Clear();
            // Same as the overload above, but the section is named after the control's own Name.
            this.sectionname = name + "." + c.Name.ToString();
            string recorded = this.inifile.IniReadValue(sectionname, "Changeed", "0");
            //生成控件列表
            CollectControls(c);
            for (int i = 0; i < this.lists.Count; i++)
            {
                if (recorded == "1")
                {
                    this.SetText(lists[i]);
                }
                else
                {
                    this.WriteText(lists[i]);
                }
            }
        }
        /// <summary>
        /// 重新从文件读取设置
        /// </summary>
        public void ReloadLanguageFile()
        {
            // Picks up a language changed through CurrentlyLanguageId; texts already set on open
            // forms stay until Execute runs on them again.
            this.inifile = new inifiles(PublicDefine.CurrentlyLanguage);

        }

        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetMsg(int id)
        {
            // Numbered messages live in the PublicMessage section; a missing number gives an empty
            // string.
            return inifile.IniReadValue("PublicMessage", id.ToString(), "");
        }

        /// <summary>
        /// 取得通用文本值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="desc"></param>
        /// <returns></returns>
        public string GetMsg(string value, string desc)
        {
            // desc is the text when the language file holds none for value.
            string buff = inifile.IniReadValue("PublicMessage", value, desc);
            // An entry present but empty also falls back to desc, so a blank line in the language
            // file never blanks the message.
            if (string.IsNullOrEmpty(buff))
            {
                buff = desc;
            }
            return buff;
        }
        /// <summary>
        /// msg must hold at least two elements: the key first, then the fallback text.
        /// </summary>
        public string GetMsg(string[] msg) { return GetMsg(msg[0], msg[1]); }
        /// <summary>
        /// 把文字写入到控件中去
        /// </summary>
        /// <param name="obj"></param>
        private void SetText(Object obj)
        {
            if (obj is Control)
            {
                Control control = (Control)obj;
                // Controls whose Tag is "99" keep their text and are never translated.
                if (control.Tag !=null && control.Tag.ToString() =="99")
                {
                    return;
                }
            }
            switch (obj.GetType().ToString())
            { 
                case "System.Windows.Forms.ToolStripDropDownButton":
                    ToolStripDropDownItem dropDown = (ToolStripDropDownItem)obj;
                    // The button's own text and each dropdown item's text are read from the form
                    // section, each keeping its current text when no entry exists.
                    dropDown.Text = inifile.IniReadValue(sectionname, dropDown.Name + ".Text", dropDown.Text);
                    for (int i = 0; i < dropDown.DropDownItems.Count; i++)
                    {
                        ToolStripItem t = dropDown.DropDownItems[i];
                        t.Text = inifile.IniReadValue(sectionname, t.Name + ".Text", t.Text);
                    }
                    return;

                case "System.Windows.Forms.ToolStripMenuItem":
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)obj;
                    menuItem.Text = inifile.IniReadValue(sectionname, menuItem.Name + ".Text", menuItem.Text);
                    return;

                case "System.Windows.Forms.ToolStripLabel":
                    ToolStripLabel label = (ToolStripLabel)obj;
                    // Tool strip labels use the shared ControlBar section, so the same label name
                    // gets the same text on every form.
                    label.Text = inifile.IniReadValue("ControlBar", label.Name + ".Text", label.Text);
                    return;
                
                case "System.Windows.Forms.ToolStripButton":
                    ToolStripButton button = (ToolStripButton)obj;
                    button.Text = inifile.IniReadValue(sectionname, button.Name + ".Text", button.Text);
                    return;
                case "System.Windows.Forms.ToolStripComboBox":
                    try
                    {
                        ToolStripComboBox combo = (ToolStripComboBox)obj;
                        combo.Items.Clear();
                        // The combo ends up with exactly two items from ControlBar, whatever it
                        // held before; any error is swallowed and leaves the combo as it stands at
                        // that point.
                        combo.Items.Add(inifile.IniReadValue("ControlBar", combo.Name + ".Items[0]", ""));
                        combo.Items.Add(inifile.IniReadValue("ControlBar", combo.Name + ".Items[1]", ""));
                    }
                    catch
                    {
                    }
                    return;
                
                case "System.Windows.Forms.ComboBox":
                    ComboBox cb = (ComboBox)obj;
                    // The item count is taken before clearing, and the same number of items is
                    // rebuilt from the file, with a missing entry becoming an empty item.
                    int tc = cb.Items.Count;
                    //先保存选定结果
                    cb.Items.Clear();
                    for (int i = 0; i < tc; i++)
                    {
                        cb.Items.Add(inifile.IniReadValue(sectionname, cb.Name + ".Items[" + i.ToString() + "]", ""));
                    }
                    return;

                case "System.Windows.Forms.ListView":
                    ListView lv = (ListView)obj;
                    for (int i = 0; i < lv.Columns.Count; i++)
                    {
                        // Column i reads key name.Columns[i].Text, keeping its current text when
                        // the file has none.
                        lv.Columns[i].Text = inifile.IniReadValue(sectionname, lv.Name + ".Columns[" + i.ToString() + "].Text", lv.Columns[i].Text);
                    }
                    return;

                case "LS2.Class.gridcontrol":
                case "System.Windows.Forms.DataGridView":
                    DataGridView dgv = (DataGridView)obj;
                    for (int i = 0; i < dgv.ColumnCount; i++)
                    {
                        // Headers use key name.Columns[i].HeaderText, the same keys WriteText
                        // records.
                        dgv.Columns[i].HeaderText = inifile.IniReadValue(sectionname, dgv.Name + ".Columns[" + i.ToString() + "].HeaderText", dgv.Columns[i].HeaderText);
                    }
                    return;


                    
                default:
                    try
                    {
                        // Objects that are not Controls, such as tool strip item types not listed
                        // above, make the cast throw and are left unchanged by the catch.
                        Control control = (Control)obj;
                        if (control.Name == "clearAllHotKeyToolStripMenuItem")
                        {
                            control.Text = "aa";
                        }
                
                      control.Text = inifile.IniReadValue(sectionname, control.Name + ".Text", control.Text);
                        // After the new text is set, labels are widened to fit it; other controls
                        // are not resized.
                        this.AdjustSize(control);
                    }
                    catch
                    {
                    }
                    break;
            }
            
            
        }

        /// <summary>
        /// 把当前文本写到语言文件中
        /// </summary>
        /// <param name="obj"></param>
        private void WriteText(Object obj)
        {
            // The section is marked recorded before the Tag check, so even a call for a skipped
            // control sets the flag.
            inifile.IniWriteValue(sectionname, "Changeed", "1");

            if (obj is Control)
            {
                Control control = (Control)obj;
                if (control.Tag != null && control.Tag.ToString() == "99")
                {
                    return;
                }
            }

            switch (obj.GetType().ToString())
            {
                case "System.Windows.Forms.ToolStripDropDownButton":
                    ToolStripDropDownItem dropDown = (ToolStripDropDownItem)obj;
                    inifile.IniWriteValue(sectionname, dropDown.Name + ".Text", dropDown.Text);
                    for (int i = 0; i < dropDown.DropDownItems.Count; i++)
                    {
                        ToolStripItem t = dropDown.DropDownItems[i];
                        inifile.IniWriteValue(sectionname, t.Name + ".Text", t.Text);
                    }
                    return;
                

                // Only items whose exact type is ToolStripMenuItem reach the cast; the
                // ToolStripItem name can match only that base type exactly.
                case "System.Windows.Forms.ToolStripItem":
                case "System.Windows.Forms.ToolStripMenuItem":
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)obj;
                    inifile.IniWriteValue(sectionname, menuItem.Name + ".Text", menuItem.Text);
                    return;

                case "System.Windows.Forms.ToolStripLabel":
                    ToolStripLabel label = (ToolStripLabel)obj;
                    inifile.IniWriteValue("ControlBar", label.Name + ".Text", label.Text);
                    return;

                case "System.Windows.Forms.ToolStripButton":
                    ToolStripButton button = (ToolStripButton)obj;
                    inifile.IniWriteValue(sectionname, button.Name + ".Text", button.Text);
                    return;

                case "System.Windows.Forms.ToolStripComboBox":
                    try
                    {
                        ToolStripComboBox combo = (ToolStripComboBox)obj;
                        // A combo with fewer than two items throws on the missing index; the catch
                        // keeps any value already written.
                        inifile.IniWriteValue("ControlBar", combo.Name + ".Items[0]", combo.Items[0].ToString());
                        inifile.IniWriteValue("ControlBar", combo.Name + ".Items[1]", combo.Items[1].ToString());
                    }
                    catch
                    {
                    }
                    return;

                case "System.Windows.Forms.ComboBox":
                    ComboBox cb = (ComboBox)obj;
                    int tc = cb.Items.Count;
                    for (int i = 0; i < tc; i++)
                    {
                      // Each item's ToString() is written under name.Items[i], matching the keys
                      // SetText reads back.
                      inifile.IniWriteValue(sectionname, cb.Name + ".Items[" + i.ToString() + "]",cb.Items[i].ToString());
                    }
                    return;

                case "System.Windows.Forms.ListView":
                    ListView lv = (ListView)obj;
                    for (int i = 0; i < lv.Columns.Count; i++)
                    {
                        inifile.IniWriteValue(sectionname, lv.Name + ".Columns[" + i.ToString() + "].Text", lv.Columns[i].Text);
                    }
                    return;

                case "LS2.Class.gridcontrol":
                case "System.Windows.Forms.DataGridView":
                    DataGridView dgv = (DataGridView)obj;
                    for (int i = 0; i < dgv.ColumnCount; i++)
                    {
                        inifile.IniWriteValue(sectionname, dgv.Name + ".Columns[" + i.ToString() + "].HeaderText",dgv.Columns[i].HeaderText);
                    }
                    return;


                default:
                    try
                    {
                        Control ct = (Control)obj;
                      // Controls with empty text are not recorded, so SetText later keeps whatever
                      // text they have.
                      if (ct.Text.ToString() !="")
                            inifile.IniWriteValue(sectionname, ct.Name + ".Text", ct.Text);

                    }
                    catch
                    {
                    }
                    break;
            }
        }

        public string TrMsg(string evalue,string desc)
        {
            // Language id 1 selects evalue and any other id selects desc; Config.ini is read on
            // every call.
            if (PublicDefine.CurrentlyLanguageId ==1) return evalue;
            else return desc;
        }
        public string TrMsg(string[] msg) { return TrMsg(msg[0], msg[1]); }
    }
}
