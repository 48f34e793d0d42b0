/*
 * Uploads report files from a scale's folder through Main's Report menu and checks that each kind
 * lands in its own report table and shows in TotalForm's grid, narrowed by scale number. Each test
 * builds Main, makes a fresh database holding one scale whose mcvalid names the folder from
 * TInterfaceBaseClass.Folder, and writes tab-separated files, each with a header line and one
 * record. An upload opens three modal windows in turn, answered in order: the report-kind picker
 * (Pick), the scale picker (AllScales) and the progress view (EndTasks). Folders are removed in
 * finally blocks, so a failed upload does not leave them behind.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using velrilia;
using velveRex.Class;
using velveRex.Controls;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    /// <summary>
    /// Shares the "db" collection, so these tests never run while another test has changed the
    /// static connection string.
    /// </summary>
    [Collection("db")]
    public class ReportTests
    {
        // Ticks the report kinds named in the report-kind picker and confirms it.
        private static Action<Form> Pick(params string[] boxes)
        {
            // Controls.Find searches nested containers too, and the first match is taken, so each
            // name must match a box on the picker.
            return f =>
            {
                foreach (string box in boxes)
                    ((CheckBox)f.Controls.Find(box, true)[0]).Checked = true;
                Call(f, "btnOK_Click");
            };
        }

        // Runs the report form's search with the scale number given and returns its grid.
        private static DataGridView Search(TotalForm form, string scaleNo)
        {
            // An empty scale number lists every scale's rows; a number narrows the list to the
            // scale with that ScaleNo.
            Field<zalvetroTextBox>(form, "ScaleNotxt").Text = scaleNo;
            Call(form, "button1_Click");
            // The search results are read from the first child control of reportViewer1, which is
            // the grid.
            return (DataGridView)Field<Control>(form, "reportViewer1").Controls[0];
        }

        // Opens a report from Main's Report menu, as a click on the item does. Main is not shown
        // here, so the form's Load, which a shown window raises, is called by hand.
        private static TotalForm OpenReport(Main m, string item)
        {
            // The menu item is passed as the sender, which is how AllButton_Click knows which
            // report to open.
            Call(m, "AllButton_Click", Field<ToolStripItem>(m, item));
            // The opened report is read back as the first control of the mainp panel.
            TotalForm form = (TotalForm)Field<Panel>(m, "mainp").Controls[0];
            Call(form, "TotalForm_Load");
            return form;
        }

        // Main names the program's own database; each test then takes a fresh one holding scale 7
        // (scale number 3), whose stand-in folder is named mcvalid.
        private static DbClass FreshDatabaseWithScale(string mcvalid)
        {
            DbClass db = FreshDatabaseWithScales(mcvalid);
            // With no where clause every row changes, but the fresh database holds just this one
            // scale, so it ends up as id 7 with scale number 3.
            db.PostRow("update MachineManger set id = 7, ScaleNo = 3");
            return db;
        }

        [Fact]
        public void UploadOfEachReportKindLandsInItsTableAndShowsInItsForm()
        {
            Main m = new Main();
            string num = NewScaleNum();
            FreshDatabaseWithScale(num);
            string folder = TInterfaceBaseClass.Folder(num);
            Directory.CreateDirectory(folder);
            // each kind: its file with one record, its Report menu item, a column of its form and
            // the value it shows
            var kinds = new[]
            {
                new { File = "DanRe", Record = "PluNum\tTotalPrice\r\n12\t25.5", Item = "DanToolStripMenuItem", Column = "plunum", Value = "12" },
                new { File = "BuRe", Record = "Depart\tIsPcsFlag\r\n5\t1", Item = "DepartToolStripMenuItem", Column = "ispcsflag", Value = "计数" },
                new { File = "ZuRe", Record = "group\tSaleTimes\r\n6\t9", Item = "ZuToolStripMenuItem", Column = "groupNo", Value = "6" },
                new { File = "LinRe", Record = "PCS\tPTotalPrice\r\n2\t7.5", Item = "LinToolStripMenuItem", Column = "ptotalprice", Value = "7.5" },
                new { File = "TotalRe", Record = "SaleTotal\tTimes\r\n100.5\t4", Item = "TotalToolStripMenuItem", Column = "SaleTotal", Value = "100.5" },
                new { File = "MonthRe", Record = "SaleTotal\r\n300", Item = "MonthToolStripMenuItem", Column = "saleTotal", Value = "300" },
                new { File = "DayRe", Record = "Buyernum\r\n11", Item = "DayToolStripMenuItem", Column = "buyernum", Value = "11" },
                new { File = "WeekRe", Record = "Day3\r\n40.5", Item = "WeekToolStripMenuItem", Column = "Day3", Value = "40.5" },
                new { File = "HourRe", Record = "Hour23\r\n8", Item = "HourToolStripMenuItem", Column = "Hour23", Value = "8" },
            };
            // Each file ends with a line break after its one record.
            foreach (var kind in kinds)
                File.WriteAllText(Path.Combine(folder, kind.File + ".txt"), kind.Record + "\r\n");

            try
            {
                // All nine kinds are ticked, so one upload reads all nine files in a single run.
                WithModals(() => Call(m, "UploadDataToolStripMenuItem_Click"),
                    Pick("chkDan", "chkBu", "chkZu", "chkTotal", "chkMonth", "chkDay", "chkWeek", "chkHour", "chkLin"),
                    AllScales, EndTasks);
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            foreach (var kind in kinds)
            {
                // Each report is opened from its own menu item and searched with no scale number,
                // so exactly the one uploaded record should show.
                DataGridView grid = Search(OpenReport(m, kind.Item), "");
                Assert.True(1 == grid.Rows.Count, kind.Item);
                Assert.Equal(kind.Value, grid.Rows[0].Cells[kind.Column].Value.ToString());
                // The grid shows the scale's number 3, not its id 7, so the form maps the stored
                // scale id back to the scale's number.
                Assert.Equal("3", grid.Rows[0].Cells["scaleNo"].Value.ToString());
            }
        }

        [Fact]
        public void UploadUnderACommaDecimalCultureKeepsTheDecimals()
        {
            Main m = new Main();
            string num = NewScaleNum();
            DbClass db = FreshDatabaseWithScale(num);
            string folder = TInterfaceBaseClass.Folder(num);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "TotalRe.txt"), "SaleTotal\r\n100.5\r\n");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma for decimals, so a parse that used the current
            // culture would not read "100.5" as 100.5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                WithModals(() => Call(m, "UploadDataToolStripMenuItem_Click"), Pick("chkTotal"), AllScales, EndTasks);
            }
            finally
            {
                // The culture is restored even if the upload throws, so later tests run under the
                // usual culture.
                Thread.CurrentThread.CurrentCulture = culture;
                Directory.Delete(folder, true);
            }
            Assert.Equal(100.5, (double)db.ReadRowsDataTable("select saleTotal from TotalReport").Rows[0][0]);
        }

        [Fact]
        public void UploadThatCannotBeStoredEndsFailedWithTheError()
        {
            Main m = new Main();
            string num = NewScaleNum();
            // Dropping the table makes the upload's insert fail, which must end the task as failed
            // instead of throwing.
            FreshDatabaseWithScale(num).PostRow("drop table TotalReport");
            string folder = TInterfaceBaseClass.Folder(num);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "TotalRe.txt"), "SaleTotal\r\n100.5\r\n");
            try
            {
                WithModals(() => Call(m, "UploadDataToolStripMenuItem_Click"), Pick("chkTotal"), AllScales, EndTasks);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
            // Column 1 of the progress view's first row holds the task's status and column 6 its
            // error text, which names the missing table.
            Assert.Equal("dtoFail", TaskRows[0][1]);
            Assert.Contains("TotalReport", TaskRows[0][6]);
        }

        [Fact]
        public void ScaleNumberNarrowsTheReportAndAnUnknownOneShowsNothing()
        {
            Main m = new Main();
            DbClass db = FreshDatabaseWithScale("7");
            // A second scale with id 8 and scale number 4 gives the search something to tell apart
            // from scale 7 (number 3).
            db.PostRow("insert into MachineManger (id, name, mode, comname, baudrate, host, mcvalid, ScaleNo) values (8, 'S8', 0, '', 115200, '127.0.0.1', 8, 4)");
            // Report rows carry the scale's id in ScaleID, not its scale number.
            db.PostRow("insert into TotalReport (SaleTotal, ScaleID) values (10, '7')");
            db.PostRow("insert into TotalReport (SaleTotal, ScaleID) values (20, '8')");
            db.PostRow("insert into DanReport (plunum, scaleID) values (1, '7')");
            db.PostRow("insert into DanReport (plunum, scaleID) values (2, '8')");
            db.PostRow("insert into DanReport (plunum, scaleID) values (3, '8')");

            TotalForm total = OpenReport(m, "TotalToolStripMenuItem");
            // No number: both scales' totals show.
            Assert.Equal(2, Search(total, "").Rows.Count);
            // Number 4 belongs to id 8, so only that scale's total of 20 shows.
            DataGridView grid = Search(total, "4");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("20", grid.Rows[0].Cells["SaleTotal"].Value.ToString());

            TotalForm dan = OpenReport(m, "DanToolStripMenuItem");
            Assert.Equal(3, Search(dan, "").Rows.Count);
            // Number 3 belongs to id 7, which holds one of the three Dan rows, plunum 1.
            grid = Search(dan, "3");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("1", grid.Rows[0].Cells["plunum"].Value.ToString());
            // A number that matches no scale shows no rows, rather than falling back to showing
            // all of them.
            Assert.Equal(0, Search(dan, "9").Rows.Count);
        }

        [Fact]
        public void DeleteEmptiesOnlyTheTickedReportTables()
        {
            Main m = new Main();
            DbClass db = FreshDatabaseWithScale("7");
            string[] tables = { "DanReport", "BuReport", "ZuReport", "LinReport", "TotalReport", "MonthReport", "DayReport", "WeekReport", "HourReport" };
            // One row per report table, so each table can show whether it was emptied.
            foreach (string t in tables)
                db.PostRow("insert into " + t + " (scaleID) values ('7')");

            // After the kind picker come a confirmation, answered Yes, and a closing message,
            // answered OK, in that order.
            WithModals(() => Call(m, "AllButton_Click", Field<ToolStripItem>(m, "DelToolStripMenuItem")),
                Pick("chkBu", "chkHour"),
                confirm => confirm.DialogResult = DialogResult.Yes,
                ok => ok.DialogResult = DialogResult.OK);   // "OK": rows went
            foreach (string t in tables)
                Assert.Equal(t == "BuReport" || t == "HourReport" ? 0 : 1, db.ReadRowsCount("select * from " + t));
        }
    }
}
