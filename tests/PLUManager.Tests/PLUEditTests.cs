/*
 * Drives the PLU editor form through its non-public toolbar, grid and menu handlers against a
 * fresh SQLite database for each test, then checks the PLU, Ingredients and Discounttbl tables and
 * the form's grid. OpenEditor points the shared static DbClass.connectionString at a new file
 * before the form is built, so the form and the db field below read and write the same database.
 * In these tests, toolStripButton1_Click starts a new item, toolStripButton2_Click loads the
 * selected row for editing, toolStripButton5_Click saves and toolStripButton3_Click deletes after
 * a confirmation. Any modal window a handler opens is answered through WithModals, in the order
 * the windows appear.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using velveRex.Class;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    /// <summary>
    /// Shares the "db" xUnit collection with the report tests, so none of their tests run in
    /// parallel; without this they could overwrite the static connection string while another test
    /// is using it.
    /// </summary>
    [Collection("db")]
    public class PLUEditTests
    {
        /// <summary>
        /// Only queried after OpenEditor has set the shared connection string, so its reads see the
        /// database the form writes.
        /// </summary>
        private readonly DbClass db = new DbClass();

        /// <summary>
        /// Text lives on Control, so one helper fills text boxes and any other named control alike.
        /// </summary>
        private static void Text(object form, string name, string text)
        {
            Field<Control>(form, name).Text = text;
        }

        /// <summary>
        /// Each call gives the editor a new, empty database, so a test never sees rows left by
        /// another test.
        /// </summary>
        private PLUEdit OpenEditor()
        {
            // Must come before the form is constructed, because the Load handler called next reads
            // the database named here.
            DbClass.connectionString = "Data Source=" + DbClassTests.FreshDatabase();
            PLUEdit f = new PLUEdit();
            // The form is never shown, so its Load handler is called by hand to fill the grid.
            Call(f, "PLUEdit_Load");
            return f;
        }

        /// <summary>
        /// Sets both the current cell and the row's selection, as a user's click would, so handlers
        /// that act on the selected row find it.
        /// </summary>
        private static void SelectRow(PLUEdit f, int row)
        {
            DataGridView grid = Field<DataGridView>(f, "GridView1");
            grid.CurrentCell = grid.Rows[row].Cells[0];
            grid.Rows[row].Selected = true;
        }

        private static void MouseDown(DataGridView grid, int row, MouseButtons button)
        {
            // Clicks 5 pixels inside the top-left corner of the row's first cell, so the hit test
            // lands on that row rather than on a border.
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(0, row, false);
            // OnMouseDown is protected, so it is reached by reflection; it does the grid's own hit
            // test, which can move CurrentCell, as the paste test relies on.
            Invoke(grid, "OnMouseDown", new MouseEventArgs(button, 1, r.X + 5, r.Y + 5, 0));
        }

        /// <summary>
        /// One full new-then-save cycle with a fixed price of 3.5, used where only the code and
        /// name matter.
        /// </summary>
        private void AddPlu(PLUEdit f, string code, string name)
        {
            Call(f, "toolStripButton1_Click");
            Text(f, "plunumtext1", code);
            Text(f, "name1text", name);
            Text(f, "pricetext1", "3.5");
            Call(f, "toolStripButton5_Click");
        }

        [Fact]
        public void AddEditAndDeleteKeepIngredientsAndBargainPriceWithTheItem()
        {
            PLUEdit f = OpenEditor();
            DataGridView ingredients = Field<DataGridView>(f, "IngredientsGridView1");

            // A new item with one ingredient line and a bargain price, with its checkbox ticked,
            // all saved in a single save.
            Call(f, "toolStripButton1_Click");
            Text(f, "plunumtext1", "12");
            Text(f, "name1text", "Apple");
            Text(f, "pricetext1", "3.5");
            ingredients.Rows.Add("salt");
            Text(f, "tjPrice1", "2.5");
            Field<CheckBox>(f, "tjCheckBox").Checked = true;
            Call(f, "toolStripButton5_Click");

            Assert.Equal("Apple", db.GetStr("select name1 from PLU where lfcode = 12"));
            Assert.Equal("3.5", db.GetStr("select price from PLU where lfcode = 12"));
            // barcode1 is not typed in, so this checks the value the save fills in by itself.
            Assert.Equal(32, int.Parse(db.GetStr("select barcode1 from PLU where lfcode = 12")));
            Assert.Equal("salt", db.GetStr("select text from Ingredients where lfcode = 12"));
            // The bargain price is stored in its own table as the row with typeflag 1 under the
            // item's code.
            Assert.Equal("2.5", db.GetStr("select bargainprice from Discounttbl where lfcode = 12 and typeflag = 1"));

            SelectRow(f, 0);
            // Opening the saved row must load its ingredient lines and bargain price back into the
            // editor, as the next two asserts check.
            Call(f, "toolStripButton2_Click");
            Assert.Equal("salt", ingredients.Rows[0].Cells[0].Value);
            Assert.Equal("2.5", Field<Control>(f, "tjPrice1").Text);
            // Changing the code from 12 to 13 during an edit moves the item rather than copying
            // it.
            Text(f, "plunumtext1", "13");
            Text(f, "name1text", "Pear");
            ingredients.Rows[0].Cells[0].Value = "sugar";
            Call(f, "toolStripButton5_Click");

            // The row under the old code is gone, and the ingredient and discount rows follow the
            // item to code 13 without duplicates (one Ingredients row in all).
            Assert.Equal(0, db.ReadRowsCount("select * from PLU where lfcode = 12"));
            Assert.Equal("Pear", db.GetStr("select name1 from PLU where lfcode = 13"));
            Assert.Equal("sugar", db.GetStr("select text from Ingredients where lfcode = 13"));
            Assert.Equal(1, db.ReadRowsCount("select * from Ingredients"));
            Assert.Equal(1, db.ReadRowsCount("select * from Discounttbl where lfcode = 13"));

            SelectRow(f, 0);
            // Delete asks for confirmation; answering Yes must empty all three tables, not just
            // PLU.
            WithModals(() => Call(f, "toolStripButton3_Click"), d => d.DialogResult = DialogResult.Yes);
            Assert.Equal(0, db.ReadRowsCount("select * from PLU"));
            Assert.Equal(0, db.ReadRowsCount("select * from Ingredients"));
            Assert.Equal(0, db.ReadRowsCount("select * from Discounttbl"));
        }

        [Fact]
        public void RefusedSaveEndsItsTransactionSoALaterFailureUndoesOnlyItself()
        {
            PLUEdit f = OpenEditor();
            AddPlu(f, "5", "Apple");
            // A second save under the existing code 5 is refused with a message, which is closed
            // to let the handler return.
            WithModals(() => AddPlu(f, "5", "Again"), d => d.Close());    // code exists: refused
            AddPlu(f, "6", "Pear");
            Call(f, "toolStripButton1_Click");
            Text(f, "plunumtext1", "7");
            Text(f, "pricetext1", "x");                                     // fails: shown, rolled back
            WithModals(() => Call(f, "toolStripButton5_Click"), d => d.Close());

            // Pear was saved after the refusal; if the refused save had left its transaction open,
            // the failed save of code 7 would have rolled Pear back with it.
            Assert.Equal("Pear", db.GetStr("select name1 from PLU where lfcode = 6"));
            // Only Apple and Pear remain: neither "Again" nor the failed code 7 was stored.
            Assert.Equal(2, db.ReadRowsCount("select * from PLU"));
        }

        [Fact]
        public void LinesPastedAtTheNewRowAreSavedAndShown()
        {
            PLUEdit f = OpenEditor();
            DataGridView grid = Field<DataGridView>(f, "GridView1");
            AddPlu(f, "101", "Apple");
            // With one item in the grid, row 1 is the grid's new row.
            MouseDown(grid, 1, MouseButtons.Left);                              // click on the new row
            MouseDown(grid, grid.CurrentCell.RowIndex, MouseButtons.Right);     // right click for 粘贴
            // Clipboard under Mono/Xvfb: the paste reads back the text set here.
            Clipboard.SetText("104\tC104\t\t2\t0\tDates\r\n105\tC105\t\t3\t0\tFigs\r\n");
            // Each pasted line is tab-separated: the first field becomes lfcode, the fourth dept
            // and the sixth name1, so the "105" line gives lfcode 105, dept 3 and name Figs.
            Call(f, "PasetToolStripMenuItem_Click");
            // Pasting alone only fills the grid; this save writes the pasted lines to the
            // database.
            Call(f, "toolStripButton5_Click");
            // Reloading the grid from the database shows whether the pasted lines were really
            // stored.
            Call(f, "RefreshButton_Click");

            DataTable plu = db.ReadRowsDataTable("select * from PLU order by lfcode");
            Assert.Equal(new[] { "Apple", "Dates", "Figs" }, plu.Rows.Cast<DataRow>().Select(r => r["name1"].ToString()));
            using (SQLiteConnection file = new SQLiteConnection(DbClass.connectionString))    // what the file keeps when the program ends
            {
                file.Open();
                // A separate connection reads the file directly; SQLite's count(*) comes back as a
                // 64-bit integer, hence 3L.
                Assert.Equal(3L, new SQLiteCommand("select count(*) from PLU", file).ExecuteScalar());
            }
            // Row 2 is Figs when ordered by lfcode, and its dept 3 came from the fourth pasted
            // field.
            Assert.Equal(3L, plu.Rows[2]["dept"]);
            // The new row has no lfcode value, so it is left out before comparing codes.
            Assert.Equal(new[] { "101", "104", "105" }, grid.Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow).Select(r => r.Cells["lfcode"].Value.ToString()));

            SelectRow(f, 0);                                                    // one line over the first row
            // A line whose code 101 already exists replaces that item rather than adding one, so
            // the count stays at 3.
            Clipboard.SetText("101\tC101\t\t2\t0\tPlum\r\n");
            Call(f, "PasetToolStripMenuItem_Click");
            Call(f, "toolStripButton5_Click");
            Assert.Equal("Plum", db.GetStr("select name1 from PLU where lfcode = 101"));
            Assert.Equal(3, db.ReadRowsCount("select * from PLU"));
        }

        [Fact]
        public void BatchModificationChangesTheFieldOnEveryRow()
        {
            PLUEdit f = OpenEditor();
            AddPlu(f, "1", "Apple");
            AddPlu(f, "2", "Pear");

            // The batch dialog sets dept to 7, and its OK button applies that value to every item.
            WithModals(() => Call(f, "batchbutton_Click"), d =>
            {
                Text(d, "depttext1", "7");
                Field<Button>(d, "btnok").PerformClick();
            });

            Assert.Equal(2, db.ReadRowsCount("select * from PLU where dept = 7"));
            // Rows.Count includes the grid's new row, hence the minus one; the grid still shows
            // just the two items.
            Assert.Equal(2, Field<DataGridView>(f, "GridView1").Rows.Count - 1);
        }

        [Fact]
        public void SendPutsTheItemsIntoTheScalesStore()
        {
            PLUEdit f = OpenEditor();
            string mac = NewScaleNum();
            // The send writes its files into Scales\<mac> under the program's folder, so that
            // folder must exist first.
            string store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scales", mac);
            Directory.CreateDirectory(store);
            // Registers the scale under that same mac, which ties the send to the folder made
            // above.
            db.PostRow("insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid) Values(1,'s1',1,0,'',9600,'127.0.0.1',@mac)",
                new SQLiteParameter("@mac", mac));
            Call(f, "toolStripButton1_Click");
            Text(f, "plunumtext1", "21");
            Text(f, "name1text", "Melon");
            Text(f, "fixWeightedt", "0.5");
            Text(f, "txtfixprice", "28.8");
            Field<DataGridView>(f, "IngredientsGridView1").Rows.Add("water");
            Call(f, "toolStripButton5_Click");

            // Send opens the scale picker, answered with every scale ticked; the work itself is
            // queued as device tasks.
            WithModals(() => Call(f, "sendbutton_Click"), AllScales);
            // Starts the queue and waits up to 200 times 50 ms, about 10 seconds, for it to close.
            RunTasks();

            string[] plu = File.ReadAllLines(Path.Combine(store, "PLU.txt"));
            string lines = File.ReadAllText(Path.Combine(store, "Ingredient.txt"));
            // The folder is removed before the asserts, so a failing assert does not leave it
            // behind.
            Directory.Delete(store, true);
            // The first line of PLU.txt names the fields and the second holds the item, so values
            // are found by field name whatever the column order.
            string[] fields = plu[0].Split('\t'), item = plu[1].Split('\t');
            Assert.Equal("Melon", item[Array.IndexOf(fields, "name1")]);
            Assert.Equal("0.5", item[Array.IndexOf(fields, "FixWeight")]);
            Assert.Equal("28.8", item[Array.IndexOf(fields, "FixPrice")]);
            Assert.Contains("water", lines);
        }
    }
}
