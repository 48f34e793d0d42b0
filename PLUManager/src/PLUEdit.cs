/*
 * Lets the user keep the PLU table of item records, keyed by lfcode, in step with GridView1 and
 * with a set of edit controls that show one item with its ingredient lines, extra text lines and
 * bargain price. Add clears the controls through New, Edit loads the current row through Edit, and
 * Save writes the controls back through Append or UpDate and then PostMessage, all inside a
 * transaction on db1. Pasting tab-separated text switches the form into grid mode, where Save
 * writes every grid row through GridsEdit instead. The flags isAppend and isGridEdit and the row
 * m_row choose which path Save takes; RefreshButton_Click reloads the table and clears both flags.
 * The send button packs the grid table and the related tables into a write task for the devices
 * picked by the user.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.IO;
using velveRex.Class;
using PLUManager.FormBase;

namespace PLUManager
{
    /// <summary>
    /// PluManage
    /// </summary>
    public partial class PLUEdit : basegform
    {
        #region 代码自动生成
        /// <summary>
        /// Resets every edit control to the values a new item starts from; called by Add, and by
        /// Edit before it overwrites the fields with a row's values, so nothing of the item shown
        /// before stays behind.
        /// </summary>
        private void New()
        {
            this.plunumtext1.Text = "";
            this.codetext1.Text = "";
            this.depttext1.Text = "1";
            this.name1text.Text = "";
            this.name2text.Text = "";
            this.pricetext1.Text = "0.00";
            this.packagetypetext.SelectedIndex = 0;
            // With both barcode radio pairs cleared below, Getbarcode falls back to these texts,
            // so a new item is saved with 32 and 0 unless a barcode entry is picked.
            this.barcode1text.Text = "32";
            this.barcode2text.Text = "0";
            //包装天数，保质天数，上架日期，      
            this.packagedatetextval.Text = "0";
            this.vaildatetext.Text = "0";
            this.saledatetextVal.Text = "0";
            // Both pickers start at the current time; PickerText formats them with each picker's
            // CustomFormat when the item is saved.
            this.packagetimetext.Value = DateTime.Now;
            this.saletimetext.Value = DateTime.Now;
            this.label1text.Text = "1";
            this.label2text.Text = "0";
            this.unitwd1.SelectedIndex = 0;
            this.overdiscount1.Checked = false;
            this.fixWeightedt.Text = "0";
            this.tareidxtext1.Text = "0";

            // Clearing the selection and disabling the combos leaves no barcode entry chosen;
            // radioBtn_CheckedChange enables a combo again only when its radio button becomes
            // checked, so unchecking the buttons here does not turn them back on.
            this.combarcode1.SelectedItem = null;
            this.combarcode2.SelectedItem = null;

            this.comdefbarcode1.SelectedItem = null;
            this.comdefbarcode2.SelectedItem = null;

            this.comdefbarcode2.Enabled = false;
            this.comdefbarcode1.Enabled = false;

            this.combarcode2.Enabled = false;
            this.combarcode1.Enabled = false;

            this.barcode1.Checked = false;
            this.barcode2.Checked = false;

            this.defbarcode1.Checked = false;
            this.defbarcode2.Checked = false;

            this.overprice1.Checked = false;

            this.printvaildate.Checked = false;
            this.printpackagedate.Checked = false;
            this.printpackagetime.Checked = false;
            this.printsaledate.Checked = false;
            this.printsaletime.Checked = false;

            // The first tare type is the default. The call below applies its read-only state without
            // moving focus.
            this.tarechk1.Checked = true;
            this.tarechk2.Checked = false;
            this.taretext.Text = "0.000";
            this.tareidxtext1.Text = "0";
            this.taretext.Text = "0.000";
            this.icetext.Text = "0";
            this.lmpricetext.Text = "0";
            this.txtfixprice.Text = "0";
            tarechk1_CheckedChanged(null, null);
            // Lines and bargain price of the item shown before are not carried over.
            this.IngredientsGridView1.Rows.Clear();
            this.OtherGridView1.Rows.Clear();
            this.tjPrice1.Text = "";
            this.txtName.Text = "";
            // Clears the bargain checkbox, so GetTypeFlag returns 0 until the user checks it.
            SetTypeFlag(0);
        }

        /// <summary>
        /// Pastes clipboard text as a block into GridView1, starting at the selected cell, by
        /// rebuilding the grid as unbound columns, writing the text cell by cell, copying the block
        /// into a DataTable and binding that table again.
        /// </summary>
        private void PasetToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Setting the flag first puts the form in grid mode even when nothing is pasted; Save
            // then writes every grid row through GridsEdit and Delete removes rows from the grid
            // only, until RefreshButton_Click clears the flag.
            isGridEdit = true;
            try
            {
                // The rows are copied out before the columns are dropped below; GetDgvToTable
                // keeps only rows with an lfcode and types each column by its ValueType.
                DataTable dt = GetDgvToTable(GridView1);
                // Without a current cell or with blank clipboard text nothing is pasted and the
                // grid stays bound as it was.
                if (GridView1.CurrentCell != null && !string.IsNullOrEmpty(Clipboard.GetText().Trim()))
                {
                    // Splitting on both characters with empty entries removed turns each "\r\n"
                    // into one break and drops blank lines: "1\tA\r\n2\tB\r\n" gives two rows.
                    char[] rowSplitter = new[] { '\r', '\n' };
                    char[] columnSplitter = { '\t' };
                    //从剪切板读取数据保存为IDataObject对象 
                    var iData = Clipboard.GetDataObject();
                    var result = (string)iData.GetData(DataFormats.Text);
                    //将已经复制得数据进行一行一行的拆分保存
                    string[] tempRows = result.Split(rowSplitter, StringSplitOptions.RemoveEmptyEntries);
                    result = result.Replace("?", "");
                    // The first selected cell becomes the top-left corner of the pasted block.
                    int rowsIndex = GridView1.SelectedCells[0].RowIndex;
                    int columnIndex = GridView1.SelectedCells[0].ColumnIndex;

                    // The bound columns are dropped and rebuilt unbound, so the pasted text can be
                    // written cell by cell without type checks from the data source. The column
                    // names must match the column names of dt, because they are used as keys when
                    // rows are copied back. A click on the new row adds rows to the bound table (dt
                    // skips the empty ones) and a right click begins a cell edit: both are cancelled
                    // and the grid is unbound with its current cell on the new row, so it ends that
                    // add; left running, every later binding would take its last row for the new row.
                    GridView1.CancelEdit();
                    GridView1.BindingContext[GridView1.DataSource].CancelCurrentEdit();
                    GridView1.DataSource = null;
                    GridView1.Columns.Clear();
                    // Without the placeholder row, Rows.Count counts only the rows created for the
                    // paste, which the size computed below relies on.
                    GridView1.AllowUserToAddRows = false;
                    // The column order decides where the fields of a pasted line land: field j
                    // goes to column columnIndex + j, so a line pasted with lfcode selected fills
                    // lfcode, code, barcode, dept and onward in this order.
                    GridView1.Columns.Add("lfcode", "单品编码");
                    GridView1.Columns["lfcode"].ValueType = typeof(int);
                    GridView1.Columns.Add("code", "货号");
                    GridView1.Columns["code"].ValueType = typeof(string);
                    GridView1.Columns.Add("barcode", "条码");
                    GridView1.Columns["barcode"].ValueType = typeof(string);
                    GridView1.Columns.Add("dept", "部门");
                    GridView1.Columns["dept"].ValueType = typeof(int);
                    GridView1.Columns.Add("groupid", "组");
                    GridView1.Columns["groupid"].ValueType = typeof(int);
                    GridView1.Columns.Add("name1", "名称1");
                    GridView1.Columns["name1"].ValueType = typeof(string);
                    GridView1.Columns.Add("name2", "名称2");
                    GridView1.Columns["name2"].ValueType = typeof(string);
                    GridView1.Columns.Add("price", "单价");
                    GridView1.Columns["price"].ValueType = typeof(double);
                    GridView1.Columns.Add("orgprice", "原价");
                    GridView1.Columns["orgprice"].ValueType = typeof(double);
                    GridView1.Columns.Add("packagetype", "包装类型");
                    GridView1.Columns["packagetype"].ValueType = typeof(int);
                    GridView1.Columns.Add("barcode1", "条码1");
                    GridView1.Columns["barcode1"].ValueType = typeof(int);
                    GridView1.Columns.Add("barcode2", "条码2");
                    GridView1.Columns["barcode2"].ValueType = typeof(int);
                    GridView1.Columns.Add("packagedate", "包装天数");
                    GridView1.Columns["packagedate"].ValueType = typeof(int);
                    GridView1.Columns.Add("vailddate", "保质天数");
                    GridView1.Columns["vailddate"].ValueType = typeof(int);
                    GridView1.Columns.Add("SaleDate", "出售日期");
                    GridView1.Columns["SaleDate"].ValueType = typeof(int);
                    GridView1.Columns.Add("packagetime", "推荐天数");
                    GridView1.Columns["packagetime"].ValueType = typeof(DateTime);
                    GridView1.Columns.Add("SaleTime", "出售时间");
                    GridView1.Columns["SaleTime"].ValueType = typeof(DateTime);
                    GridView1.Columns.Add("label1", "标签1");
                    GridView1.Columns["label1"].ValueType = typeof(int);
                    GridView1.Columns.Add("label2", "标签2");
                    GridView1.Columns["label2"].ValueType = typeof(int);
                    GridView1.Columns.Add("unitweight", "重量单位");
                    GridView1.Columns["unitweight"].ValueType = typeof(int);
                    GridView1.Columns.Add("Overprice", "改价");
                    GridView1.Columns["Overprice"].ValueType = typeof(int);
                    GridView1.Columns.Add("Ingredients", "成份信息");
                    GridView1.Columns["Ingredients"].ValueType = typeof(int);
                    GridView1.Columns.Add("OtherMsg", "特殊信息");
                    GridView1.Columns["OtherMsg"].ValueType = typeof(int);
                    GridView1.Columns.Add("Tracemsg", "追溯信息");
                    GridView1.Columns["Tracemsg"].ValueType = typeof(int);
                    GridView1.Columns.Add("Discount", "折扣");
                    GridView1.Columns["Discount"].ValueType = typeof(int);
                    GridView1.Columns.Add("tareweight", "皮重");
                    GridView1.Columns["tareweight"].ValueType = typeof(double);
                    GridView1.Columns.Add("icetbl", "含冰量");
                    GridView1.Columns["icetbl"].ValueType = typeof(double);
                    GridView1.Columns.Add("tax1", "税1");
                    GridView1.Columns["tax1"].ValueType = typeof(int);
                    GridView1.Columns.Add("tax2", "税2");
                    GridView1.Columns["tax2"].ValueType = typeof(int);
                    GridView1.Columns.Add("tax3", "税3");
                    GridView1.Columns["tax3"].ValueType = typeof(int);
                    GridView1.Columns.Add("tax4", "税4");
                    GridView1.Columns["tax4"].ValueType = typeof(int);
                    GridView1.Columns.Add("limtMaxPrice", "限价");
                    GridView1.Columns["limtMaxPrice"].ValueType = typeof(double);
                    GridView1.Columns.Add("PrintVaildDate", "打印有效期");
                    GridView1.Columns["PrintVaildDate"].ValueType = typeof(int);
                    GridView1.Columns.Add("PrintPackageDate", "打印包装日期");
                    GridView1.Columns["PrintPackageDate"].ValueType = typeof(int);
                    GridView1.Columns.Add("PrintPackageTime", "打印包装时间");
                    GridView1.Columns["PrintPackageTime"].ValueType = typeof(int);
                    GridView1.Columns.Add("PrintSaleDate", "打印销售日期");
                    GridView1.Columns["PrintSaleDate"].ValueType = typeof(int);
                    GridView1.Columns.Add("PrintSaleTime", "打印销售时间");
                    GridView1.Columns["PrintSaleTime"].ValueType = typeof(int);

                    GridView1.Columns.Add("overdiscount", "是否允许打折");
                    GridView1.Columns["overdiscount"].ValueType = typeof(int);

                    GridView1.Columns.Add("fixWeight", "固定重量");
                    GridView1.Columns["fixWeight"].ValueType = typeof(double);
                    GridView1.Columns.Add("tareidx", "皮重号");
                    GridView1.Columns["tareidx"].ValueType = typeof(int);
                    GridView1.Columns.Add("tarechk", "皮重校验");
                    GridView1.Columns["tarechk"].ValueType = typeof(int);
                    GridView1.Columns.Add("fixprice", "固定价格");
                    GridView1.Columns["fixprice"].ValueType = typeof(double);

                    // The columns were cleared, so the grid has no rows here and this adds
                    // rowsIndex + tempRows.Length empty rows: anchor row 5 with 3 pasted lines
                    // gives 8 rows, rows 0 to 4 left empty and rows 5 to 7 taking the lines.
                    GridView1.Rows.Add(rowsIndex + tempRows.Length - GridView1.Rows.Count);
                    for (var i = 0; i < tempRows.Length; i++)
                    {
                        //按列拆分 
                        string[] tempChar = tempRows[i].TrimStart().Split(columnSplitter);
                        for (var j = 0; j < tempChar.Length; j++)
                        {
                            if (rowsIndex + i > GridView1.Rows.Count - 1)
                            {
                                break;
                            }
                            else
                            {
                                // Fields past the last column are dropped: with the 42 columns
                                // above, an anchor in column 40 and 4 fields, only the first 2 are
                                // written.
                                if (GridView1.ColumnCount - 1 >= columnIndex + j)
                                {
                                    // The cell takes the pasted text as a string; conversion to
                                    // the column's type happens when it is copied into dt below.
                                    GridView1.Rows[rowsIndex + i].Cells[columnIndex + j].Value = tempChar[j];
                                }
                            }
                        }
                    }
                    // Pasted lines are copied back into dt: onto its rows where they exist (only the
                    // pasted cells), as new rows past its end. The other rows come back from dt
                    // when it is rebound.
                    if (dt.Columns.Count > 0)
                    {
                        // Only rows from the anchor down are copied; the empty rows above it were
                        // created only to place the block.
                        for (int i = rowsIndex; i < GridView1.Rows.Count; i++)
                        {
                            // dt skipped rows without an lfcode, so a dt index equals its grid
                            // index only while no earlier grid row was skipped.
                            bool isNew = i >= dt.Rows.Count;
                            DataRow dr = isNew ? dt.NewRow() : dt.Rows[i];
                            for (int j = 0; j < GridView1.Columns.Count; j++)
                            {
                                // On an existing row an empty cell keeps dt's value, so only the
                                // pasted cells change it; a new row gets every column assigned.
                                if (!isNew && GridView1.Rows[i].Cells[j].Value == null) continue;
                                // Assigning the text converts it to the dt column's type; text
                                // that does not convert, such as "abc" in price, lands in the
                                // catch and is stored as 0.
                                try { dr[GridView1.Columns[j].Name] = GridView1.Rows[i].Cells[j].Value; }
                                catch { dr[GridView1.Columns[j].Name] = 0; }
                            }
                            if (isNew) dt.Rows.Add(dr);
                        }

                        GridView1.Columns.Clear();
                        GridView1.AllowUserToAddRows = true;
                        // Rebinding regenerates the columns from dt; ConfectGridColumns is not run
                        // here, so columns it hides show again until the next refresh.
                        GridView1.DataSource = dt;
                        // Headers are set only when the language id is 0.
                        if (PublicDefine.CurrentlyLanguageId == 0)
                        {
                            GridView1.Columns["lfcode"].HeaderText = "单品编码";
                            GridView1.Columns["code"].HeaderText = "货号";
                            GridView1.Columns["barcode"].HeaderText = "条码";
                            GridView1.Columns["dept"].HeaderText = "部门";
                            GridView1.Columns["groupid"].HeaderText = "组";
                            GridView1.Columns["name1"].HeaderText = "名称1";
                            GridView1.Columns["name2"].HeaderText = "名称2";
                            GridView1.Columns["price"].HeaderText = "单价";
                            GridView1.Columns["orgprice"].HeaderText = "原价";
                            GridView1.Columns["packagetype"].HeaderText = "包装类型";
                            GridView1.Columns["barcode1"].HeaderText = "条码1";
                            GridView1.Columns["barcode2"].HeaderText = "条码2";
                            GridView1.Columns["packagedate"].HeaderText = "包装天数";
                            GridView1.Columns["vailddate"].HeaderText = "保质天数";
                            GridView1.Columns["SaleDate"].HeaderText = "出售日期";
                            GridView1.Columns["packagetime"].HeaderText = "推荐天数";
                            GridView1.Columns["SaleTime"].HeaderText = "出售时间";
                            GridView1.Columns["label1"].HeaderText = "标签1";
                            GridView1.Columns["label2"].HeaderText = "标签2";
                            GridView1.Columns["unitweight"].HeaderText = "重量单位";
                            GridView1.Columns["Overprice"].HeaderText = "改价";
                            GridView1.Columns["Ingredients"].HeaderText = "成份信息";
                            GridView1.Columns["OtherMsg"].HeaderText = "特殊信息";
                            GridView1.Columns["Tracemsg"].HeaderText = "追溯信息";
                            GridView1.Columns["Discount"].HeaderText = "折扣";
                            GridView1.Columns["tareweight"].HeaderText = "皮重";
                            GridView1.Columns["icetbl"].HeaderText = "含冰量";
                            GridView1.Columns["tax1"].HeaderText = "税1";
                            GridView1.Columns["tax2"].HeaderText = "税2";
                            GridView1.Columns["tax3"].HeaderText = "税3";
                            GridView1.Columns["tax4"].HeaderText = "税4";
                            GridView1.Columns["limtMaxPrice"].HeaderText = "限价";
                            GridView1.Columns["PrintVaildDate"].HeaderText = "打印有效期";
                            GridView1.Columns["PrintPackageDate"].HeaderText = "打印包装日期";
                            GridView1.Columns["PrintPackageTime"].HeaderText = "打印包装时间";
                            GridView1.Columns["PrintSaleDate"].HeaderText = "打印销售日期";
                            GridView1.Columns["PrintSaleTime"].HeaderText = "打印销售时间";
                            GridView1.Columns["overdiscount"].HeaderText = "是否允许打折";
                            GridView1.Columns["fixWeight"].HeaderText = "固定重量";
                            GridView1.Columns["tareidx"].HeaderText = "皮重号";
                            GridView1.Columns["tarechk"].HeaderText = "皮重校验";
                            GridView1.Columns["fixprice"].HeaderText = "固定价格";
                        }
                    }
                    // Leaves delete enabled and disables add, edit, send and batch, which
                    // RefreshButton_Click enables again.
                    ControlButtons(ButtonOption.boEdit);

                }
            }
            catch
            {
                // Any exception thrown above ends here with one message; isGridEdit stays true.
                MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("CopyMessage", "复制粘贴操作错误"));
            }
        }
        #endregion

        #region 代码自动生成

        private void PLUEdit_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        /// <summary>
        /// RefreshButton_Click binds the grid before the column manager loads its settings, so
        /// ConfectGridColumns runs a second time once they are in; RefreshCom fills the barcode
        /// combos Edit later selects from.
        /// </summary>
        private void PLUEdit_Load(object sender, System.EventArgs e)
        {
            RefreshButton_Click(this.sendbutton, e);
            gridcolumnmanager1.Load();
            ConfectGridColumns();
            PublicDefine.translatelanguage1.Execute("MANAGER", this);
            PublicDefine.LoadGridConfig(GridView1, "PLUGrid.txt");
            PublicDefine.LoadGridConfig(dataGridView1, "PLUGrid.txt");
            RefreshCom();
        }

        /// <summary>
        /// Parses the text as a long and prints it back, so " 012 " becomes "12"; text that is not
        /// a whole number throws FormatException and one outside the long range throws
        /// OverflowException, so only a plain number goes into the SQL strings built from the
        /// result.
        /// </summary>
        private static string NumericCode(string text)
        {
            return long.Parse(text.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Replaces the item's bargain row: the old one is always deleted and a new one is inserted
        /// only when tjPrice1 has text, so clearing that box removes the bargain on save.
        /// </summary>
        private void PostDiscount(string lfcode)
        {
            string sSQL = "";
            string code = NumericCode(lfcode);
            db1.DeleteRows("delete from Discounttbl where lfcode = " + code);
            if (!string.IsNullOrEmpty(tjPrice1.Text))
            {
                sSQL = "insert into Discounttbl (lfCode, typeflag, bargainprice, bargainstartdate, bargainstarttime, bargainenddate, bargainendtime, Name) Values(";
                // The bargain price goes through ToSqlNumber, so it is written with a dot as
                // decimal separator whatever the system culture; the picker values are quoted as
                // text in each picker's own format.
                sSQL = sSQL + code + "," + GetTypeFlag().ToString() + "," +
                   ToSqlNumber(tjPrice1.Text) + "," + PublicDefine.QuotedStr(PickerText(tjBdate)) + "," + PublicDefine.QuotedStr(PickerText(tjBtime)) + "," + PublicDefine.QuotedStr(PickerText(tjEdate)) + "," + PublicDefine.QuotedStr(PickerText(tjEtime)) + "," + PublicDefine.QuotedStr(txtName.Text) + ")";
                db1.PostRow(sSQL);
            }
        }

        /// <summary>
        /// 更新或插入配料，其它信息，打折
        /// </summary>
        /// <param name="lfcode"></param>
        private void PostMessage(string lfcode)
        {
            // Writes each line of the two text grids as a row keyed by lfcode and the line's
            // index, updating the row when one with that id exists and inserting it otherwise,
            // then replaces the bargain through PostDiscount.
            string code = NumericCode(lfcode);
            // EndEdit commits a cell still being typed, so its text is in Value when the lines are
            // read.
            IngredientsGridView1.EndEdit();
            for (int i = 0; i < IngredientsGridView1.Rows.Count; i++)
            {
                DataGridViewRow dr = IngredientsGridView1.Rows[i];
                // The row for typing a new line is not a line.
                if (dr.IsNewRow) continue;
                string val = string.Empty;
                // A line left empty is stored as an empty text.
                if (dr.Cells[0].Value == null)
                {
                    val = "";
                }
                else
                {
                    val = dr.Cells[0].Value.ToString();
                }
                // The id is the line's grid index, which matches the id order Edit reads the lines
                // back in.
                if (db1.ReadRowsCount("select id from Ingredients where lfcode = " + PublicDefine.QuotedStr(lfcode) + "  and id = " + i.ToString()) > 0)
                {
                    string sSQL = "update Ingredients set text = " + PublicDefine.QuotedStr(val) + " where lfcode = " + code + "  and id = " + i.ToString();
                    db1.PostRow(sSQL);
                }
                else
                {
                    string sSQL = "insert into Ingredients (id,lfcode,text) Values(";
                    sSQL = sSQL + i.ToString() + "," + code + "," + PublicDefine.QuotedStr(val) + ")";
                    db1.PostRow(sSQL);
                }
            }

            // Same steps as for the ingredient lines, for the second text grid and the
            // OtherMessage table.
            OtherGridView1.EndEdit();
            for (int i = 0; i < OtherGridView1.Rows.Count; i++)
            {
                DataGridViewRow dr = OtherGridView1.Rows[i];
                // The row for typing a new line is not a line.
                if (dr.IsNewRow) continue;
                string val = string.Empty;
                if (dr.Cells[0].Value == null)
                {
                    val = "";
                }
                else
                {
                    val = dr.Cells[0].Value.ToString();
                }
                if (db1.ReadRowsCount("select id from OtherMessage where lfcode = " + PublicDefine.QuotedStr(lfcode) + "  and id = " + i.ToString()) > 0)
                {
                    string sSQL = "update OtherMessage set text = " + PublicDefine.QuotedStr(val) + " where lfcode = " + code + "  and id = " + i.ToString();
                    db1.PostRow(sSQL);
                }
                else
                {
                    string sSQL = "insert into OtherMessage (id,lfcode,text) Values(";
                    sSQL = sSQL + i.ToString() + "," + code + "," + PublicDefine.QuotedStr(val) + ")";
                    db1.PostRow(sSQL);
                }
            }
            PostDiscount(lfcode);
        }
        /// <summary>
        /// Shared handler for the four barcode radio buttons, told apart by Name; it acts only for
        /// the button that becomes checked and ignores the one being unchecked.
        /// </summary>
        public void radioBtn_CheckedChange(Object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked == true)
            {
                switch (((RadioButton)sender).Name)
                {
                    case "barcode1":
                        // Picking the standard entry enables its combo and disables and clears the
                        // custom combo of the same pair, so only one combo of a pair ever holds a
                        // selection.
                        this.combarcode1.BackColor = System.Drawing.Color.White;
                        this.comdefbarcode1.BackColor = Color.FromName("Control");
                        this.comdefbarcode1.Enabled = false;
                        this.combarcode1.Enabled = true;
                        this.comdefbarcode1.SelectedItem = null;
                        break;
                    case "defbarcode1":
                        this.combarcode1.BackColor = Color.FromName("Control");
                        this.comdefbarcode1.BackColor = System.Drawing.Color.White;
                        this.comdefbarcode1.Enabled = true;
                        this.combarcode1.Enabled = false;
                        this.combarcode1.SelectedItem = null;
                        break;
                    case "barcode2":
                        this.combarcode2.BackColor = System.Drawing.Color.White;
                        this.comdefbarcode2.BackColor = Color.FromName("Control");
                        this.comdefbarcode2.Enabled = false;
                        this.combarcode2.Enabled = true;
                        this.comdefbarcode2.SelectedItem = null;
                        break;
                    case "defbarcode2":
                        this.combarcode2.BackColor = Color.FromName("Control");
                        this.comdefbarcode2.BackColor = System.Drawing.Color.White;
                        this.comdefbarcode2.Enabled = true;
                        this.combarcode2.Enabled = false;
                        this.combarcode2.SelectedItem = null;
                        break;
                }
            }
        }
        /// <summary>
        /// Fills both standard combos from cuscode and both custom combos from DefBarCodeItems,
        /// each item holding the row's Name as text and its id as value; clearing first drops any
        /// selection.
        /// </summary>
        public void RefreshCom()
        {
            comdefbarcode1.Items.Clear();
            comdefbarcode2.Items.Clear();
            combarcode1.Items.Clear();
            combarcode2.Items.Clear();
            int i;
            DataTable dt = db1.ReadRowsDataTable("select * from cuscode");
            if (dt.Rows.Count > 0)
            {
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    combarcode1.Items.Add(new ComboBoxItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["id"]));
                    combarcode2.Items.Add(new ComboBoxItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["id"]));
                }
            }
            dt = db1.ReadRowsDataTable("select * from DefBarCodeItems");
            if (dt.Rows.Count > 0)
            {
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    comdefbarcode1.Items.Add(new ComboBoxItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["id"]));
                    comdefbarcode2.Items.Add(new ComboBoxItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["id"]));
                }
            }
        }
        /// <summary>
        /// Exports the grid as shown, as text for the first filter and as xls for the second.
        /// </summary>
        private void saveasbutton_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog hSFDlg = new SaveFileDialog();
            hSFDlg.Filter = "PLU File(*.txt)|*.txt|PLU File(*.xls)|*.xls";
            if (hSFDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                switch (hSFDlg.FilterIndex)
                {
                    case 1:
                        FileInfo fiPath = new FileInfo(hSFDlg.FileName);
                        string strPath = fiPath.FullName;
                        // An extension is added only when the name has none: "plu" becomes
                        // "plu.txt", while "plu.dat" is kept as it is.
                        if (fiPath.Extension == "")
                            strPath = fiPath.FullName + ".txt";
                        PublicDefine.SaveText(strPath, GridView1);
                        break;
                    case 2:
                        FileInfo fiPath1 = new FileInfo(hSFDlg.FileName);
                        string strPath1 = fiPath1.FullName;
                        if (fiPath1.Extension == "")
                            strPath1 = fiPath1.FullName + ".xls";
                        PublicDefine.SaveXls(strPath1, GridView1);
                        break;

                }
            }
        }

        /// <summary>
        /// Selects the entry matching a stored barcode value for the first barcode: the standard
        /// combo when cuscode has that id, otherwise the custom combo when DefBarCodeItems has a
        /// row whose name is that number, the form in which Getbarcode stores a custom choice.
        /// </summary>
        private void SelectCom(int barcodeId)
        {
            ComboBoxItem match;  //这个就是当前要设置为选定的
            if (db1.ReadRowsCount("select * from cuscode  where id =" + '\'' + barcodeId.ToString() + '\'') > 0)
            {
                match = null;
                foreach (ComboBoxItem c in combarcode1.Items)
                {
                    // Standard items are matched by their id value, custom items below by their
                    // text.
                    if (c.Value.ToString() == barcodeId.ToString())
                    {
                        match = c;
                        break;
                    }
                }
                if (match != null)
                {
                    combarcode1.SelectedItem = match;
                    // Checking the radio button runs radioBtn_CheckedChange, which enables this
                    // combo and clears the other one of the pair.
                    barcode1.Checked = true;
                }
                // The search stops at the first table that knows the value, even when no combo
                // item matches; when neither does, both radio buttons stay cleared and Getbarcode
                // keeps the number from barcode1text.
                return;
            }
            if (db1.ReadRowsCount("select * from DefBarCodeItems where name = " + '\'' + barcodeId.ToString() + '\'') > 0)
            {
                match = null;
                foreach (ComboBoxItem c in comdefbarcode1.Items)
                {
                    if (c.Text == barcodeId.ToString())
                    {
                        match = c;
                        break;
                    }
                }
                if (match != null)
                {
                    comdefbarcode1.SelectedItem = match;
                    defbarcode1.Checked = true;
                }
                return;
            }
        }
        /// <summary>
        /// Same steps as SelectCom, for the second barcode's radio buttons and combos.
        /// </summary>
        private void SelectCom2(int barcodeId)
        {
            ComboBoxItem match;  //这个就是当前要设置为选定的
            if (db1.ReadRowsCount("select * from cuscode  where id =" + '\'' + barcodeId.ToString() + '\'') > 0)
            {
                match = null;
                foreach (ComboBoxItem c in combarcode2.Items)
                {
                    if (c.Value.ToString() == barcodeId.ToString())
                    {
                        match = c;
                        break;
                    }
                }
                if (match != null)
                {
                    combarcode2.SelectedItem = match;
                    barcode2.Checked = true;
                }
                return;
            }
            if (db1.ReadRowsCount("select * from DefBarCodeItems where name = " + '\'' + barcodeId.ToString() + '\'') > 0)
            {
                match = null;
                foreach (ComboBoxItem c in comdefbarcode2.Items)
                {
                    if (c.Text == barcodeId.ToString())
                    {
                        match = c;
                        break;
                    }
                }
                if (match != null)
                {
                    comdefbarcode2.SelectedItem = match;
                    defbarcode2.Checked = true;
                }
                return;
            }
        }
        #endregion
        /// <summary>
        /// Lets the user pick devices, then queues a write of the grid's items with their extra
        /// text, ingredient and bargain rows, or a clear of the devices' items when the grid is
        /// empty.
        /// </summary>
        private void sendbutton_Click(object sender, System.EventArgs e)
        {
            velveRex.Controls.CommunicateWindow CmmWin = new velveRex.Controls.CommunicateWindow(true);
            if (CmmWin.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The cast holds while the grid is bound to a DataTable, as after a refresh or a
                // paste.
                DataTable dt = (DataTable)GridView1.DataSource;
                if (dt.Rows.Count > 0)
                {
                    devices device = PublicDefine.TaskManager1.AddTask(CmmWin.Items, TaskOption.toWrite, DeviceInterfaceOption.diOTPLU, DeviceInterfaceOption.diOTOtherMsg, DeviceInterfaceOption.diOTIngredient, DeviceInterfaceOption.diOTDiscount);
                    pwd = new PackageWd();
                    pwd.execute();
                    // Progress of the packing calls below is reported through
                    // DataPackageClass_OnProgress, which reopens the progress window when needed.
                    DataPackageClass.OnProgress += new DataPackageOnProgress(DataPackageClass_OnProgress);
                    if (DataPackageClass.PLUPackage(device, dt, db1))
                    {

                        // The related tables are read whole, not filtered to the items in dt, and
                        // are packed only when the item packing succeeds.
                        DataTable dtM = db1.ReadRowsDataTable("select * from OtherMessage order by lfcode");
                        DataPackageClass.OtherMessagePackage(device, dtM);
                        dtM = db1.ReadRowsDataTable("select * from Ingredients order by lfcode");
                        DataPackageClass.IngredientsPackage(device, dtM);
                        dtM = db1.ReadRowsDataTable("select * from Discounttbl order by lfcode");
                        DataPackageClass.DiscountPackage(device, dtM);
                    }
                }
                else
                {
                    //删除
                    PublicDefine.TaskManager1.AddTask(CmmWin.Items, TaskOption.toClearData,
                                                                      DeviceInterfaceOption.dioPLUClear);
                }
                RaiseCommunicateView();
            }
        }
        /// <summary>
        /// 按位还原对应的方式
        /// </summary>
        /// <param name="val"></param>
        private void SetTypeFlag(int val)
        {
            // Bit 0 alone sets the checkbox, so 3
            // checks it and 2 leaves it cleared.
            tjCheckBox.Checked = ((val & 1) == 1);
        }
        //tarechk1_CheckedChanged皮重类型1改变事件
        private void tarechk1_CheckedChanged(object sender, EventArgs e)
        {
            // Tare type 1: the tare weight is typed in taretext and the tare index box is
            // read-only. FieldParams stores tarechk as 0 while tarechk1 is checked.
            this.tareidxtext1.ReadOnly = true;
            this.tareidxtext1.BackColor = Color.FromName("Control");

            this.taretext.ReadOnly = false;
            this.taretext.BackColor = Color.White;
            // New calls this with a null sender, so resetting the form does not move focus.
            if (sender != null)
                this.taretext.Focus();
        }
        //tarechk2_CheckedChanged皮重类型2改变事件
        private void tarechk2_CheckedChanged(object sender, EventArgs e)
        {
            // Tare type 2: the tare index is typed and the tare weight box is read-only; stored as
            // tarechk 1.
            this.tareidxtext1.ReadOnly = false;
            this.tareidxtext1.BackColor = Color.White;
            if (sender != null)
                this.tareidxtext1.Focus();

            this.taretext.ReadOnly = true;
            this.taretext.BackColor = Color.FromName("Control");
        }
        #region 代码自动生成
        //新增
        private void toolStripButton1_Click(object sender, System.EventArgs e)
        {
            // New resets the controls; the call after it has a sender, so focus passes through
            // taretext before landing on the code box.
            New();
            tarechk1_CheckedChanged(sender, e);
            // isAppend makes Save take the Append path and check the new code for duplicates.
            this.isAppend = true;
            this.plunumtext1.Focus();
            ControlButtons(ButtonOption.boAppend);

        }
        // 修改
        private void toolStripButton2_Click(object sender, System.EventArgs e)
        {
            // m_row keeps the row being edited; Save reads its lfcode as the old code that UpDate
            // looks for, so the code box can change the item's code.
            this.isAppend = false;
            m_row = GridView1.CurrentRow;
            if (m_row != null) Edit(m_row);
            ControlButtons(ButtonOption.boEdit);
            this.plunumtext1.Focus();
        }
        //修改GridView事件
        private void GridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        //删除
        private void toolStripButton3_Click(object sender, System.EventArgs e)
        {
            #region
            // In grid mode rows are removed from the grid only; the database is untouched until a
            // Save or a refresh.
            if (this.isGridEdit)
            {
                this.isAppend = false;
                int rowscount = GridView1.SelectedRows.Count;
                if (rowscount > 0)
                    for (var i = 0; i < rowscount; i++)
                    {
                        // Each removal shrinks SelectedRows, so the first entry is taken each
                        // time, once per row counted at the start.
                        m_row = GridView1.SelectedRows[0];
                        if (m_row != null)
                        {
                            GridView1.Rows.Remove(m_row);
                            m_row.Dispose();
                        }
                    }
            }
            else
            {
                // Outside grid mode the user confirms, then every selected item is removed from
                // the four tables inside one transaction.
                if (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("DelAsAsk", "Delete?"), PublicDefine.translatelanguage1.GetMsg("MessageBoxTitle", "Delete"), MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                db1.DataLayer1.BeginTransaction();
                try
                {
                    this.isAppend = false;
                    ArrayList list = new ArrayList();
                    for (int i = 0; i < GridView1.SelectedRows.Count; i++)
                    {
                        m_row = GridView1.SelectedRows[i];
                        // The placeholder row has no lfcode value and is not collected.
                        if (m_row.Cells["lfcode"].Value != null)
                        {
                            list.Add(m_row.Cells["lfcode"].Value);
                            m_row.Dispose();
                        }
                    }
                    Delete(list);
                }
                catch (Exception)
                {
                    db1.DataLayer1.RollbackTransaction();
                }
                finally
                {
                    db1.DataLayer1.CommitTransaction();
                }
                // Reloading drops the deleted rows from the grid and resets the form's mode.
                RefreshButton_Click(this.sendbutton, e);
            }
            #endregion
        }
        //post事件
        private void toolStripButton5_Click(object sender, System.EventArgs e)
        {
            bool isPost = false;
            db1.DataLayer1.BeginTransaction();
            try
            {
                var selectedCode = "";
                DataGridViewRow dr = GridView1.CurrentRow;
                // selectedCode holds the code of the selected row (empty on the new-row placeholder).
                // When adding it is blanked, so a new code is always checked for duplicates.
                if (dr != null) selectedCode = Convert.ToString(dr.Cells["lfcode"].Value);
                if (this.isAppend) selectedCode = "";

                if (this.plunumtext1.Text.Trim() == "0") //不允许增加0的单品编码!
                {
                    MessageBox.Show("(" + plunumtext1.Text + ")" + PublicDefine.translatelanguage1.GetMsg("plucodenotzero", "单品编码不允许为0"));
                    // Returning here still runs the finally block, which ends the transaction.
                    return;
                }
                // The duplicate check is skipped when editing keeps the same code, and in grid
                // mode, where the rows carry their own codes. A code equal to the selected one in
                // text but not in form, such as "012", is still checked.
                if (!isGridEdit && selectedCode != plunumtext1.Text)
                {
                    // NumericCode makes " 15" and "15" look up the same code; a code that is not a
                    // number throws here and the catch below rolls back and shows the message.
                    if (db1.ReadRowsCount("select lfcode from PLU where lfcode = " + NumericCode(plunumtext1.Text)) > 0)
                    {
                        MessageBox.Show("(" + plunumtext1.Text + ")" + PublicDefine.translatelanguage1.GetMsg("plucodeisexits", "单品编码已存在"));
                        return;
                    }
                }

                if (isAppend)
                {
                    // Append returns whether the insert wrote a row, which decides the reload
                    // below.
                    isPost = Append();
                }
                else if (isGridEdit)
                {
                    // Every row of the grid is written, so all pasted rows are kept.
                    foreach (DataGridViewRow row in GridView1.Rows)
                        if (!row.IsNewRow) GridsEdit(row);
                    isPost = true;
                }
                else
                {
                    // The old code comes from m_row, the row loaded by the edit button.
                    UpDate(m_row.Cells["lfcode"].Value.ToString());
                    isPost = true;
                }

                // Ingredients, extra text and discounts are posted after an add or edit from the
                // form, not in grid mode.
                if (isPost && !isGridEdit)
                {
                    // The lines are posted under the code from the box, where UpDate has already
                    // moved the item and its child rows.
                    PostMessage(plunumtext1.Text);
                }

            }
            catch (Exception ex)
            {
                isPost = false;
                db1.DataLayer1.RollbackTransaction();
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The transaction always ends here (after a rollback the commit does nothing); the
                // grid is reloaded after a save.
                db1.DataLayer1.CommitTransaction();
                if (isPost)
                {
                    this.isAppend = false;
                    RefreshButton_Click(this.sendbutton, e);
                }
            }

        }
        #endregion

        #region 窗体成员
        /// <summary>
        /// 工具栏按钮状态
        /// </summary>
        private enum ButtonOption
        {
            /// <summary>
            /// While adding: only add stays enabled among the buttons ControlButtons sets.
            /// </summary>
            boAppend,
            /// <summary>
            /// While editing an item or in grid mode: only delete stays enabled among them.
            /// </summary>
            boEdit,
            /// <summary>
            /// Idle: add, edit, delete, send and batch all enabled.
            /// </summary>
            boNull
        }

        /// <summary>
        /// 编辑控件对应的单品字段，顺序与 FieldParams 的值一致
        /// </summary>
        private static readonly string[] PLUFields = { "lfcode", "code", "dept", "groupid", "name1", "name2", "price", "packagetype", "barcode1", "barcode2", "packagedate", "vailddate", "SaleDate", "packagetime", "SaleTime", "label1", "label2", "unitweight", "Overprice", "tareweight", "icetbl", "limtMaxPrice", "PrintVaildDate", "PrintPackageDate", "PrintPackageTime", "PrintSaleDate", "PrintSaleTime", "overdiscount", "fixWeight", "tareidx", "tarechk", "fixprice" };

        /// <summary>
        /// 批量修改的查找文本，空时不按它过滤
        /// </summary>
        public static string SearchText = "";
        /// <summary>
        /// 批量修改限定的单品编码列表（逗号分隔），空时不限定
        /// </summary>
        public static string LfCodeList = "";

        /// <summary>
        /// Every read and write of the form goes through this object; Save and Delete begin and end
        /// transactions on its DataLayer1.
        /// </summary>
        private DbClass db1 = new DbClass();
        private GridColumnManager gridcolumnmanager1 = new GridColumnManager();
        /// <summary>
        /// True from Add until a save succeeds or the grid is refreshed.
        /// </summary>
        private bool isAppend = false;
        /// <summary>
        /// Set by a paste and cleared by RefreshButton_Click.
        /// </summary>
        private bool isGridEdit = false;
        /// <summary>
        /// The row the edit button loaded; the delete handler also uses it while walking the
        /// selected rows.
        /// </summary>
        private DataGridViewRow m_row = null;
        /// <summary>
        /// Progress window shared by sendbutton_Click and DataPackageClass_OnProgress.
        /// </summary>
        private PackageWd pwd = null;

        public PLUEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the enabled state of the add, edit, delete, send and batch buttons for one mode;
        /// the save button is not touched here.
        /// </summary>
        private void ControlButtons(ButtonOption mode)
        {
            switch (mode)
            {
                case ButtonOption.boAppend:
                    toolStripButton2.Enabled = false;
                    toolStripButton3.Enabled = false;
                    sendbutton.Enabled = false;
                    batchbutton.Enabled = false;
                    toolStripButton1.Enabled = true;
                    break;
                case ButtonOption.boEdit:
                    toolStripButton1.Enabled = false;
                    toolStripButton2.Enabled = false;
                    sendbutton.Enabled = false;
                    batchbutton.Enabled = false;
                    toolStripButton3.Enabled = true;
                    break;
                case ButtonOption.boNull:
                    toolStripButton1.Enabled = true;
                    toolStripButton2.Enabled = true;
                    toolStripButton3.Enabled = true;
                    sendbutton.Enabled = true;
                    batchbutton.Enabled = true;
                    break;
            }
        }

        //刷新
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            // Clearing the columns first lets the binding build them from the new table; this also
            // ends grid mode without saving pasted rows.
            GridView1.Columns.Clear();
            GridView1.DataSource = db1.ReadRowsDataTable("select * from PLU order by lfcode");
            ConfectGridColumns();
            this.isAppend = false;
            this.isGridEdit = false;
            ControlButtons(ButtonOption.boNull);
        }

        /// <summary>
        /// 按列管理器中 PLU 表的设置显示列和列标题；没有设置时全部显示
        /// </summary>
        private void ConfectGridColumns()
        {
            // With settings naming only LFCODE and NAME1, only the lfcode and name1 columns stay
            // visible, since names are compared case-blind.
            GridColumnItems items = gridcolumnmanager1.IndexOf("PLU");
            if (items.Count == 0) return;
            foreach (DataGridViewColumn c in GridView1.Columns)
            {
                GridColumnItem item = items.Find(i => i.FieldName.ToUpper() == c.Name.ToUpper());
                c.Visible = item != null;
                if (item != null)
                    c.HeaderText = PublicDefine.translatelanguage1.GetMsg(item.FieldNameEx, c.HeaderText);
            }
        }

        /// <summary>
        /// 把表格的列和有单品编码的行复制到新的 DataTable
        /// </summary>
        private DataTable GetDgvToTable(DataGridView dgv)
        {
            // Each column keeps the grid column's ValueType, or string when it has none.
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn c in dgv.Columns)
                dt.Columns.Add(c.Name, c.ValueType ?? typeof(string));
            foreach (DataGridViewRow r in dgv.Rows)
            {
                // The placeholder row and rows without an lfcode are left out.
                if (r.IsNewRow || Convert.ToString(r.Cells["lfcode"].Value) == "") continue;
                DataRow dr = dt.NewRow();
                foreach (DataGridViewColumn c in dgv.Columns)
                    dr[c.Name] = r.Cells[c.Index].Value ?? DBNull.Value;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 表格行读入编辑控件，连同配料、特殊信息和特价
        /// </summary>
        private void Edit(DataGridViewRow row)
        {
            // The new-row placeholder holds no item.
            if (row.IsNewRow) return;
            New();
            plunumtext1.Text = Cell(row, "lfcode");
            codetext1.Text = Cell(row, "code");
            depttext1.Text = Cell(row, "dept");
            blcgroup.Text = Cell(row, "groupid");
            name1text.Text = Cell(row, "name1");
            name2text.Text = Cell(row, "name2");
            pricetext1.Text = Cell(row, "price");
            SetIndex(packagetypetext, Cell(row, "packagetype"));
            barcode1text.Text = Cell(row, "barcode1");
            barcode2text.Text = Cell(row, "barcode2");
            // An empty barcode cell reads as 0; a value such as "32" looks up entry 32 in
            // SelectCom.
            SelectCom((int)N(barcode1text.Text));
            SelectCom2((int)N(barcode2text.Text));
            packagedatetextval.Text = Cell(row, "packagedate");
            vaildatetext.Text = Cell(row, "vailddate");
            saledatetextVal.Text = Cell(row, "SaleDate");
            SetTime(packagetimetext, Cell(row, "packagetime"));
            SetTime(saletimetext, Cell(row, "SaleTime"));
            label1text.Text = Cell(row, "label1");
            label2text.Text = Cell(row, "label2");
            SetIndex(unitwd1, Cell(row, "unitweight"));
            overprice1.Checked = Cell(row, "Overprice") == "1";
            taretext.Text = Cell(row, "tareweight");
            icetext.Text = Cell(row, "icetbl");
            lmpricetext.Text = Cell(row, "limtMaxPrice");
            printvaildate.Checked = Cell(row, "PrintVaildDate") == "1";
            printpackagedate.Checked = Cell(row, "PrintPackageDate") == "1";
            printpackagetime.Checked = Cell(row, "PrintPackageTime") == "1";
            printsaledate.Checked = Cell(row, "PrintSaleDate") == "1";
            printsaletime.Checked = Cell(row, "PrintSaleTime") == "1";
            overdiscount1.Checked = Cell(row, "overdiscount") == "1";
            fixWeightedt.Text = Cell(row, "fixWeight");
            tareidxtext1.Text = Cell(row, "tareidx");
            // tarechk 1 selects tare type 2 and any other value selects type 1, so one of the two
            // is always checked.
            tarechk2.Checked = Cell(row, "tarechk") == "1";
            tarechk1.Checked = !tarechk2.Checked;
            txtfixprice.Text = Cell(row, "fixprice");

            // The child rows are read by the numeric code as a parameter; a code cell that is not
            // a number throws here.
            SQLiteParameter code = P("@lfcode", long.Parse(NumericCode(plunumtext1.Text)));
            // Lines are added in id order, so a line's grid index is the id PostMessage writes it
            // back under.
            foreach (DataRow dr in db1.ReadRowsDataTable("select text from Ingredients where lfcode = @lfcode order by id", code).Rows)
                IngredientsGridView1.Rows.Add(dr["text"]);
            foreach (DataRow dr in db1.ReadRowsDataTable("select text from OtherMessage where lfcode = @lfcode order by id", code).Rows)
                OtherGridView1.Rows.Add(dr["text"]);
            DataTable dt = db1.ReadRowsDataTable("select * from Discounttbl where lfcode = @lfcode", code);
            // Only the first bargain row is shown; with none, the bargain controls keep the empty
            // values New set.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // A null typeflag reads as "" and N turns it into 0, which clears the checkbox.
                SetTypeFlag((int)N(Convert.ToString(dr["typeflag"], System.Globalization.CultureInfo.InvariantCulture)));
                tjPrice1.Text = Convert.ToString(dr["bargainprice"], System.Globalization.CultureInfo.InvariantCulture);
                SetTime(tjBdate, dr["bargainstartdate"].ToString());
                SetTime(tjBtime, dr["bargainstarttime"].ToString());
                SetTime(tjEdate, dr["bargainenddate"].ToString());
                SetTime(tjEtime, dr["bargainendtime"].ToString());
                txtName.Text = dr["Name"].ToString();
            }
        }

        /// <summary>
        /// 用编辑控件的值新增单品
        /// </summary>
        private bool Append()
        {
            // The column list and the parameter names come from the same PLUFields array, giving
            // "insert into PLU (lfcode,code,...) values (@lfcode,@code,...)", and FieldParams
            // supplies one parameter per name in that order. True when PostRow reports a count
            // above 0.
            return db1.PostRow("insert into PLU (" + string.Join(",", PLUFields) + ") values (@" + string.Join(",@", PLUFields) + ")", FieldParams()) > 0;
        }

        /// <summary>
        /// 用编辑控件的值修改单品 lfcode；编码改变时配料、特殊信息和特价跟着改
        /// </summary>
        private void UpDate(string lfcode)
        {
            // Every PLU field is set, lfcode included, so changing the code moves the record:
            // editing item 12 to 15 turns PLU row 12 into 15, and the loop below relinks the
            // Ingredients, OtherMessage and Discounttbl rows from 12 to 15.
            SQLiteParameter old = P("@oldcode", long.Parse(NumericCode(lfcode)));
            List<SQLiteParameter> ps = new List<SQLiteParameter>(FieldParams());
            ps.Add(old);
            db1.PostRow("update PLU set " + string.Join(",", Array.ConvertAll(PLUFields, f => f + " = @" + f)) + " where lfcode = @oldcode", ps.ToArray());
            foreach (string table in new string[] { "Ingredients", "OtherMessage", "Discounttbl" })
                db1.PostRow("update " + table + " set lfcode = @lfcode where lfcode = @oldcode", ps[0], old);
        }

        /// <summary>
        /// 表格模式：按表格行的单品编码修改或新增该行
        /// </summary>
        private void GridsEdit(DataGridViewRow row)
        {
            // Field and parameter names are the grid's column names in grid order, so every grid
            // column must be a PLU column, as it is when bound from the PLU table or rebuilt by a
            // paste.
            string[] fields = new string[GridView1.Columns.Count];
            SQLiteParameter[] ps = new SQLiteParameter[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i] = GridView1.Columns[i].Name;
                ps[i] = P("@" + fields[i], row.Cells[i].Value ?? DBNull.Value);
            }
            // The whole parameter array is passed; the lookup uses only @lfcode, which decides
            // between update and insert.
            if (db1.ReadRowsDataTable("select lfcode from PLU where lfcode = @lfcode", ps).Rows.Count > 0)
                db1.PostRow("update PLU set " + string.Join(",", Array.ConvertAll(fields, f => f + " = @" + f)) + " where lfcode = @lfcode", ps);
            else
                db1.PostRow("insert into PLU (" + string.Join(",", fields) + ") values (@" + string.Join(",@", fields) + ")", ps);
        }

        /// <summary>
        /// 删除单品及其配料、特殊信息和特价
        /// </summary>
        private void Delete(ArrayList lfcodes)
        {
            // Each item is removed from the PLU table and its three child tables by the lfcode
            // value as read from the grid cell.
            foreach (object lfcode in lfcodes)
                foreach (string table in new string[] { "PLU", "Ingredients", "OtherMessage", "Discounttbl" })
                    db1.PostRow("delete from " + table + " where lfcode = @lfcode", P("@lfcode", lfcode));
        }

        /// <summary>
        /// 特价方式按位组合，与 SetTypeFlag 相反
        /// </summary>
        private int GetTypeFlag()
        {
            // Only bit 0 is kept: a stored 3 is shown checked by SetTypeFlag and saved back as 1.
            return tjCheckBox.Checked ? 1 : 0;
        }

        /// <summary>
        /// 数字文本转为 SQL 中的数字，空为 0
        /// </summary>
        private string ToSqlNumber(string value)
        {
            // "" gives "0" and "12.50" gives "12.5"; text that is not a number throws from N.
            return N(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Terminal is passed back by reference, so the progress window's Position result decides
        /// whether packing stops.
        /// </summary>
        private void DataPackageClass_OnProgress(int Max1, int Value1, int Max2, int Value2, ref bool Terminal)
        {
            // Each package of one send reports its own progress; the window closes when a
            // package is done and opens again for the next.
            if (pwd == null || pwd.IsDisposed)
            {
                pwd = new PackageWd();
                pwd.execute();
            }
            Terminal = pwd.Position(Max1, Value1, Max2, Value2);
            // The window closes when stopped or when both counters reach their maximum: Max1 10,
            // Value1 10, Max2 3, Value2 3 closes it.
            if (Terminal || (Value1 >= Max1 && Value2 >= Max2))
                pwd.Close();
        }

        //批量修改
        private void batchbutton_Click(object sender, EventArgs e)
        {
            // The batch form writes its own changes through PostData; the grid is reloaded only
            // when it returns OK.
            Batchmodificationform f = new Batchmodificationform();
            if (f.ShowDialog() == DialogResult.OK)
            {
                f.PostData();
                RefreshButton_Click(sender, e);
            }
        }

        /// <summary>
        /// 编辑控件的值，顺序同 PLUFields
        /// </summary>
        private SQLiteParameter[] FieldParams()
        {
            // One value per PLUFields entry, 32 in all, at the same index: inserting a value
            // without its field shifts every later parameter onto the wrong column. Numbers go
            // through N and I, so a malformed number throws and Save rolls back; check boxes
            // become 1 or 0, tarechk is inverted, and packagetype and unitweight store the combo
            // index.
            object[] values = { long.Parse(NumericCode(plunumtext1.Text)), codetext1.Text, I(depttext1.Text), I(blcgroup.Text),
                name1text.Text, name2text.Text, N(pricetext1.Text), packagetypetext.SelectedIndex,
                Getbarcode(barcode1, combarcode1, defbarcode1, comdefbarcode1, barcode1text), Getbarcode(barcode2, combarcode2, defbarcode2, comdefbarcode2, barcode2text),
                I(packagedatetextval.Text), I(vaildatetext.Text), I(saledatetextVal.Text), PickerText(packagetimetext), PickerText(saletimetext),
                I(label1text.Text), I(label2text.Text), unitwd1.SelectedIndex, overprice1.Checked ? 1 : 0,
                N(taretext.Text), N(icetext.Text), N(lmpricetext.Text),
                printvaildate.Checked ? 1 : 0, printpackagedate.Checked ? 1 : 0, printpackagetime.Checked ? 1 : 0, printsaledate.Checked ? 1 : 0, printsaletime.Checked ? 1 : 0,
                overdiscount1.Checked ? 1 : 0, N(fixWeightedt.Text), I(tareidxtext1.Text), tarechk1.Checked ? 0 : 1, N(txtfixprice.Text) };
            // Parameter i is named after PLUFields[i] and holds values[i].
            SQLiteParameter[] ps = new SQLiteParameter[PLUFields.Length];
            for (int i = 0; i < ps.Length; i++)
                ps[i] = P("@" + PLUFields[i], values[i]);
            return ps;
        }

        /// <summary>
        /// 条码方式：标准条码取 cuscode 的 id，自定义条码取下拉框的文本（不是数字时为 0），
        /// 都未选时保留 value 中的原值
        /// </summary>
        private static long Getbarcode(RadioButton std, ComboBox stdcom, RadioButton def, ComboBox defcom, TextBox value)
        {
            // A standard choice stores the cuscode id held by the item; a custom choice stores the
            // combo text as a number, so an item named "18" gives 18 and one named "abc" gives 0;
            // with neither, the text box value is kept, so "32" stays 32.
            int barcode = 0;
            if (std.Checked && stdcom.SelectedItem != null)
                return Convert.ToInt32(((ComboBoxItem)stdcom.SelectedItem).Value);
            if (def.Checked && defcom.SelectedItem != null)
            {
                int.TryParse(defcom.Text, out barcode);
                return barcode;
            }
            return I(value.Text);
        }

        private static SQLiteParameter P(string name, object value)
        {
            return new SQLiteParameter(name, value);
        }

        private static string Cell(DataGridViewRow row, string name)
        {
            // Null and DBNull give "", and invariant culture writes 12.5 with a dot, the form N
            // parses back.
            return Convert.ToString(row.Cells[name].Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Trims the text; empty gives 0, anything else is parsed with invariant culture and throws
        /// FormatException when it is not a number.
        /// </summary>
        private static double N(string value)
        {
            value = value.Trim();
            return value == "" ? 0 : double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static long I(string value)
        {
            // Truncates toward zero: "7.9" gives 7 and "-7.9" gives -7.
            return (long)N(value);
        }

        private static void SetIndex(ComboBox c, string value)
        {
            int i;
            // Falls back to the first item when the text is not an index of the list: "2" with
            // five items selects 2, while "9" or "" selects 0.
            c.SelectedIndex = int.TryParse(value, out i) && i >= 0 && i < c.Items.Count ? i : 0;
        }

        /// <summary>
        /// The picker's value in its own format. Its Text can't be used: under Mono a picker on a
        /// tab page not yet shown has no text.
        /// </summary>
        private static string PickerText(DateTimePicker p)
        {
            // With CustomFormat "HH:mm" a picker holding 09:05 gives "09:05".
            return p.Value.ToString(p.CustomFormat, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void SetTime(DateTimePicker p, string value)
        {
            DateTime d;
            // Text that does not parse in the current culture leaves the picker unchanged, which
            // after New is the current time.
            if (DateTime.TryParse(value, out d)) p.Value = d;
        }
        #endregion

    }
}
