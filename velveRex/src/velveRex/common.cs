/*
 * Holds the import-format model for a WinForms data tool, plus several small helpers. A FieldItems
 * list holds one format's field mappings and settings, and FieldManager loads these from
 * ConvertDataMain and ConvertDataItem. ImportFromText reads a text, TXP/TXU or Excel source, runs
 * delete statements on the target table, and hands each line to ImportToData. ImportToData fills
 * every FieldItem's FieldValue from that line and posts one INSERT, with progress and cancel going
 * through OnPosition. BatchFieldItems turns tagged controls into field=value assignments, and
 * GridColumnManager keeps grid column lists per table name. inifiles reads and writes INI keys for
 * Languages, and PropertySorter orders property grid entries by PropertyOrderAttribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Data;

namespace velveRex
{
    namespace Class
    {
        using System;
        using System.Collections.Generic;
        using System.Text;
        using System.Windows.Forms;
        using System.Data;
        using System.Reflection;
        using System.Runtime.InteropServices;
        using System.IO;
        using System.Data.OleDb;
        using System.Globalization;
        using velveRex.Controls;
        // 字段项,原来为itemfield 相当于 convertitem
        // 或是 exchange 的一条属性记录
        public class FieldItems : List<FieldItem>
        {

            /// <summary>
            /// Target table of the import; it is concatenated directly into the delete and insert
            /// statements. With the default "PLU", ImportFromText also runs deletes on Ingredients,
            /// OtherMessage and Discounttbl before the table itself.
            /// </summary>
            string tablename = "PLU";
            /// <summary>
            /// 数据源的发源目标。
            /// convertdataitem 的 tablename
            /// </summary>
            public string TableName
            {
                get { return tablename; }
                set { tablename = value; }
            }
            /// <summary>
            /// 增加表格字段属性
            /// </summary>
            /// <param name="fieldindex">目标表中推荐的-序号</param>
            /// <param name="fieldname">目标表 __字段名</param>
            /// <param name="exteriorfieldindex">源表推荐-序号</param>
            /// <param name="exteriorfieldname">源表 一般字段名不写，在</param>
            /// <param name="expressions">所用的表达式</param>
            /// <param name="fieldvalue">表达式的值</param>
            public void AddFieldItem(int fieldindex, string fieldname, int exteriorfieldindex, string exteriorfieldname, ExpressionsOption expressions, string fieldvalue, string fieldtype)
            {
                // Items are appended, so their list order is the column order of every INSERT that
                // ImportToData builds. fieldtype is matched as text against names such as
                // "System.Int64", and exteriorfieldindex is the 1-based source column (0 for
                // none).
                FieldItem item = new FieldItem();
                item.FieldIndex = fieldindex;
                item.FieldName = fieldname;
                item.ExteriorFieldIndex = exteriorfieldindex;
                item.ExteriorFieldName = exteriorfieldname;
                item.Expressions = expressions;
                item.FieldValue = fieldvalue;
                item.FieldType = fieldtype;
                this.Add(item);
            }
            // 把定长的 TXP/TXU 记录转换为制表符分隔的数据
            private string ConvTxpStr(string valStr)
            {
                // A line that already has a tab or comma after its first character counts as
                // delimited and is returned unchanged. A separator at position 0 does not count,
                // because IndexOf must be greater than 0.
                if (valStr.IndexOf("\t") > 0)
                    return valStr;
                else if (valStr.IndexOf(",") > 0)
                    return valStr;
                else
                {
                    // TXP/TXU 文件 	

                    // 数据分开  
                    int[] widths = new int[] { 4,37,7,11,3,9,2,3,7,4,2,7,3,4,4,10,4,4 };
                    // The 18 widths add up to 125, so a fixed-width line must hold at least 125
                    // bytes. A shorter line makes the byte copy throw IndexOutOfRangeException,
                    // which ImportToData catches before returning 0.
                    string s = "";
                    int pos = 0;
                    // Widths count bytes in the system default code page, not characters, so a
                    // double-byte character uses two bytes of a field's width.
                    byte[] bytes = System.Text.Encoding.Default.GetBytes(valStr);
                    for (int i = 0; i < widths.Length; i++)
                    {
                        int len = widths[i];
                        byte[] field = new byte[len];
                        for (int j=0;j<len;j++)
                        {
                            field[j] = bytes[pos + j];
                        }
                        pos = pos + len;
                        // Each field is trimmed and followed by a tab, and the final Substring
                        // drops the last tab. ImportToData then splits on splitterchar, so the
                        // fields only come apart when that code is 9, the tab character.
                        s=s+System.Text.Encoding.Default.GetString(field).Trim()+"\t";
                    }
                    return s.Substring(0, s.Length - 1);

                }
            }
            /// <summary>
            /// 导入源数据文本  
            /// </summary>
            /// <param name="filename">字段检索的文件名</param>
            /// <param name="ext">字源数据文件类型 现在只支持txt txp txu</param>
            public void ImportFromText(string filename, DataTypeOption ext=DataTypeOption.dtoText)
            {
                // The OnPosition callback sets cancel through its ref parameter to stop the
                // import, which is then rolled back.
                bool cancel = false;
                // items.Load() runs once per import, before any line is read. ImportToData later
                // matches UNITWEIGHT values against the captions held in items.
                int i;
                bool isImportTxp = false;
                items.Load();
                // The TXP/TXU decision comes from the last three characters of the file name,
                // ignoring case, and does not depend on ext. A name shorter than three characters
                // makes Substring throw before any work is done.
                if (filename.Substring(filename.Length - 3, 3).ToUpper() == "TXP" || filename.Substring(filename.Length - 3, 3).ToUpper() == "TXU")
                {
                    // 本文件的数据转换的设置

                    isImportTxp = true;
                }
                // Only dtoText and dtoExcel have cases, so any other option value imports nothing.
                switch (ext)
                {
                    case DataTypeOption.dtoText:
                        // The file is read in the system default encoding, matching the byte
                        // widths that ConvTxpStr uses.
                        using (StreamReader st = new StreamReader(filename, System.Text.Encoding.Default))
                        {
                            int lineIndex = 0;
                            cancel = false;
                            // A line ends at CR LF, CR or LF, so no piece holds a line feed.
                            string[] lines = st.ReadToEnd().Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                            // All deletes and inserts for this file run between one
                            // BeginTransaction and the commit in the finally block.
                            db1.DataLayer1.BeginTransaction();
                            try
                            {
                                // The target table is emptied before any line is inserted, so an
                                // import replaces the table's rows instead of adding to them.
                                if (tablename == "PLU")
                                {
                                    db1.PostRows("delete from Ingredients");
                                    db1.PostRows("delete from OtherMessage");
                                    db1.PostRows("delete from Discounttbl");
                                }
                                db1.PostRows("delete from " + tablename);
                                // The first headerlines pieces are skipped. With headerlines = 1,
                                // lines[0] is never imported.
                                for (i = headerlines; i < lines.Length; i++)
                                {
                                    // The index is copied before the line is parsed so that the
                                    // catch block can report it.
                                    lineIndex = i;
                                    string str = lines[i];
                                    if (str.IndexOf('\n') > -1)
                                        str = str.Substring(str.IndexOf('\n') + 1, str.Length - 1);
                                    // Empty pieces are skipped without a progress call. A file
                                    // that ends with a line break yields one such empty piece at
                                    // the end.
                                    if (str != "")
                                    {
                                        // Progress is only reported when ImportToData returns 1. A
                                        // line that fails returns 0 and moves on silently. A line
                                        // dropped for an empty or zero LFCODE also returns 1, so
                                        // it is still reported.
                                        if (ImportToData(str, isImportTxp) == 1)
                                        {
                                            if (OnPosition != null)
                                            {
                                                // i + 1 is the 1-based line number and lines.Length
                                                // is the total, including header and empty pieces.
                                                OnPosition(i + 1, lines.Length, ref cancel);
                                                if (cancel)
                                                {
                                                    // After the rollback the loop stops, and the finally
                                                    // block below still runs.
                                                    db1.DataLayer1.RollbackTransaction();
                                                    break;
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // lineIndex holds the index of the line being processed when the
                                // exception was raised.
                                System.Windows.Forms.MessageBox.Show("[" + lineIndex.ToString() + "]" + e.Message);
                                // Any exception stops the remaining lines, since the catch is
                                // outside the loop.
                                db1.DataLayer1.RollbackTransaction();
                            }
                            finally
                            {
                                // Runs on every exit from the try block, including after the
                                // rollback in the cancel branch or in the catch block.
                                db1.DataLayer1.CommitTransaction();
                            }
                        }
                        break;
                    // Excel rows are turned into separator-joined strings and fed to the same
                    // ImportToData as text lines. headerlines is not applied here, and the row
                    // loop starts at 0.
                    case DataTypeOption.dtoExcel:
                        cancel = false;

                        db1.DataLayer1.BeginTransaction();
                        try
                        {
                            if (tablename == "PLU")
                            {
                                db1.PostRows("delete from Ingredients");
                                db1.PostRows("delete from OtherMessage");
                                db1.PostRows("delete from Discounttbl");
                            } 

                            db1.PostRows("delete from " + tablename); 
                            // The DataSet from LoadDataFromExcel holds a single table filled from
                            // the workbook's first sheet.
                            DataTable dt = LoadDataFromExcel(filename).Tables[0];
                            for (i = 0; i < dt.Rows.Count; i++)
                            {

                                string str = "";
                                for (int j = 0; j < dt.Columns.Count; j++)
                                {
                                    // Every cell, the last one included, is followed by the
                                    // separator. For example, cells "1" and "Apple" with
                                    // splitterchar 44 give "1,Apple,", which splits into "1",
                                    // "Apple" and a trailing empty piece that no index lookup
                                    // reaches.
                                    str = str + dt.Rows[i][j].ToString() + ((char)this.splitterchar).ToString();
                                }

                                string[] ss = str.Split((char)(this.splitterchar));
                                // A row is skipped when its first cell is empty.
                                if (ss[0] != "")
                                {
                                    // The return value is ignored here, so every row with a
                                    // non-empty first cell reports progress, whether or not its
                                    // insert succeeded.
                                    ImportToData(str, isImportTxp);
                                    if (OnPosition != null)
                                    {
                                        OnPosition(i + 1, dt.Rows.Count, ref cancel);
                                        if (cancel)
                                        {
                                            db1.DataLayer1.RollbackTransaction();
                                            break;
                                        }

                                    }
                                }

                            }
                        }
                        catch
                        {
                            // Exceptions on the Excel path show no message. The only visible sign
                            // is that progress stops.
                            db1.DataLayer1.RollbackTransaction();
                        }
                        finally
                        {
                            db1.DataLayer1.CommitTransaction();
                        }
                        break;
                }
            }
            // 得到导入字段的属性
            private FieldItem FindField(string name)
            {
                // Compares against the trimmed, upper-cased FieldName, so callers must pass an
                // upper-case name such as "UNITWEIGHT". The first match wins, and null means no
                // field has that name.
                for (int i = 0; i < this.Count; i++)
                {
                    FieldItem item = this[i];
                    if (item.FieldName.Trim().ToUpper() == name)
                        return item;
                }
                return null;
            }
            // 数字字段的值必须是数字（或布尔值）才可写入语句
            private static string NumericSql(string v)
            {
                // NumberStyles.Float with the invariant culture accepts a sign, a decimal point,
                // an exponent and surrounding spaces, but no group separators. So "12.50" passes
                // and "1,250" throws. "true" or "false" pass too. The trimmed text is returned
                // unchanged and becomes the literal in the SQL.
                string t = v.Trim();
                decimal d;
                bool b;
                if (decimal.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || bool.TryParse(t, out b))
                    return t;
                throw new FormatException(t);
            }
            // 按定义的数据类型类型写入数据
            private int ImportToData(string val, bool isTxp)
            {
                // Every exception in building or posting the statement, including FormatException
                // from NumericSql or ConvTxpStr's copy error, ends here and returns 0.
                try
                {
                    int i;
                    FieldItem item;
                    string fieldType;
                    string sql = "insert into " + this.tablename + " (";
                    string newVal = val;
                    if (isTxp)
                    {
                        newVal = ConvTxpStr(val);
                    }
                    string[] vals = newVal.Split((char)this.splitterchar);
                    // First pass: each FieldItem's FieldValue is prepared for this line.
                    // FieldValue lives on the shared item, so the value left by one line is the
                    // starting value for the next. Items without a source column keep the stored
                    // default from ConvertDataItem.
                    for (i = 0; i < this.Count; i++)
                    {
                        item = this[i];
                        fieldType = item.FieldType.Trim();
                        // Type names with no case here, such as System.Int32 from
                        // LoadDb(DataTable), get no default and go straight to the source-column
                        // read.
                        switch (fieldType)
                        {
                            case "System.Integer":
                            case "System.Int64":
                                if (item.FieldValue.Trim() == "")
                                    item.FieldValue = "0";
                                break;
                            case "System.String":
                                if (item.FieldValue.Trim() == "")
                                    item.FieldValue = "";
                                break;
                            case "System.Double":
                                if (item.FieldValue.Trim() == "")
                                    item.FieldValue = "0.00";
                                break;
                            // DateTime fields end with continue, so they never read a source
                            // column. The current FieldValue is parsed, or DateTime.Now is used if
                            // parsing fails, and the result is written back as four-digit year,
                            // month, day, hour and minute.
                            case "System.DateTime":
                                {
                                    DateTime dt = new DateTime();
                                    // 转化可能会出错 赋值
                                    try
                                    {
                                        dt = Convert.ToDateTime(item.FieldValue);
                                    }
                                    catch
                                    {
                                        dt = System.DateTime.Now;
                                    }
                                    item.FieldValue = String.Format("{0,4:0000}", dt.Year) + "-" + String.Format("{0,2:00}", dt.Month) + "-" + String.Format("{0,2:00}", dt.Day) + " " + String.Format("{0,2:00}", dt.Hour) + ":" + String.Format("{0,2:00}", dt.Minute);

                                }
                                continue;
                        }
                        // ExteriorFieldIndex is 1-based and 0 means "no source column". Index k
                        // reads vals[k - 1], so the last column of a line is read too.
                        if (item.ExteriorFieldIndex > 0 && item.ExteriorFieldIndex <= vals.Length)
                        {
                            // 取索引字段的值
                            string s = vals[item.ExteriorFieldIndex - 1];
                            // A non-empty source value replaces FieldValue. An empty one clears
                            // FieldValue unless it holds "0". For example, an Int64 field
                            // defaulted to "0" keeps "0" for an empty column, while a String field
                            // with a default of "N/A" becomes "".
                            if (s.Trim() != "" || item.FieldValue != "0")
                                item.FieldValue = s.Trim();
                        }
                    }
                    // The column list names every item, including those with no source column, in
                    // the same order as the value list built next.
                    for (i = 0; i < this.Count; i++)
                    {
                        sql = sql + this[i].FieldName + ",";
                    }
                    // Substring drops the trailing comma before the values part starts.
                    sql = sql.Substring(0, sql.Length - 1) + ") Values(";
                    for (i = 0; i < this.Count; i++)
                    {
                        item = this[i];
                        fieldType = item.FieldType.Trim();
                        // Second pass: String and DateTime values go through
                        // PublicDefine.QuotedStr. Every other type is written as bare numeric text
                        // after the name-specific rules below.
                        switch (fieldType)
                        {
                            case "System.String":
                            case "System.DateTime":
                                sql = sql + PublicDefine.QuotedStr(item.FieldValue) + ",";
                                break;
                            // 如果是数字类型 则直接把值写入
                            default:
                                // For TXP/TXU the price is stored in hundredths. "1250" becomes
                                // 1250/100 = 12.5 and is written with invariant formatting. A
                                // value Convert.ToDecimal cannot parse makes the whole line return
                                // 0.
                                if (item.FieldName.Trim().ToUpper() == "PRICE")
                                {
                                    // 如果是价格 - 需要除以多少？
                                    if (isTxp)
                                    {
                                        sql = sql + (Convert.ToDecimal(item.FieldValue) / 100).ToString(CultureInfo.InvariantCulture) + ",";
                                    }
                                    else
                                    {
                                        sql = sql + NumericSql(item.FieldValue) + ",";
                                    }
                                }
                                else if (item.FieldName.Trim().ToUpper() == "UNITWEIGHT")
                                {
                                    // 单位权值存储为其编号
                                    int j = 0;
                                    // The value is matched against the unit-weight captions,
                                    // ignoring case, and the first match writes that entry's Id
                                    // instead of the text. For example, "kg" against a caption
                                    // "KG" with Id 2 writes 2.
                                    for (j = 0; j < this.items.Count; j++)
                                    {
                                        if (items[j].Caption.ToUpper() == item.FieldValue.ToUpper())
                                        {

                                            sql = sql + items[j].Id.ToString() + ",";
                                            break;
                                        }
                                    }

                                    // When no caption matched, the loop ran to the end and j
                                    // equals items.Count, so the value itself must be numeric.
                                    if (!(j < items.Count))
                                    {
                                        sql = sql + NumericSql(item.FieldValue) + ",";
                                    }
                                }
                                else
                                {
                                    // Returning 1 here drops the line without posting anything.
                                    // ImportFromText treats this the same as a successful insert.
                                    if (item.FieldName.Trim().ToUpper() == "LFCODE")
                                    {
                                        // 如果没有自编码则 不入库
                                        if (item.FieldValue.Trim() == "" || item.FieldValue.Trim() == "0")
                                            return 1;
                                    }
                                    // For TXP/TXU the LABEL1 source is ignored and replaced by 1,
                                    // or by 2 when the UNITWEIGHT value is "A" or "9". Because the
                                    // first pass already filled every field, this reads the same
                                    // line's UNITWEIGHT whatever the column order.
                                    if (item.FieldName.Trim().ToUpper() == "LABEL1")
                                    {
                                        // 如果是 LABEL1 需要转化
                                        if (isTxp)
                                        {
                                            string s = "1";// 标签样式 1 - 新版 2-老版
                                            FieldItem fi = FindField("UNITWEIGHT");
                                            if (fi != null)
                                            {
                                                if (fi.FieldValue == "A" || fi.FieldValue == "9")
                                                    s = "2"; // 价格标签为 2 
                                            }

                                            sql = sql + s+ ",";

                                        }
                                        else
                                        {
                                            sql = sql + NumericSql(item.FieldValue) + ",";
                                        }
                                    }
                                    else
                                    {
                                        // An empty numeric value is written as 0. Any other value
                                        // must pass NumericSql, or the line returns 0.
                                        string s = item.FieldValue;
                                        if (s.Trim() == "")
                                            s = "0";
                                        sql = sql + NumericSql(s) + ",";
                                    }
                                }
                                break;
                        }
                    }
                    // The last comma is replaced by the closing parenthesis, giving a statement of
                    // the form "insert into T (a,b) Values(1,'x')".
                    sql = sql.Substring(0, sql.Length - 1) + ")";
                    // The return value of PostRow is passed back to the caller. ImportFromText
                    // counts only a result of 1 as an imported line.
                    return db1.PostRow(sql);


                }
                catch (Exception)
                {
                    // A result of 0 makes ImportFromText skip the progress call for this line, and
                    // nothing else records the failure.
                    return 0;
                }
            }
            // 取出整型字段索引
            public FieldItem IndexOf(int FieldIndex)
            {
                // Overloads List.IndexOf with an int. It returns the first item whose FieldIndex
                // matches, not a position, and null when nothing matches.
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].FieldIndex == FieldIndex)
                        return this[i];
                }
                return null;
            }
            // 装载EXCEL数据 并把它变化为DATASET
            private DataSet LoadDataFromExcel(string filePath)
            {
                try
                {
                    string sheetname;
                    // Excel itself is started only to learn the first sheet's name. Sheets uses a
                    // 1-based index, and the workbook is closed and Excel quit before OLE DB reads
                    // the data.
                    Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
                    if (excelApp == null)
                    {
                        return null;
                    }

                    excelApp.Visible = false;
                    Microsoft.Office.Interop.Excel.Workbook excelWB = excelApp.Workbooks.Open(filePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    sheetname = ((Microsoft.Office.Interop.Excel.Worksheet)excelWB.Sheets[1]).Name;
                    ((Microsoft.Office.Interop.Excel._Workbook)excelWB).Close(Missing.Value, Missing.Value, Missing.Value);
                    excelApp.Quit();
                    excelApp = null;
                    string strConn;
                    // .xlsx files use the ACE 12.0 provider with HDR=YES, so their first row is a
                    // header and not data. Other files use Jet 4.0 with HDR=False, so their first
                    // row is imported, and IMEX=1 reads mixed-type columns as text.
                    if (Path.GetExtension(filePath).ToUpper() == ".XLSX")
                    {
                        strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filePath + ";Extended Properties=\"Excel 12.0;HDR=YES\"";
                    }
                    else
                    {
                        strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties='Excel 8.0;HDR=False;IMEX=1'";
                    }

                    OleDbConnection conn = new OleDbConnection(strConn);
                    try
                    {
                        conn.Open();
                    }
                    catch
                    {
                        // If the first connection fails to open, the ACE 12.0 settings with
                        // HDR=YES are tried whatever the file's extension.
                        conn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filePath + ";Extended Properties=\"Excel 12.0;HDR=YES\"");
                        try
                        {
                            conn.Open();
                        }
                        catch (Exception e1)
                        {
                            MessageBox.Show(e1.Message);
                            // On failure null is returned. ImportFromText then throws when it
                            // reads Tables[0] and goes to its catch.
                            return null;
                        }
                    }
                    // "[name$]" selects the whole sheet found above. The DataSet gets a single
                    // table named after that sheet, which the caller reads as Tables[0].
                    OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM  [" + sheetname + "$]", conn);
                    DataSet ds = new DataSet();
                    da.Fill(ds, sheetname);
                    conn.Close();
                    return ds;
                }
                catch (Exception e)
                {
                    // The error message is shown and null is returned, which the caller handles as
                    // described at the inner catch.
                    MessageBox.Show("Data bind Excel fail!fail reason：" + e.Message, "Error Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }
            }
            /// <summary>
            /// 加载DB数据
            /// </summary>
            /// <param name="dt">加载的数据源</param>
            /// 把表信息写到字段项中
            public void LoadDb(DataTable dt)
            {
                // Appends one item per column without clearing first. FieldIndex is the 0-based
                // column position, with no source column, eoNull, an empty value, and a type name
                // such as "System.Int32" taken from the column's DataType.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    string fieldname = dt.Columns[i].ToString();
                    AddFieldItem(i, fieldname, 0, "", ExpressionsOption.eoNull, "", dt.Columns[i].DataType.ToString());
                }
            }
            /// <summary>
            /// 加载表定义信息
            /// </summary>
            /// <param name="id">使用数据的id</param>
            public void LoadDb(int id)
            {
                // Replaces the list with the ConvertDataItem rows whose parentid equals id.
                // ExteriorFieldName is always left empty, and a null numeric cell makes
                // Convert.ToInt32 throw on its empty text.
                this.Clear();
                DataTable dt = db1.ReadRowsDataTable("select * from ConvertDataItem where parentid = " + id.ToString());
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    AddFieldItem(Convert.ToInt32(dr["fieldindex"].ToString()), dr["fieldname"].ToString(), Convert.ToInt32(dr["exteriorfieldindex"].ToString()), "", (ExpressionsOption)Convert.ToInt32(dr["expressions"].ToString()), dr["fieldvalue"].ToString(), dr["fieldtype"].ToString());
                }
            }
            /// <summary>
            /// Display name of the format, used as the label part of FilterString.
            /// </summary>
            string caption = "";
            /// <summary>
            /// 转换类型的工程是
            /// </summary>
            public string Caption
            {
                get { return caption; }
                set { caption = value; }
            }
            /// <summary>
            /// Stored and saved with the format. The import code in this class does not read it.
            /// </summary>
            int db_type = 0;
            /// <summary>
            /// 数据库类型
            /// convertdatamain 的db_type
            /// </summary>
            public int Db_type
            {
                get { return db_type; }
                set { db_type = value; }
            }
            /// <summary>
            /// Each FieldItems has its own DbClass instance, used for the transaction, deletes and
            /// inserts of its imports.
            /// </summary>
            DbClass db1 = new DbClass();
            ExpressionsManager em1 = new ExpressionsManager();
            /// <summary>
            /// Extension without the dot. FilterString turns it into the pattern "*." plus ext.
            /// </summary>
            string ext = "";
            /// <summary>
            /// 数据类型的扩展名 txp|bin|txt
            /// </summary>
            public string Ext
            {
                get { return ext; }
                set { ext = value; }
            }
            /// <summary>
            /// Number of leading pieces skipped by the text import only. The Excel path does not
            /// use it.
            /// </summary>
            int headerlines = 0;
            /// <summary>
            /// 数据源的头行
            /// </summary>
            public int HeaderLines
            {
                get { return headerlines; }
                set { headerlines = value; }
            }
            /// <summary>
            /// Key of the format's ConvertDataMain row. LoadDb(int) uses it as the parentid of its
            /// ConvertDataItem rows.
            /// </summary>
            int id = 0;
            /// <summary>
            /// convertdatamain 的ID
            /// </summary>
            public int Id
            {
                get { return id; }
                set { id = value; }
            }
            /// <summary>
            /// Character code of the field separator, cast to char wherever lines are split, for
            /// example 9 for tab or 44 for comma. The default 0 splits on the null character.
            /// </summary>
            int splitterchar = 0;
            /// <summary>
            /// 数据的分割字符的编码
            /// convertdatamain 的 splitterchar
            /// </summary>
            public int SplitterChar
            {
                get { return splitterchar; }
                set { splitterchar = value; }
            }
            /// <summary>
            /// Only copied to and from ConvertDataMain.
            /// </summary>
            string pyfile = "";

            public string Pyfile
            {
                get { return pyfile; }
                set { pyfile = value; }
            }
            /// <summary>
            /// Unit-weight entries whose Caption and Id are used by the UNITWEIGHT rule in
            /// ImportToData. They are reloaded at the start of each ImportFromText call.
            /// </summary>
            UnitWeightItems items = new UnitWeightItems();
            /// <summary>
            /// Progress and cancel callback for ImportFromText. While it is null, no progress is
            /// reported and an import cannot be cancelled.
            /// </summary>
            public OnEventPosition OnPosition = null;
        }
        /// <summary>
        /// 字段项管理器 对应为 convertdatamain
        /// </summary>
        public class FieldManager : List<FieldItems>
        {
            /// <summary>
            /// 按 convertdatamain 的一条记录增加字段项
            /// </summary>
            /// <param name="row">convertdatamain 的记录</param>
            public void AddFieldItems(DataRow row)
            {
                // Id is assigned before LoadDb because LoadDb selects field rows by that Id.
                // TableName is not set here, so every loaded format keeps the default "PLU".
                FieldItems item = new FieldItems();
                item.Id = Convert.ToInt32(row["id"].ToString());
                item.Db_type = Convert.ToInt32(row["db_type"].ToString());
                item.SplitterChar = Convert.ToInt32(row["splitterchar"].ToString());
                item.HeaderLines = Convert.ToInt32(row["headerlines"].ToString());
                item.Caption = row["caption"].ToString();
                item.Ext = row["ext"].ToString();
                item.LoadDb(item.Id);
                item.Pyfile = row["pyfile"].ToString();
                this.Add(item);
            }
            /// <summary>
            /// 增加一个空的字段项
            /// </summary>
            /// <param name="id">convertdatamain 的ID</param>
            public FieldItems AddItems(int id)
            {
                // The new format has only its Id. Its field list is empty and all other settings
                // keep their defaults until the caller fills them.
                FieldItems item = new FieldItems();
                item.Id = id;
                this.Add(item);
                return item;
            }

            DbClass db1 = new DbClass();
            /// <summary>
            /// 保存数据
            /// </summary>
            public void Post()
            {
                try
                {
                    // Posts only the ConvertDataMain rows, between BeginTransaction and the commit
                    // in finally.
                    db1.DataLayer1.BeginTransaction();
                    // The whole table is rewritten from this list, each format with its own
                    // db_type, splitterchar and headerlines; ConvertDataItem rows are not touched.
                    db1.PostRow("delete from ConvertDataMain");
                    // Caption, ext and pyfile go through QuotedStr, while the numeric settings are
                    // formatted directly into the statement.
                    string strf = "insert into ConvertDataMain (id,caption,ext,pyfile,db_type,splitterchar,headerlines) Values({0},{1},{2},{3},{4},{5},{6})";
                    for (int i = 0; i < this.Count; i++)
                    {
                        FieldItems item = this[i];
                        string sql = string.Format(strf, item.Id, PublicDefine.QuotedStr(item.Caption), PublicDefine.QuotedStr(item.Ext), PublicDefine.QuotedStr(item.Pyfile), item.Db_type, item.SplitterChar, item.HeaderLines);
                        db1.PostRow(sql);
                    }
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message);
                    db1.DataLayer1.RollbackTransaction();
                }
                finally
                {
                    // Runs after the loop and also after the rollback in the catch block.
                    db1.DataLayer1.CommitTransaction();
                }
            }
            // 装载数据
            public void Load()
            {
                // Replaces the whole list. Each row's field items are loaded by AddFieldItems
                // through LoadDb.
                this.Clear();
                DataTable dt = db1.ReadRowsDataTable("select * from ConvertDataMain order by id");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    AddFieldItems(dr);
                }
            }
            /// <summary>
            /// 文件对话框的过滤串
            /// </summary>
            public string FilterString
            {
                get
                {
                    // Pairs caption and pattern into dialog filter syntax. For example, formats
                    // ("Text","txt") and ("TXP file","txp") give "Text|*.txt|TXP file|*.txp". With
                    // no formats, s is empty and Substring(0, -1) throws.
                    string s = "";
                    for (int i = 0; i < this.Count; i++)
                    {
                        FieldItems item = this[i];
                        s = s + item.Caption + "|*." + item.Ext + "|";
                    }
                    return s.Substring(0, s.Length - 1);
                }
            }

        }
        /// <summary>
        /// 批量修改项的属性
        /// </summary>
        public class BatchFieldItem
        {
            /// <summary>
            /// Column name put before the equals sign by SqlString.
            /// </summary>
            string field = "";
            /// <summary>
            /// 字段名
            /// </summary>
            public string Field
            {
                get { return field; }
                set { field = value; }
            }
            string value = "";
            /// <summary>
            /// 字段值
            /// </summary>
            public string Value
            {
                get { return this.value; }
                set { this.value = value; }
            }
            /// <summary>
            /// Decides whether SqlString quotes the value: bfmText quotes it, and every other model
            /// writes it bare.
            /// </summary>
            BatchFieldModel model = BatchFieldModel.bfmInt;
            /// <summary>
            /// 值的类型
            /// </summary>
            public BatchFieldModel Model
            {
                get { return model; }
                set { model = value; }
            }
            /// <summary>
            /// 对象转化为SQL语句
            /// </summary>
            public string SqlString
            {
                get 
                {
                    // For example, field "Price" with value "12" as bfmInt gives " Price=12 ".
                    // Field "Name" with value "O'Neil" as bfmText gives " Name='O''Neil' ",
                    // because single quotes are doubled.
                    string s = " {0}={1} ";
                    string v = value;
                    if (model == BatchFieldModel.bfmText)
                    {
                        s = " {0}='{1}' ";
                        if (v != null)
                            v = v.Replace("'", "''");
                    }
                    return string.Format(s,field,v);
                }
            }

        }
        public class BatchFieldItems : List<BatchFieldItem>
        {
            /// <summary>
            /// 增加语句
            /// </summary>
            /// <param name="field"></param>
            /// <param name="value"></param>
            /// <param name="model"></param>
            public void AddItems(string field, string value, BatchFieldModel model)
            {
                // Null or empty values and anything that parses as the integer -1 add no
                // assignment. An unchanged empty box or an unselected choice therefore leaves its
                // column out.
                if (string.IsNullOrEmpty(value)) return;
                int number;
                if (int.TryParse(value, out number) && number == -1) return;
                BatchFieldItem item = new BatchFieldItem();
                item.Field = field;
                item.Value = value;
                item.Model = model;
                this.Add(item);
            }
            /// <summary>
            /// 增加控件的转化
            /// </summary>
            /// <param name="obj"></param>
            private void AddControl(Control obj)
            {
                // A disabled control adds nothing, but CollectControls still visits its children
                // separately.
                if (!obj.Enabled) return;
                if (obj is zalvetroTextBox)
                {
                    zalvetroTextBox c = (zalvetroTextBox)obj;
                    BatchFieldModel m = BatchFieldModel.bfmInt;
                    // The attAsc and attText text types are quoted as text. All other text types
                    // are written as bare numbers.
                    if (c.TextType == QuanotraTextType.attAsc || c.TextType == QuanotraTextType.attText)
                        m = BatchFieldModel.bfmText;
                    AddItems(c.Tag.ToString(), c.Text, m);
                }
                if (obj is ComboBox)
                {
                    ComboBox c = (ComboBox)obj;
                    // The selected position (0-based) is stored, not the displayed text.
                    if (c.SelectedItem != null)
                        AddItems(c.Tag.ToString(), c.SelectedIndex.ToString(), BatchFieldModel.bfmInt);
                }

                if (obj is CheckBox)
                {
                    CheckBox c = (CheckBox)obj;
                    // A checkbox is stored as 1 when checked and 0 otherwise, so its column is
                    // always included while the control is enabled.
                    string val = "0";
                    if (c.Checked)
                        val = "1";
                    AddItems(c.Tag.ToString(), val, BatchFieldModel.bfmInt);

                }
            }
            /// <summary>
            /// 本函数循环添加控件标签
            /// </summary>
            /// <param name="c"></param>
            public void CollectControls(Control c)
            {
                // Depth-first walk in which the Tag text of each control is used as the column
                // name. A control is added only when its Tag is non-empty, while its children are
                // visited whatever its own Tag is.
                if (c.Tag != null)
                {
                    if (!string.IsNullOrEmpty(c.Tag.ToString()))
                        AddControl(c);
                }
                foreach (Control cl in c.Controls)
                {
                    CollectControls(cl);
                }
            }

            /// <summary>
            /// 返回SQL
            /// </summary>
            public string SqlString
            {
                get 
                {
                    // Joins the items with commas in the order they were collected. For example,
                    // two items give " Price=12 , Name='A' ". An empty list gives "".
                    string s = "";
                    for (int i = 0; i < this.Count; i++)
                    {
                        s = s + this[i].SqlString;
                        if (i < this.Count - 1) s = s + ",";
              
                    }


                    return s;
                }
            }
        }
        /// <summary>
        /// 扩展的进程
        /// </summary>
        public class ProcessExt
        {
            /// <summary>
            /// Output of the last Tran_Dist call after trimming, with square brackets removed on
            /// success.
            /// </summary>
            string value = "";
            /// <summary>
            /// 返回值
            /// </summary>
            public string Value
            {
                get { return value; }
                set { this.value = value; }
            }
            // 得到BARTender 标识
            /// <summary>
            /// 执行外部命令并取得其输出
            /// </summary>
            /// <param name="distcmdfile">执行的文件</param>
            /// <param name="par">参数</param>
            /// <returns>返回找到的BARTender 标识</returns>
            public bool Tran_Dist(string distcmdfile , string par)
            {
                // Runs the file hidden, without the shell, with standard input and output
                // redirected. It writes "&exit" to standard input, reads output until the process
                // closes it, and then waits for exit.
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = distcmdfile;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.Arguments = par;
                p.Start();
                p.StandardInput.WriteLine("&exit");
                p.StandardInput.AutoFlush = true;
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                p.Close();
                // Success needs trimmed output that is neither "FALSE" (any case) nor empty, and a
                // raw length over 3. For example, "[ABC]" plus a line break becomes "ABC" and
                // returns true, while "false" is stored as is and returns false.
                if (output.Trim().ToUpper() != "FALSE" && output.Trim() != "" && output.Length > 3)
                {
                    output = output.Replace('[',' ');
                    output = output.Replace(']', ' ');
                    value = output.Trim();
                    return true;
                }
                else
                {
                    value = output.Trim();
                    return false;
                }
            }
        }

        /// <summary>
        /// 窗体上情中 DBGRID 需要显示的列
        /// </summary>
        public class GridColumnItem
        {
            /// <summary>
            /// Column name shown in the grid.
            /// </summary>
            string fieldname = "";
            /// <summary>
            /// 要显示的列的字段名称
            /// </summary>
            public string FieldName
            {   
                get { return fieldname; }
                set { fieldname = value; }
            }
            /// <summary>
            /// Text key used by GridColumnItems.IndexOf to find a column.
            /// </summary>
            string fieldnameex = "";
            /// <summary>
            /// 字段名称对应构语言文件串  
            /// </summary>
            public string FieldNameEx
            {
                get { return fieldnameex; }
                set { fieldnameex = value; }
            }
            /// <summary>
            /// Column number. Save rewrites it as the column's list position.
            /// </summary>
            int id = 0;
            /// <summary>
            /// 列的编号
            /// </summary>
            public int Id
            {
                get { return id; }
                set { id = value; }
            }
            /// <summary>
            /// Load always passes false, and Save writes 0 for it.
            /// </summary>
            bool visible = false;
            /// <summary>
            /// 这个属性暂未使用
            /// </summary>
            public bool Visible
            {
                get { return visible; }
                set { visible = value; }
            }
            

        }
        /// <summary>
        /// 相同_窗口中可能有多个DBGRID 
        /// 但这里是一种方法。 但是DBGRID的id 是不允许重复的
        /// </summary>
        public class GridColumnItems : List<GridColumnItem>
        {
            /// <summary>
            /// 增加一个列需要说明
            /// 数据项
            /// </summary>
            /// <param name="id">主键</param>
            /// <param name="fieldname">字段名称</param>
            /// <param name="fieldnameex">语言中的定义值</param>
            /// <param name="visible">这个属性暂未使用</param>
            public void Add(int id,  string fieldname, string fieldnameex,bool visible)
            {
                // Appends in call order, which is the order Save writes the columns back.
                GridColumnItem item = new GridColumnItem();
                item.Visible = visible;
                item.Id = id;
                item.FieldName = fieldname;
                item.FieldNameEx = fieldnameex;
                this.Add(item);
            }

            /// <summary>
            /// 重载的函数
            /// </summary>
            /// <param name="fieldname"></param>
            /// <returns></returns>
            public GridColumnItem IndexOf(string fieldname)
            {
                // Matches FieldNameEx, not FieldName, ignoring case. The first match is returned,
                // or null.
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].FieldNameEx.ToUpper() == fieldname.ToUpper())
                        return this[i];
                }
                return null;
            }

            /// <summary>
            /// Key of the GridColumnItems row. Save also writes it as the pid of every column row.
            /// </summary>
            int id = 0;
            /// <summary>
            /// 数据项目的ID
            /// </summary>
            public int Id
            {
                get { return id; }
                set { id = value; }
            }
            /// <summary>
            /// Name used by GridColumnManager.IndexOf to pick this list and by Save to select its
            /// rows.
            /// </summary>
            string tablename = "";
            /// <summary>
            /// 对应窗体的ID 的名
            /// </summary>
            public string TableName
            {
                get { return tablename; }
                set { tablename = value; }
            }


        }
        // 得到Dbgrid 列的管理器
        public class GridColumnManager : List<GridColumnItems>
        {
            /// <summary>
            /// 按表名 返回列的数据
            /// </summary>
            /// <param name="tablename">表名</param>
            /// <returns></returns>
            public GridColumnItems IndexOf(string tablename)
            {
                // Matches by table name ignoring case. When nothing matches, a new empty list with
                // that TableName is returned but not added, so callers never get null, and that
                // list only reaches the database through Save.
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].TableName.ToUpper() == tablename.ToUpper())
                        return this[i];
                }
                GridColumnItems item = new GridColumnItems();
                item.TableName = tablename;
                return item;
            }

            DbClass db1 = new DbClass();
            /// <summary>
            /// 程序初始化的时候装入数据
            /// </summary>
            public void Load()
            {
                // Replaces the whole list. Each table row triggers a separate query for its
                // columns, ordered by id.
                this.Clear();
                DataTable dt = db1.ReadRowsDataTable("select * from GridColumnItems order by id");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    int id = Convert.ToInt32(dr["id"].ToString(),10);
                    string tablename = dr["tablename"].ToString();
                    DataTable dtt = db1.ReadRowsDataTable("select * from GridColumnItem where tablename = " + PublicDefine.QuotedStr(tablename) + " order by id");
                    LoadGridColumnItems(id, tablename, dtt);
                }
            }
            /// <summary>
            /// 主要一次性装载一个表的数据
            /// </summary>
            /// <param name="id"></param>
            /// <param name="tablename"></param>
            /// <param name="tb"></param>
            private void LoadGridColumnItems(int id, string tablename, DataTable tb)
            {
                // The list is added before its columns are read, and every column is created with
                // visible set to false.
                GridColumnItems item = new GridColumnItems();
                item.Id = id;
                item.TableName = tablename;
                this.Add(item);
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    DataRow dr = tb.Rows[i];
                    item.Add(Convert.ToInt32(dr["id"].ToString(), 10), dr["FieldName"].ToString(), dr["FieldNameEx"].ToString(), false);
                }
            }
            /// <summary>
            /// 储存更改的列数据
            /// </summary>
            /// <param name="e">GridColumnItems</param>
            public void Save(GridColumnItems e)
            {   
                // 编辑卡时 调用
                db1.DeleteRows("delete from GridColumnItems where tablename = " + PublicDefine.QuotedStr(e.TableName));
                // The table's header row is deleted and reinserted with e.Id. These statements run
                // one by one, with no transaction around them.
                db1.PostRow("insert into GridColumnItems (id,tablename) Values(" + e.Id.ToString() + "," + PublicDefine.QuotedStr(e.TableName) + ")");
                // All column rows for the table are replaced. Each new id is the column's position
                // j, starting at 0, so after Save and Load the Ids equal list positions.
                db1.DeleteRows("delete from GridColumnItem where tablename = " + PublicDefine.QuotedStr(e.TableName));
                for (int j = 0; j < e.Count; j++)
                {
                    GridColumnItem item = e[j];
                    db1.PostRow("insert into GridColumnItem (id,tablename,FieldName,FieldNameEx,Visible,pid) Values(" + j.ToString() + "," + PublicDefine.QuotedStr(e.TableName) + "," + PublicDefine.QuotedStr(item.FieldName) + "," + PublicDefine.QuotedStr(item.FieldNameEx) + ", 0 ," + e.Id.ToString() + ")");
                }                  
            }
        }

    /// <summary>
    /// INI 文件读写
    /// </summary>
    public class inifiles
    {
        // kernel32's profile functions in managed code: section and key names match whatever
        // their case, values are trimmed, and a missing file, section or key gives the default.
        private static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            // FindSection returns -1 for a missing section. The i++ then makes i zero, the i > 0
            // test stops the scan, and def is kept. Otherwise lines after the header are scanned
            // up to the next line starting with "[", and the first key that matches wins.
            string value = def;
            try
            {
                string[] lines = File.ReadAllLines(filePath);
                int i = FindSection(lines, section);
                for (i++; i > 0 && i < lines.Length && !lines[i].Trim().StartsWith("["); i++)
                {
                    int eq = lines[i].IndexOf('=');
                    if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        value = lines[i].Substring(eq + 1).Trim();
                        break;
                    }
                }
            }
            catch
            {
            }
            // Results are cut to size - 1 characters, so a 300-character value read with size 255
            // comes back as 254 characters. The return value is the copied length.
            retVal.Length = 0;
            retVal.Append(value.Length < size ? value : value.Substring(0, size - 1));
            return retVal.Length;
        }
        /// <summary>
        /// An absent file starts as an empty list, and an absent section is appended as a new
        /// header at the end. The file is then written back in full.
        /// </summary>
        private static long WritePrivateProfileString(string section, string key, string val, string filePath)
        {
            try
            {
                List<string> lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath)) : new List<string>();
                int at = FindSection(lines.ToArray(), section);
                if (at < 0)
                {
                    lines.Add("[" + section + "]");
                    at = lines.Count - 1;
                }
                // the key's line, or the line after the section's last entry
                int end = at + 1;
                // end only moves past non-empty lines, so a new key lands right after the
                // section's last entry. For example, with "[A]","x=1","","[B]", writing y=2 gives
                // "[A]","x=1","y=2","","[B]". An existing key is removed and the new line goes
                // into its old position.
                for (int i = at + 1; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
                {
                    int eq = lines[i].IndexOf('=');
                    if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines.RemoveAt(i);
                        end = i;
                        break;
                    }
                    if (lines[i].Trim() != "")
                    {
                        end = i + 1;
                    }
                }
                lines.Insert(end, key + "=" + val);
                File.WriteAllLines(filePath, lines);
                return 1;
            }
            catch
            {
                // Any IO failure returns 0, which IniWriteValue discards.
                return 0;
            }
        }
        /// <summary>
        /// A section header must be bracketed after trimming. The name inside the brackets is
        /// trimmed and compared ignoring case, the first match is returned, and -1 means not found.
        /// </summary>
        private static int FindSection(string[] lines, string section)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                string s = lines[i].Trim();
                if (s.StartsWith("[") && s.EndsWith("]") && string.Equals(s.Substring(1, s.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Path given to the constructor and used for every read and write.
        /// </summary>
        private string IniPath;
        public inifiles(string FileName)
        {
            IniPath = FileName;
        }
        /// <summary>
        /// The helper gets "" as its default and DefaultValue is substituted afterwards. A key that
        /// is present but empty therefore also gives DefaultValue, and values are cut to 254
        /// characters by the 255 buffer size.
        /// </summary>
        public string IniReadValue(string Section, string Key, string DefaultValue = "")
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, IniPath);
            string value = temp.ToString();
            if (value == "")
            {
                value = DefaultValue;
            }
            return value;
        }
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // The result of the write is discarded, so a failed write is silent.
            WritePrivateProfileString(Section, Key, Value, IniPath);
        }
    }

    /// <summary>
    /// 语言项
    /// </summary>
    public class LanguageItem
    {
        /// <summary>
        /// Display name read from the caption key of the language's section.
        /// </summary>
        string caption = string.Empty;
        /// <summary>
        /// 说明
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }
        int id = 0;
        /// <summary>
        /// 主键值
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Set to the path built by PublicDefine.engendertmpfile for the Language folder, not the
        /// bare file name from the INI.
        /// </summary>
        string languagepfile = string.Empty;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string LanguagepFile
        {
            get { return languagepfile; }
            set { languagepfile = value; }
        }

    }
    /// <summary>
    /// 语言类
    /// </summary>
    public class Languages : List<LanguageItem>
    {
        public Languages()
        {
            // The language list is read when the object is constructed. A missing count key gives
            // "", which Convert.ToInt32 rejects with FormatException, so construction fails.
            Load();
        }
        /// <summary>
        /// 一条增加语言信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="languagefile"></param>
        /// <param name="caption"></param>
        private void AddLanguage(int id, string languagefile,string caption)
        {
            LanguageItem item = new LanguageItem();
            item.Id = id;
            // The file name from the INI is passed with "Language" to PublicDefine.engendertmpfile
            // before it is stored.
            item.LanguagepFile = PublicDefine.engendertmpfile("Language", languagefile);
            item.Caption = caption;
            this.Add(item);

        }
        /// <summary>
        /// 按id 映象出数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public LanguageItem IndexOf(int id)
        {
            // Linear search that returns the first language with this Id, or null.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Id == id)
                    return this[i];
            }
            return null;
        }
        /// <summary>
        /// 装载数据
        /// </summary>
        public void Load()
        {
            this.Clear();
            // Reads count from [Default], then the sections Country1 to CountryN in turn. For
            // example, count=2 reads Country1 and Country2, each with its id, caption and
            // languagefile keys.
            inifiles f = new inifiles(PublicDefine.engendertmpfile("Language", "Config.ini"));
            int count = Convert.ToInt32(f.IniReadValue("Default", "count", ""));
            for (int i = 0; i < count; i++)
            {
                int n = i + 1;
                int id = Convert.ToInt32(f.IniReadValue("Country" + n.ToString(), "id", ""));
                string caption = f.IniReadValue("Country" + n.ToString(), "caption", "");
                string filename = f.IniReadValue("Country" + n.ToString(), "languagefile", "");
                AddLanguage(id, filename, caption);

            }
        }
    }



    /// <summary>
    /// 按 PropertyOrderAttribute 排序属性的转换器
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        /// <summary>
        /// 重载的函数
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes a property grid show the object as expandable and ask
            // GetProperties for its children.
            return true;
        }
        /// <summary>
        /// 重载的函数
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Properties without PropertyOrderAttribute get order 0 and so come before any
            // positive order. Ties are sorted by name. For example, A with order 2, B with no
            // attribute and C with order 1 sort as B, C, A.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            ArrayList orderedNames = new ArrayList();
            foreach (PropertyDescriptor pd in pdc)
            {
                
                Attribute attribute = pd.Attributes[typeof(PropertyOrderAttribute)];

                if (attribute != null)
                {
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;
                    orderedNames.Add(new PropertyOrderPair(pd.Name, poa.Order));
                }
                else
                {
                    orderedNames.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }
            orderedNames.Sort();
            ArrayList names = new ArrayList();
            foreach (PropertyOrderPair pop in orderedNames)
            {
                names.Add(pop.Name);
            }
            // PropertyDescriptorCollection.Sort returns the descriptors in the given name order.
            return pdc.Sort((string[])names.ToArray(typeof(string)));
        }
    }

    /// <summary>
    /// 属性排序的标识器 能放到属性前的标签
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        /// <summary>
        /// Sort key read by PropertySorter. Lower values are listed first.
        /// </summary>
        private int _order;
        //构造函数
        public PropertyOrderAttribute(int order)
        {
            _order = order;
        }
        public int Order
        {
            get
            {
                return _order;
            }
        }
    }
    /// <summary>
    /// 属性排序得到的属性值
    /// </summary>
    public class PropertyOrderPair : IComparable
    {
        /// <summary>
        /// Sort key compared first by CompareTo.
        /// </summary>
        private int _order;
        /// <summary>
        /// Property name used to break ties and returned for the sorted name list.
        /// </summary>
        private string _name;

        public string Name
        {
            get { return _name; }
        }
        //构造函数
        public PropertyOrderPair(string name, int order)
        {
            _order = order;
            _name = name;
        }

        /// <summary>
        /// Lower order sorts first, and equal orders fall back to string.Compare on the names. The
        /// cast throws for any object that is not a PropertyOrderPair.
        /// </summary>
        public int CompareTo(object obj)
        {
            int order = ((PropertyOrderPair)obj)._order;

            if (order == _order)
            {
                string name = ((PropertyOrderPair)obj)._name;
                return string.Compare(_name, name);
            }
            else if (order > _order)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// 单品属性
    /// </summary>
    public class PLU
    {
        /// <summary>
        /// 品名称 - 10 语言对应
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 部门码
        /// </summary>
        public int FatherID { get; set; }
        /// <summary>
        /// 自编码
        /// </summary>
        public string LfCode { get; set; }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string PY { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// 保鲜天数
        /// </summary>
        public int KeepDays { get; set; }
    }
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// User code stored with the user's name and password text.
        /// </summary>
        int id = 0;
        /// <summary>
        /// 用户编码
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        string username = "";
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return username; }
            set { username = value; }
        }
        string password = "";
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return password; }
            set { password = value; }
        }
    }
    }
}
