/*
 * Builds the catalogue of label elements as a list of groups, each group holding numbered elements
 * with a caption, sample text and a property table. The constructor creates the groups in a fixed
 * order and fills them from a PropertyPeriodBars instance. The second image element takes its text
 * from the EqMessage database table. The lookup methods walk this list to find an element or its
 * group by numeric id, or a group by the name of its type. LoadLanguage either replaces captions
 * with text from the current language INI file, or writes the default captions into that file on
 * first use.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using velveRex.Class;
using System.Data;
using System.Drawing;

namespace Class
{
    /// <summary>
    /// 标签元素
    /// </summary>
    public class Element : List<ElementItems>
    {
        //创建新组
        ElementItems Add(ElementLabelType mode, string cap, int row, int idx, LabelVersion lversion = LabelVersion.lvV1000)
        {
            // Groups are appended in call order, so the constructor's sequence of calls decides
            // each group's position in the list. The new group is returned so the caller can keep
            // adding elements to it.
            ElementItems group = new ElementItems(mode, cap, row, idx);
            group.LVersion = lversion;
            base.Add(group);
            return group;
        }
        //返回元素
        public ElementItem IndexOf(int id)
        {
            // Scans groups in list order, then elements within each group, and returns the first
            // element whose Id matches. If two elements share an id, the one in the earlier group
            // wins. Returns null when nothing matches.
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < this[i].Count; j++)
                {
                    if (this[i][j].Id == id)
                    {
                        return this[i][j];
                    }
                }
            }
            return null;
        }
        //返回元素组
        public ElementItems IndexOfItems(int id)
        {
            // Uses the same scan as IndexOf but returns the group that holds the match. For
            // example, id 90002 yields the group created with caption "Other text". Returns null
            // when no element has that id.
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < this[i].Count; j++)
                {
                    if (this[i][j].Id == id)
                    {
                        return this[i];
                    }
                }
            }
            return null;
        }
        //返回元素组名
        public ElementItems IndexOfName(string id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // Compares against the enum member name of the group's Type, such as "eltBarcode",
                // not against its caption. The comparison is case-sensitive and the first matching
                // group is returned.
                if (this[i].Type.ToString()==id)
                {
                    return this[i];
                }
            }
            return null;
        }

        public void LoadLanguage()
        {
            inifiles inif = new inifiles(PublicDefine.CurrentlyLanguage);
            // Each of the two sections keeps its own Changeed flag, which defaults to "0" when the
            // key is absent. Group captions and element captions can therefore switch from writing
            // to reading independently.
            string Changeed = inif.IniReadValue("Elements", "Changeed", "0");
            string chgElement = inif.IniReadValue("Element", "Changeed", "0");

            for (int i = 0; i < this.Count; i++)
            {
                ElementItems gl = this[i];
                // When the flag is "1", the caption is read under the group type's integer value,
                // falling back to the current caption. Otherwise the current caption is written so
                // the file gets a default entry.
                if (Changeed == "1")
                    gl.Caption = inif.IniReadValue("Elements", ((int)gl.Type).ToString(), gl.Caption);
                else
                    inif.IniWriteValue("Elements", ((int)gl.Type).ToString(), gl.Caption);
                for (int j = 0; j < gl.Count; j++)
                {
                    ElementItem ei = gl[j];
                    // In the write branch value stays empty, so the parsing below is skipped and
                    // the element keeps its captions.
                    string value = "";
                    if (chgElement == "1")
                        value = inif.IniReadValue("Element", ei.Id.ToString(), ei.Caption);
                    else
                        inif.IniWriteValue("Element", ei.Id.ToString(), ei.Caption);
                    // An entry has the form "caption,displayName". For example, "Weight,W" sets
                    // Caption to "Weight" and DisplayName to "W". An entry without a comma changes
                    // only Caption, and a blank or whitespace-only entry changes nothing.
                    if (value.Trim() != "")
                    {
                        string[] words = value.Split(',');
                        ei.Caption = words[0];
                        if (words.Length > 1)
                        {
                            ei.DisplayName = words[1];
                        }
                    }
                }
            }
            // The flags are set only after every group has been handled, so the next call reads
            // the file instead of overwriting it.
            inif.IniWriteValue("Elements", "Changeed", "1");
            inif.IniWriteValue("Element", "Changeed", "1");
        }
        //get eq's msg to paint logo
        private string GetEqMsg()
        {
            string textValues = string.Empty;

            // Config.ini next to the executable may name another database file in its db/dbPath
            // key. That path is used only if the file exists; otherwise data\db.db under the
            // startup folder is used.
            inifiles fileconfig = new inifiles(Application.StartupPath + "\\Config.ini");

            string dbfile = Application.StartupPath + "\\data\\db.db";
            string dbPath = fileconfig.IniReadValue("db", "dbPath", String.Empty);
            if (File.Exists(dbPath))
            {
                dbfile = dbPath;
            }
            // The connection string is set through the DbClass type, so the chosen file also
            // applies to later DbClass queries.
            DbClass.connectionString = "Data Source=" + dbfile;
            DataTable dtEquipmentMessage = new DbClass().ReadRowsDataTable("select * from EqMessage");

            // Only the msg column of the first row is used. An empty table yields an empty string.
            if (dtEquipmentMessage.Rows.Count > 0)
            {
                textValues = dtEquipmentMessage.Rows[0]["msg"].ToString();
            }
            dtEquipmentMessage.Dispose();
            return textValues;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the property tables are ready for
        /// the Add calls below.
        /// </summary>
        PropertyPeriodBars propertyTables = new PropertyPeriodBars();
        
        //无参数构造方法
        public Element()
            : base()
        {
            //set 条码元素
            ElementItems items = Add(ElementLabelType.eltBarcode, "Code", 2, 0);
            // In the ids used here, the leading digits mostly repeat the second argument and the
            // rest give the position. For example, 10002 goes with 1 and 2. Ids must stay distinct
            // across all groups because the lookups return the first match.
            items.Add(10001, 1, 1, "Barcode(1)", "201001100090000", 0, propertyTables.IndexOf(ElementLabelType.eltBarcode), true, 50, 30, LabelDataOption.ldoNULL, true);
           
            items.Add(10002, 1, 2, "Barcode(2)", "201001100090000", 0, propertyTables.IndexOf(ElementLabelType.eltBarcode), true, 50, 30, LabelDataOption.ldoNULL, true);
           
            //set 文本元素
            items = Add(ElementLabelType.eltTextCode, "TextCode", 6, 0);
            // These text-code elements use 2 as the second argument, while the group created just
            // below uses 6.
            items.Add(20001, 2, 1, "LFCode", "123001", 0, propertyTables.IndexOf(ElementLabelType.eltTextCode), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(20002, 2, 2, "Code", "3210002", 0, propertyTables.IndexOf(ElementLabelType.eltTextCode), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(20003, 2, 3, "Dept. No.", "2", 0, propertyTables.IndexOf(ElementLabelType.eltTextCode), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(20004, 2, 4, "Scale. No.", "101", 0, propertyTables.IndexOf(ElementLabelType.eltTextCode), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(20005, 2, 5, "Receipt. No.", "#0001", 0, propertyTables.IndexOf(ElementLabelType.eltTextCode), true, 50, 30, LabelDataOption.ldoNULL, true);
            
            //set 文本元素
            items = Add(ElementLabelType.eltText, "Name", 6, 0);
            items.Add(60001, 6, 1, "Name(1)", "Bill01", 0, propertyTables.IndexOf(ElementLabelType.eltText), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(60002, 6, 2, "Name(2)", "Bill02", 0, propertyTables.IndexOf(ElementLabelType.eltText), true, 50, 30, LabelDataOption.ldoNULL, true);
            
            //set 重量元素
            items = Add(ElementLabelType.eltWeight, "Weight", 4, 0);
            items.Add(40001, 4, 1, "Weight", "22222.222kg", 0, propertyTables.IndexOf(ElementLabelType.eltWeight), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(40002, 4, 2, "Ice content", "33333.333kg", 0, propertyTables.IndexOf(ElementLabelType.eltWeight), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(40003, 4, 3, "Gross Weight", "44444.444kg", 0, propertyTables.IndexOf(ElementLabelType.eltWeight), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(40004, 4, 4, "Tare", "55555.555kg", 0, propertyTables.IndexOf(ElementLabelType.eltWeight), true, 50, 30, LabelDataOption.ldoNULL, true);
            // InitProperty is called on the weight group here and on the price group below, each
            // time after all of the group's elements have been added.
            items.InitProperty(true, TimeFormatOption.NULL, DateFormatOption.YYYYMMDD);

            //set 价格元素
            items = Add(ElementLabelType.eltPrice, "Price", 4, 0);
            items.Add(30001, 3, 1, "Price", "66666.66/kg", 0, propertyTables.IndexOf(ElementLabelType.eltPrice), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(30002, 3, 2, "Non-discout price", "55555.55/kg", 0, propertyTables.IndexOf(ElementLabelType.eltPrice), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(30003, 3, 3, "Total non-discout price", "99999.99/kg", 0, propertyTables.IndexOf(ElementLabelType.eltPrice), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(30004, 3, 4, "Total price", "88888.88/kg", 0, propertyTables.IndexOf(ElementLabelType.eltPrice), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.InitProperty(true, TimeFormatOption.NULL, DateFormatOption.YYYYMMDD);
            
            //set 时间元素
            items = Add(ElementLabelType.eltDate, "Date", 5, 0);
            items.Add(50001, 5, 1, "Validity date", "YYYYMMDD", 0, propertyTables.IndexOf(ElementLabelType.eltDate), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(50002, 5, 2, "Package date", "YYYYMMDD", 0, propertyTables.IndexOf(ElementLabelType.eltDate), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(50003, 5, 3, "Sale date", "YYYYMMDD", 0, propertyTables.IndexOf(ElementLabelType.eltDate), true, 50, 30, LabelDataOption.ldoNULL, true);

            items.Add(50004, 5, 4, "出售日期", "YYYYMMDD", 0, propertyTables.IndexOf(ElementLabelType.eltDate), true, 50, 30, LabelDataOption.ldoNULL, true);
            // These two date-group elements take the eltTime property table, and the second one
            // uses position 22 instead of continuing the sequence.
            items.Add(50005, 5, 5, "出售时间", "00:00", 0, propertyTables.IndexOf(ElementLabelType.eltTime), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(50006, 5, 22, "天数", "DDD", 0, propertyTables.IndexOf(ElementLabelType.eltTime), true, 50, 30, LabelDataOption.ldoNULL, true);
            
            //set 其它元素
            items = Add(ElementLabelType.eltMltOther, "Other text", 6, 0);
            // Elements in this group take different property tables: eltCText for the weight and
            // unit labels, eltCltOther for most others.
            items.Add(90001, 9, 1, "Weight", "Weight", 0, propertyTables.IndexOf(ElementLabelType.eltCText), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90002, 9, 2, "Tare", "Tare", 0, propertyTables.IndexOf(ElementLabelType.eltCltOther), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90003, 9, 3, "Price", "Price", 0, propertyTables.IndexOf(ElementLabelType.eltCltOther), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90004, 9, 4, "Total Price", "Total Price", 0, propertyTables.IndexOf(ElementLabelType.eltCltOther), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90005, 9, 5, "Validity Date", "Validity Date", 0, propertyTables.IndexOf(ElementLabelType.eltCltOther), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90006, 9, 6, "Recommend Date", "Recommend Date", 0, propertyTables.IndexOf(ElementLabelType.eltCltOther), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90007, 9, 7, "Package Date", "Package Date", 0, propertyTables.IndexOf(ElementLabelType.eltCltOther), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90008, 9, 8, "Weight Unit", "Weight Unit", 0, propertyTables.IndexOf(ElementLabelType.eltCText), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90009, 9, 9, "Price Unit", "Price Unit", 0, propertyTables.IndexOf(ElementLabelType.eltCText), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90010, 9, 10, "Totalprice Unit", "Totalprice Unit", 0, propertyTables.IndexOf(ElementLabelType.eltCltOther), true, 50, 30, LabelDataOption.ldoNULL, true);
            items.Add(90011, 9, 11, "Special Offer", "Special Offer", 0, propertyTables.IndexOf(ElementLabelType.eltCltOther), true, 50, 30, LabelDataOption.ldoNULL, true);
            // This entry breaks the 900xx pattern: it uses id 7031 with 7 as its second argument,
            // takes the eltMltOther table and uses ldoText as its data option.
            items.Add(7031, 7, 1, "Text1", "Custom Text", 0, propertyTables.IndexOf(ElementLabelType.eltMltOther), true, 50, 30, LabelDataOption.ldoText, true);
            
            //set 成分内容元素
            items = Add(ElementLabelType.eltIngredientsText, "Ingredients-Text", 6, 0);
            // Produces ids 70001 through 70020 with captions "Ingredients Text1" through
            // "Ingredients Text20". These ids must not collide with the fixed ids above.
            for (int i = 1; i <= 20; i++)
            {
                items.Add(70000 + i, 7, i, "Ingredients Text" + i, "Text", 0, propertyTables.IndexOf(ElementLabelType.eltIngredientsText), true, 50, 30, LabelDataOption.ldoNULL, true);
            }

            //set 其它内容元素
            items = Add(ElementLabelType.eltOtherText, "Other-Text", 6, 0);
            // Produces ids 80001 through 80020 with captions "Other Text1" through "Other Text20".
            for (int i = 1; i <= 20; i++)
            {
                items.Add(80000 + i, 8, i, "Other Text" + i, "Text", 0, propertyTables.IndexOf(ElementLabelType.eltOtherText), true, 50, 30, LabelDataOption.ldoNULL, true);
            }

            //set 图像元素
            items = Add(ElementLabelType.eltImage, "Image", 6, 0);
            // Both image elements share the caption "Image" and use the ldoImage option. They
            // differ by id and position.
            items.Add(99, 241, 1, "Image", "Text", 0, propertyTables.IndexOf(ElementLabelType.eltImage), true, 50, 30, LabelDataOption.ldoImage, true);
            // GetEqMsg runs here, so each construction of an Element reads the configuration file
            // and queries the EqMessage table.
            items.Add(100, 241, 2, "Image", GetEqMsg(), 0, propertyTables.IndexOf(ElementLabelType.eltImage), true, 50, 30, LabelDataOption.ldoImage, true);
        }
    }
}
