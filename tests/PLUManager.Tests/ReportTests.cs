using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using velrilia;
using velveRex.Class;
using velveRex.Controls;
using Xunit;

namespace PLUManager.Tests
{
    [Collection("db")]
    public class ReportTests
    {
        private static object Call(Type type, object target, string handler)
        {
            return type.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { null, EventArgs.Empty });
        }

        private static T Field<T>(object form, string name)
        {
            return (T)typeof(TotalForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        // Opens the report form as Main does (Load) and runs its search with the scale number given.
        private static DataGridView Search(TotalForm form, string scaleNo)
        {
            Call(typeof(TotalForm), form, "TotalForm_Load");
            Field<zalvetroTextBox>(form, "ScaleNotxt").Text = scaleNo;
            Call(typeof(TotalForm), form, "button1_Click");
            return (DataGridView)Field<Control>(form, "reportViewer1").Controls[0];
        }

        private static DbClass FreshDatabaseWithScales()
        {
            DbClass.connectionString = "Data Source=" + DbClassTests.FreshDatabase();
            DbClass db = new DbClass();
            db.PostRow("insert into MachineManger (id, name, mode, comname, baudrate, host, mcvalid, ScaleNo) values (7, 'S7', 0, '', 115200, '127.0.0.1', 7, 3)");
            db.PostRow("insert into MachineManger (id, name, mode, comname, baudrate, host, mcvalid, ScaleNo) values (8, 'S8', 0, '', 115200, '127.0.0.1', 8, 4)");
            return db;
        }

        [Fact]
        public void UploadOfEachReportKindLandsInItsTableAndShowsInItsForm()
        {
            DbClass.connectionString = "Data Source=" + DbClassTests.FreshDatabase();
            DbClass db = new DbClass();
            string num = new Random().Next(100000, 999999).ToString();
            db.PostRow("insert into MachineManger (id, name, mode, comname, baudrate, host, mcvalid, ScaleNo) values (7, 'S7', 0, '', 115200, '127.0.0.1', " + num + ", 3)");
            string folder = TInterfaceBaseClass.Folder(num);
            Directory.CreateDirectory(folder);
            // each kind: its file, one record, its form and a column that shows the record
            var kinds = new[]
            {
                new { Op = DeviceInterfaceOption.diOTDanRe, File = "DanRe", Record = "PluNum\tTotalPrice\r\n12\t25.5", Form = (TotalForm)new DanForm(), Column = "plunum", Value = "12" },
                new { Op = DeviceInterfaceOption.diOTBuRe, File = "BuRe", Record = "Depart\tIsPcsFlag\r\n5\t1", Form = (TotalForm)new BuForm(), Column = "ispcsflag", Value = "计数" },
                new { Op = DeviceInterfaceOption.diOTZuRe, File = "ZuRe", Record = "group\tSaleTimes\r\n6\t9", Form = (TotalForm)new ZuForm(), Column = "groupNo", Value = "6" },
                new { Op = DeviceInterfaceOption.diOTLinRe, File = "LinRe", Record = "PCS\tPTotalPrice\r\n2\t7.5", Form = (TotalForm)new LinForm(), Column = "ptotalprice", Value = "7.5" },
                new { Op = DeviceInterfaceOption.dioTTotalRe, File = "TotalRe", Record = "SaleTotal\tTimes\r\n100.5\t4", Form = new TotalForm(), Column = "SaleTotal", Value = "100.5" },
                new { Op = DeviceInterfaceOption.dioTMonthRe, File = "MonthRe", Record = "SaleTotal\r\n300", Form = (TotalForm)new MonthForm(), Column = "saleTotal", Value = "300" },
                new { Op = DeviceInterfaceOption.dioTDayRe, File = "DayRe", Record = "Buyernum\r\n11", Form = (TotalForm)new DayForm(), Column = "buyernum", Value = "11" },
                new { Op = DeviceInterfaceOption.dioTWeekRe, File = "WeekRe", Record = "Day3\r\n40.5", Form = (TotalForm)new WeekForm(), Column = "Day3", Value = "40.5" },
                new { Op = DeviceInterfaceOption.dioTHourRe, File = "HourRe", Record = "Hour23\r\n8", Form = (TotalForm)new HourForm(), Column = "Hour23", Value = "8" },
            };
            DeviceInterfaceOption[] ticked = new DeviceInterfaceOption[kinds.Length];
            for (int i = 0; i < kinds.Length; i++)
            {
                File.WriteAllText(Path.Combine(folder, kinds[i].File + ".txt"), kinds[i].Record + "\r\n");
                ticked[i] = kinds[i].Op;
            }

            // the upload handler's path: the chosen scales, the ticked kinds, the progress view
            CommunicateWindow window = new CommunicateWindow(true);
            Call(typeof(CommunicateWindow), window, "CommunicateWindow_Load");
            Call(typeof(CommunicateWindow), window, "okbutton_Click");
            devices tasks = PublicDefine.TaskManager1.AddTask(window.Items, TaskOption.toRead, ticked);
            Call(typeof(CommunicateView), PublicDefine.CmmView, "timer1_Tick");
            for (int i = 0; i < 400 && !PublicDefine.TaskManager1.IsCloseed; i++) Thread.Sleep(50);
            Directory.Delete(folder, true);

            Assert.Equal(kinds.Length, tasks.Count);
            Assert.All(tasks, t => Assert.Equal(devicestatusoption.dtoOK, t.Status));
            foreach (var kind in kinds)
            {
                DataGridView grid = Search(kind.Form, "");
                Assert.True(1 == grid.Rows.Count, kind.Form.Name);
                Assert.Equal(kind.Value, grid.Rows[0].Cells[kind.Column].Value.ToString());
                Assert.Equal("3", grid.Rows[0].Cells["scaleNo"].Value.ToString());
            }
        }

        [Fact]
        public void ScaleNumberNarrowsTheReportAndAnUnknownOneShowsNothing()
        {
            DbClass db = FreshDatabaseWithScales();
            db.PostRow("insert into TotalReport (SaleTotal, ScaleID) values (10, '7')");
            db.PostRow("insert into TotalReport (SaleTotal, ScaleID) values (20, '8')");
            db.PostRow("insert into DanReport (plunum, scaleID) values (1, '7')");
            db.PostRow("insert into DanReport (plunum, scaleID) values (2, '8')");
            db.PostRow("insert into DanReport (plunum, scaleID) values (3, '8')");

            TotalForm total = new TotalForm();
            Assert.Equal(2, Search(total, "").Rows.Count);
            DataGridView grid = Search(total, "4");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("20", grid.Rows[0].Cells["SaleTotal"].Value.ToString());

            DanForm dan = new DanForm();
            Assert.Equal(3, Search(dan, "").Rows.Count);
            grid = Search(dan, "3");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("1", grid.Rows[0].Cells["plunum"].Value.ToString());
            Assert.Equal(0, Search(dan, "9").Rows.Count);
        }

        [Fact]
        public void DeleteEmptiesOnlyTheTickedReportTables()
        {
            DbClass db = FreshDatabaseWithScales();
            string[] tables = { "DanReport", "BuReport", "ZuReport", "LinReport", "TotalReport", "MonthReport", "DayReport", "WeekReport", "HourReport" };
            foreach (string t in tables)
                db.PostRow("insert into " + t + " (scaleID) values ('7')");

            // what the delete handler builds for the ticked BuReport and HourReport
            Assert.True(db.DeleteRows("delete from BuReport; \r\ndelete from HourReport; \r\n") > 0);
            foreach (string t in tables)
                Assert.Equal(t == "BuReport" || t == "HourReport" ? 0 : 1, db.ReadRowsCount("select * from " + t));
        }
    }
}
