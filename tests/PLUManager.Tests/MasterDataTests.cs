/*
 * Checks the master-data editors (departments, groups, units, tares, users, machine types, barcode
 * layouts, hot keys) and the import formats. Most tests edit a form's grid through its private
 * handlers, save, reload the data in a new form and the database, then send it and read it back
 * from the scale's folder through the matching TInterfaceBaseClass subclass. Each instance gets
 * its own scale number: the constructor builds a fresh database registering that scale and creates
 * its folder, and Dispose removes the folder. Import tests insert ConvertDataMain and
 * ConvertDataItem rows, load them with FieldManager and run ImportFromText on a file written
 * beside the database.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using velrilia;
using velveRex.Class;
using velveRex.Controls;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    [Collection("db")]
    public class MasterDataTests : IDisposable
    {
        private readonly DbClass db = new DbClass();
        /// <summary>
        /// One number per test instance, used both for the MachineManger row and for the folder the
        /// sends write to.
        /// </summary>
        private readonly string scale = NewScaleNum();

        // A fresh database with one scale in MachineManger whose stand-in folder is there.
        public MasterDataTests()
        {
            FreshDatabaseWithScales(scale);
            Directory.CreateDirectory(TInterfaceBaseClass.Folder(scale));
        }

        public void Dispose()
        {
            // The recursive delete also removes whatever the sends wrote into the folder.
            Directory.Delete(TInterfaceBaseClass.Folder(scale), true);
        }

        // Presses the form's send button, ticks every scale in the scale picker and runs the tasks.
        private static void Send(object form, string handler)
        {
            // AllScales answers the scale picker by ticking every scale, and RunTasks then runs
            // the queued sends, so the folder holds the data before OnScale reads it.
            WithModals(() => Call(form, handler), AllScales);
            RunTasks();
        }

        /// <summary>
        /// Loads what the last send wrote for this test's scale; Read(0) must succeed, so a send
        /// that wrote nothing fails the test here.
        /// </summary>
        private T OnScale<T>() where T : TInterfaceBaseClass, new()
        {
            T dev = new T();
            dev.AddDevice(scale);
            Assert.True(dev.Read(0));
            return dev;
        }

        private static DataGridView Opened(Form form, string grid, string load)
        {
            // The form is never shown, so its Load handler is called directly to fill the grid.
            Call(form, load);
            return Field<DataGridView>(form, grid);
        }

        [Fact]
        public void DepartmentsSavedShowAgainAndReachTheScale()
        {
            Department dept = new Department();
            DataGridView grid = Opened(dept, "GridView1", "Department_Load");
            // The department grid always has 99 rows, whether or not any are named.
            Assert.Equal(99, grid.Rows.Count);
            grid.Rows[0].Cells[0].Value = "水果";
            grid.Rows[4].Cells[0].Value = "肉类";
            Call(dept, "savebutton_Click");

            grid = Opened(new Department(), "GridView1", "Department_Load");
            Assert.Equal("水果", grid.Rows[0].Cells[0].Value);
            Assert.Equal("肉类", grid.Rows[4].Cells[0].Value);
            // Row 4 is stored as deptid 5, so department ids are the row index plus one.
            Assert.Equal("肉类", db.GetStr("select deptname from Department where deptid = 5"));

            Send(dept, "sendbutton_Click");
            TDepartmentClass onScale = OnScale<TDepartmentClass>();
            Assert.Equal(99, onScale.Count);
            // Next(4) moves to the fifth record, which carries deptid 5 and the name typed into
            // row 4.
            onScale.Next(4);
            Assert.Equal(5, onScale.deptid);
            Assert.Equal("肉类", onScale.deptname);
        }

        [Fact]
        public void GroupsSavedShowAgainAndReachTheScale()
        {
            Group group = new Group();
            DataGridView grid = Opened(group, "GridView1", "Group_Load");
            grid.Rows[2].Cells[0].Value = "蔬菜";
            Call(group, "savebutton_Click");

            Assert.Equal("蔬菜", Opened(new Group(), "GridView1", "Group_Load").Rows[2].Cells[0].Value);
            Send(group, "sendbutton_Click");
            TGroupClass onScale = OnScale<TGroupClass>();
            Assert.Equal(99, onScale.Count);
            // Group row 2 arrives as groupid 2, while department row 4 became deptid 5, so the two
            // editors number rows differently.
            onScale.Next(2);
            Assert.Equal(2, onScale.groupid);
            Assert.Equal("蔬菜", onScale.groupName);
        }

        [Fact]
        public void AGroupSaveThatFailsIsShown()
        {
            Group group = new Group();
            DataGridView grid = Opened(group, "GridView1", "Group_Load");
            grid.Rows[0].Cells[0].Value = "Fruit";
            // With its table gone the save must fail; the test only needs the error dialog to
            // appear, be closable and let no exception escape.
            db.PostRow("drop table PGroup");                          // the save fails on its table
            WithModals(() => Call(group, "savebutton_Click"), error => error.Close());
        }

        [Fact]
        public void UnitsAreTheImportsListAndReachTheScale()
        {
            UnitSetting unit = new UnitSetting();
            DataGridView grid = Opened(unit, "GridView1", "UnitSetting_Load");
            // Column 0 holds the fixed unit name and column 1 the editable description.
            Assert.Equal("Pcs", grid.Rows[1].Cells[0].Value);       // the shipped names
            grid.Rows[1].Cells[1].Value = "个";
            Call(unit, "savebutton_Click");

            Assert.Equal("个", Opened(new UnitSetting(), "GridView1", "UnitSetting_Load").Rows[1].Cells[1].Value);
            UnitWeightItems items = new UnitWeightItems();
            items.Load();
            // UnitWeightItems finds the saved description by caption, so the edit reaches the same
            // list the import uses.
            Assert.Equal("个", items.Find(u => u.Caption == "Pcs").Description);
            Send(unit, "sendbutton_Click");
            TUnitWeightClass onScale = OnScale<TUnitWeightClass>();
            // All 25 units are sent, not only the edited one.
            Assert.Equal(25, onScale.Count);
            onScale.Next(1);
            Assert.Equal("Pcs", onScale.WeightName);
            Assert.Equal("个", onScale.description);
        }

        [Fact]
        public void TaresKeepTheirIdsAfterADeleteAndReachTheScale()
        {
            tareform tare = new tareform();
            DataGridView grid = Opened(tare, "GridView1", "tareform_Load");
            foreach (string name in new[] { "盒", "袋", "箱" })
            {
                // Each appended row gets the next id, so the three new tares hold ids 1, 2 and 3.
                Call(tare, "appendbutton_Click");
                grid.Rows[grid.Rows.Count - 1].Cells[1].Value = name;
                grid.Rows[grid.Rows.Count - 1].Cells[2].Value = "0.05";
            }
            Call(tare, "savebutton_Click");
            db.DeleteRows("delete from taretable where id = 2");      // what the delete button runs
            Call(tare, "RefreshButton_Click");
            Call(tare, "appendbutton_Click");
            // After id 2 is deleted the rows are 1 and 3; the new row gets "4", one more than the
            // largest id, rather than refilling 2 or taking the row count 3.
            Assert.Equal("4", grid.Rows[2].Cells[0].Value);
            grid.Rows[2].Cells[1].Value = "罐";
            grid.Rows[2].Cells[2].Value = "0.2";
            Call(tare, "savebutton_Click");

            grid = Opened(new tareform(), "GridView1", "tareform_Load");
            Assert.Equal(new object[] { "1", "3", "4" }, new[] { grid.Rows[0].Cells[0].Value, grid.Rows[1].Cells[0].Value, grid.Rows[2].Cells[0].Value });
            Send(tare, "sendbutton_Click");
            TTaretableClass onScale = OnScale<TTaretableClass>();
            Assert.Equal(3, onScale.Count);
            onScale.Next(2);
            Assert.Equal(4, onScale.id);
            Assert.Equal("罐", onScale.name);
            // The text "0.2" typed into the grid arrives on the scale as the number 0.2.
            Assert.Equal(0.2, onScale.tareweight);
        }

        [Fact]
        public void UsersSavedShowAgain()
        {
            Machinemanger users = new Machinemanger();
            DataGridView grid = Opened(users, "GridView1", "Machinemanger_Load");
            // Counts the users already there, so the appended row's index is known.
            int before = grid.Rows.Count;
            Call(users, "appendbutton_Click");
            grid.Rows[before].Cells[0].Value = "张三";
            grid.Rows[before].Cells[1].Value = "123";
            Call(users, "savebutton_Click");

            grid = Opened(new Machinemanger(), "GridView1", "Machinemanger_Load");
            Assert.Equal(before + 1, grid.Rows.Count);
            Assert.Equal("张三", grid.Rows[before].Cells[0].Value);
            Assert.Equal("", grid.Rows[before].Cells[1].Value);                 // the stored hash is not shown
            // The typed password is stored as a hash that Login.Verify accepts.
            Assert.True(Login.Verify("123", db.GetStr("select psw from User where name = '张三'")));
            Call(users, "savebutton_Click");                                     // saved again, no password typed
            Assert.True(Login.Verify("123", db.GetStr("select psw from User where name = '张三'")));
        }

        [Fact]
        public void MachineTypesAddedEditedAndDeleted()
        {
            Machinetype types = new Machinetype();
            DataGridView grid = Opened(types, "GridView1", "Machinetype_Load");
            Assert.Equal("电子秤", grid.Rows[0].Cells[0].Value);                 // the shipped type 0
            foreach (string name in new[] { "条码秤", "收银秤" })
            {
                Call(types, "appendbutton_Click");
                grid.Rows[grid.Rows.Count - 1].Cells[0].Value = name;
            }
            Call(types, "savebutton_Click");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // Deleting the current row, type 0, asks for confirmation first.
            WithModals(() => Call(types, "deletebutton_Click"), confirm => confirm.DialogResult = DialogResult.Yes);
            // After the delete the grid holds 条码秤 and 收银秤, and row 1 is renamed before saving.
            grid.Rows[1].Cells[0].Value = "吊秤";
            Call(types, "savebutton_Click");

            grid = Opened(new Machinetype(), "GridView1", "Machinetype_Load");
            Assert.Equal(new[] { "条码秤", "吊秤" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            DataTable rows = db.ReadRowsDataTable("select id, name from MachineType order by id");   // rewritten from 0 on save
            // The two remaining types are stored with ids 0 and 1, so deleting type 0 moves the
            // others down instead of leaving a gap.
            Assert.Equal(new object[] { 0L, "条码秤", 1L, "吊秤" }, rows.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
        }

        [Fact]
        public void FirstBarcodeLayoutKeepsItsNumberAndReachesTheScale()
        {
            CustomDefBarCode form = new CustomDefBarCode();
            Call(form, "CustomDefBarCode_Load");
            Call(form, "appendbutton_Click");
            Field<TextBox>(form, "nametext1").Text = "105";
            DataGridView segments = Field<DataGridView>(form, "DefbarCodeGridView1");
            // The double-click opens the segment editor for the current cell's row, row 1.
            segments.CurrentCell = segments.Rows[1].Cells[0];
            WithModals(() => Call(form, "DefbarCodeGridView1_DoubleClick"), edit =>
            {
                Field<ComboBox>(edit, "typecombo1").SelectedIndex = 2;       // 货号, up to 10 digits
                Field<NumericUpDown>(edit, "lentext1").Value = 5;
                edit.DialogResult = DialogResult.OK;
            });
            // Combo index 2 is stored as type "3", the index plus one.
            Assert.Equal("3", segments.Rows[1].Cells["idValue"].Value);
            // The label shows 5 once the segment's length is set to 5.
            Assert.Equal("5", Field<Label>(form, "displaylabel").Text);
            Call(form, "savebutton_Click");

            // The first saved layout gets id 5, and its segments are stored under Pid 5.
            Assert.Equal("5", db.GetStr("select id from DefBarCodeItems where name = '105'"));
            Assert.Equal("3", db.GetStr("select BarCodeType from DefBarCodeItem where Pid = 5 and LenVal = 5"));
            Send(form, "sendbutton_Click");
            TDefBarCodeClass onScale = OnScale<TDefBarCodeClass>();
            // Only the one saved layout reaches the scale, carrying Pid 5 with its segment's type
            // 3 and length 5.
            Assert.Equal(1, onScale.Count);
            onScale.Next(0);
            Assert.Equal(5, onScale.Pid);
            Assert.Equal(3, onScale.BarCodeType);
            Assert.Equal(5, onScale.LenVal);
        }

        [Fact]
        public void HotKeysTakePickedPLUsAndKeepTheirOrder()
        {
            // Two PLUs give the picker two rows to choose.
            db.PostRow("insert into PLU (lfcode, name1, price) values (1, '苹果', 12.5)");
            db.PostRow("insert into PLU (lfcode, name1, price) values (2, '香蕉', 3)");
            HotKey hotkey = new HotKey();
            PanelLayout keys = Field<PanelLayout>(hotkey, "hotkeyviewer");
            keys.SelectedButtons.Add(keys.Buttons[0]);              // as a drag over the first two keys does
            keys.SelectedButtons.Add(keys.Buttons[1]);
            // Both picker rows are selected before its OK handler runs, so the two PLUs go to the
            // two selected keys.
            WithModals(() => Call(hotkey, "firstPageToolStripMenuItem_Click"), select =>
            {
                DataGridView list = Field<DataGridView>(select, "GridView1");
                list.Rows[0].Selected = true;
                list.Rows[1].Selected = true;
                Call(select, "btnok_Click");
                select.DialogResult = DialogResult.OK;
            });
            // Key 1 shows the second PLU, so picked items fill the selected keys in order.
            Assert.Equal("香蕉", keys.Buttons[1].UpCaption);

            Send(hotkey, "sendbutton_Click");                       // saves first
            // One distinct id per key shows every key is saved, empty ones included.
            Assert.Equal(keys.Buttons.Count, db.ReadRowsCount("select distinct id from Hotkey"));
            // Key ids start at 0, so key 1 holds the second pick.
            Assert.Equal("香蕉", db.GetStr("select UpCaption from Hotkey where id = 1"));
            THotKeyClass onScale = OnScale<THotKeyClass>();
            Assert.Equal(keys.Buttons.Count, onScale.Count);
            onScale.Next(1);
            Assert.Equal(1, onScale.id);
            // UpCode is the PLU's lfcode as text and UpPrice its price, copied when the key was
            // filled.
            Assert.Equal("2", onScale.UpCode);
            Assert.Equal(3, onScale.UpPrice);

            keys.ButtonWidth = 70;                                  // a new key size lays the keys out again
            Assert.Equal(70, keys.Buttons[1].Bounds.Width);
            // Key 1's left edge lies one 70-wide key plus 2 pixels past KbOffSet, giving KbOffSet
            // + 72.
            Assert.Equal(keys.KbOffSet + 72, keys.Buttons[1].Bounds.X);
        }

        [Fact]
        public void HotKeysAreNotSentWhenTheirSaveFails()
        {
            HotKey hotkey = new HotKey();
            db.PostRow("drop table Hotkey");                          // the save fails on its table
            Form shown = null;
            // Records the first window shown, which must be the error message rather than the
            // scale picker.
            WithModals(() => Call(hotkey, "sendbutton_Click"), window => { shown = window; window.Close(); });
            Assert.IsNotType<CommunicateWindow>(shown);             // the error, not the scale picker
        }

        [Fact]
        public void SavedFormatKeepsItsFieldsAndImportsATextFileIntoPLU()
        {
            // Format 3 is a TXP entry; format 7 is text split by character 9 (tab) with one header
            // line.
            db.PostRow("insert into ConvertDataMain values (3, 'TXP', 'txp', '', 0, 0, 0)");
            db.PostRow("insert into ConvertDataMain values (7, 'Text', 'txt', '', 0, 9, 1)");
            // Each entry is a PLU column name and the type its text column is converted to, read
            // in this order.
            string[] fields = { "lfcode|System.Int64", "name1|System.String", "unitweight|System.Int64", "price|System.Double" };
            // Item i of format 7 is stored with column number i + 1.
            for (int i = 0; i < fields.Length; i++)
                db.PostRow("insert into ConvertDataItem values (7, @i, @name, @i + 1, 4, '', @type)", new SQLiteParameter("@i", i),
                    new SQLiteParameter("@name", fields[i].Split('|')[0]), new SQLiteParameter("@type", fields[i].Split('|')[1]));

            ConvertSetting setting = new ConvertSetting();
            Call(setting, "ConvertSetting_Load");
            // Row index -1 is the header of column 3, so the click must leave the format intact
            // for the save.
            Invoke(setting, "dataGridView1_CellContentClick", setting, new DataGridViewCellEventArgs(3, -1));   // the "..." column's header
            Call(setting, "savebutton_Click");

            FieldManager formats = new FieldManager();
            formats.Load();
            FieldItems text = formats.Find(f => f.Caption == "Text");
            // The loaded format keeps its id 7, its four fields and its tab splitter.
            Assert.Equal(7, text.Id);
            Assert.Equal(4, text.Count);
            Assert.Equal(9, text.SplitterChar);

            // The file goes beside the database, whose path is the connection string after "Data
            // Source=".
            string file = Path.Combine(Path.GetDirectoryName(DbClass.connectionString.Substring("Data Source=".Length)), "plu.txt");
            File.WriteAllText(file, "lfcode\tname\tunit\tprice\r\n1\t苹果\tkg\t12.5\r\n2\t香蕉\tPcs\t3\r\n");
            text.ImportFromText(file);
            DataTable plu = db.ReadRowsDataTable("select lfcode, name1, unitweight, price from PLU order by lfcode");
            Assert.Equal(2, plu.Rows.Count);
            // The unit column's "kg" becomes 0 and "Pcs" becomes 1, matching the unit list, where
            // row 1 is Pcs.
            Assert.Equal(new object[] { 1L, "苹果", 0L, 12.5 }, plu.Rows[0].ItemArray);
            Assert.Equal(new object[] { 2L, "香蕉", 1L, 3.0 }, plu.Rows[1].ItemArray);
        }

        // Import format 7, tab-separated with headerLines header lines, whose fields (name|type or
        // name|type|value) read the file's columns in their order; loaded as the program loads it.
        private FieldItems Format(int headerLines, params string[] fields)
        {
            // Inserts format 7 each call; formats[0] works because a test's fresh database holds
            // no other format.
            db.PostRow("insert into ConvertDataMain values (7, 'Text', 'txt', '', 0, 9, @h)", new SQLiteParameter("@h", headerLines));
            for (int i = 0; i < fields.Length; i++)
            {
                // The appended bar ensures a third part, so "lfcode|System.Int64" splits into
                // lfcode, System.Int64 and an empty value.
                string[] f = (fields[i] + "|").Split('|');
                db.PostRow("insert into ConvertDataItem values (7, @i, @name, @i + 1, 4, @value, @type)", new SQLiteParameter("@i", i),
                    new SQLiteParameter("@name", f[0]), new SQLiteParameter("@type", f[1]), new SQLiteParameter("@value", f[2]));
            }
            FieldManager formats = new FieldManager();
            formats.Load();
            return formats[0];
        }

        // Writes text to a file of that name beside the database and imports it with format.
        private void Import(FieldItems format, string name, string text)
        {
            string file = Path.Combine(Path.GetDirectoryName(DbClass.connectionString.Substring("Data Source=".Length)), name);
            File.WriteAllText(file, text);
            format.ImportFromText(file);
        }

        [Fact]
        public void ImportOfAFileWithLineFeedsOnlyTakesEachLine()
        {
            // Lines end in a bare line feed, and both data lines must still become PLUs.
            Import(Format(1, "lfcode|System.Int64", "name1|System.String"), "plu.txt", "lfcode\tname\n1\t苹果\n2\t香蕉\n");
            Assert.Equal("苹果,香蕉", db.GetStr("select group_concat(name1) from (select name1 from PLU order by lfcode)"));
        }

        [Fact]
        public void ImportedDateHasTwoDigitMonthDayHourAndMinute()
        {
            // The date field's value supplies packagetime, and the stored text must keep its
            // two-digit month, day, hour and minute.
            Import(Format(1, "lfcode|System.Int64", "packagetime|System.DateTime|2024-05-03 07:08"), "plu.txt", "lfcode\r\n1\r\n");
            Assert.Equal("2024-05-03 07:08", db.GetStr("select packagetime from PLU"));
        }

        [Fact]
        public void FixedWidthPriceIsImportedUnderACommaDecimalCulture()
        {
            FieldItems format = Format(0, "lfcode|System.Int64", "name1|System.String", "price|System.Double");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // Under de-DE the comma is the decimal mark, yet the price field "0001250" in
            // hundredths must still give 1250 / 100 = 12.5.
            try
            {
                // 125 bytes: code 4, name 37, price in hundredths 7, the other fields
                Import(format, "plu.txp", "0001" + "apple".PadRight(37) + "0001250".PadRight(84) + "\r\n");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(12.5, (double)db.ReadRowsDataTable("select price from PLU where lfcode = 1").Rows[0][0]);
        }

        [Fact]
        public void ImportStoppedByItsProgressKeepsTheItemsThere()
        {
            db.PostRow("insert into PLU (lfcode, name1) values (9, '旧')");
            FieldItems format = Format(1, "lfcode|System.Int64", "name1|System.String");
            // The progress callback sets stop on its first call, so the import is abandoned.
            format.OnPosition = delegate(int position, int max, ref bool stop) { stop = true; };
            Import(format, "plu.txt", "lfcode\tname\r\n1\t苹果\r\n2\t香蕉\r\n");
            // Only the old row remains, so a stopped import adds no PLUs and keeps those already
            // there.
            Assert.Equal("旧", db.GetStr("select group_concat(name1) from PLU"));
        }

        [Fact]
        public void FormatWithAnApostropheIsSavedBesideTheOthers()
        {
            db.PostRow("insert into ConvertDataMain values (3, 'TXP', 'txp', '', 0, 0, 0)");
            ConvertSetting setting = new ConvertSetting();
            DataGridView grid = Opened(setting, "dataGridView1", "ConvertSetting_Load");
            // A caption with an apostrophe must be saved intact beside the existing TXP format.
            grid.Rows.Add("Tom's", "txt", "a.py");
            Call(setting, "savebutton_Click");
            Assert.Equal("TXP,Tom's", db.GetStr("select group_concat(caption) from ConvertDataMain"));

            // The trigger aborts every insert into ConvertDataMain, so the next save must fail.
            db.PostRow("create trigger refuse before insert on ConvertDataMain begin select raise(abort, 'refused'); end");
            WithModals(() => Call(setting, "savebutton_Click"), error => error.Close());    // shown, and rolled back
            // Both captions remain, so the failed save left the table as it was.
            Assert.Equal("TXP,Tom's", db.GetStr("select group_concat(caption) from ConvertDataMain"));
        }
    }
}
