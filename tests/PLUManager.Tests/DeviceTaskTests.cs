/*
 * Runs device tasks, both from Main's tool menu and straight through PublicDefine.TaskManager1.
 * The scales are only folders named by scale number through TInterfaceBaseClass.Folder: a present
 * folder behaves as a reachable scale and a missing one as an unconnected one. Menu runs answer
 * the scale chooser with AllScales, any file dialog with ChooseFile, and the task view with
 * EndTasks. Direct runs queue entries with AddTask, fill them with a DataPackageClass package, run
 * them with RunTasks, and then read each entry's Status and ErrorId. The test that made a folder
 * deletes it at its end.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using velrilia;
using velveRex.Class;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    [Collection("db")]
    public class DeviceTaskTests
    {
        // A scale of the stand-in is the folder named by its scale number; present or not.
        private static MachineItems Scale(string num, bool present)
        {
            // One device per MachineItems, with only its ScaleNum set.
            MachineItems items = new MachineItems();
            items.AddDevice().ScaleNum = num;
            if (present) Directory.CreateDirectory(TInterfaceBaseClass.Folder(num));
            return items;
        }

        // Main names the program's own database; the test then takes a fresh one holding a scale for
        // each scale number given.
        private static Main MainWithScales(params string[] nums)
        {
            // Main is made first because its constructor sets the program's own database; the
            // fresh one swapped in afterwards is what its menus then use.
            Main m = new Main();
            FreshDatabaseWithScales(nums);
            return m;
        }

        [Theory]
        [InlineData("downPrgToolStripMenuItem_Click", "scale.bin")]
        [InlineData("downFontToolStripMenuItem_Click", "font.hex")]
        public void DownloadCopiesTheChosenFileIntoTheScale(string item, string name)
        {
            string num = NewScaleNum();
            Main m = MainWithScales(num);
            Directory.CreateDirectory(TInterfaceBaseClass.Folder(num));
            string file = Path.Combine(NewFolder(), name);
            File.WriteAllText(file, "image");

            // The modal windows appear in this order: the scale chooser, then the file dialog
            // given the file, then the task view.
            WithModals(() => Call(m, item), AllScales, dialog => ChooseFile(dialog, file), EndTasks);

            Assert.Equal("image", File.ReadAllText(Path.Combine(TInterfaceBaseClass.Folder(num), name)));
            Directory.Delete(TInterfaceBaseClass.Folder(num), true);
        }

        [Theory]
        [InlineData("SyncDtToolStripMenuItem_Click", "DateTime.txt", true)]
        [InlineData("清除称单品ToolStripMenuItem_Click", "PLU.txt", false)]
        public void ToolTaskWritesOrRemovesItsFileInTheScale(string item, string name, bool written)
        {
            string num = NewScaleNum();
            Main m = MainWithScales(num);
            string file = Path.Combine(TInterfaceBaseClass.Folder(num), name);
            Directory.CreateDirectory(TInterfaceBaseClass.Folder(num));
            // For removal the file is written first, so that its deletion can be seen; for the
            // date sync the file must appear.
            if (!written) File.WriteAllText(file, "PluNum\r\n1\r\n");

            WithModals(() => Call(m, item), AllScales, EndTasks);

            // When written is true, DateTime.txt must exist afterwards; when it is false, PLU.txt
            // must be gone.
            Assert.Equal(written, File.Exists(file));
            Directory.Delete(TInterfaceBaseClass.Folder(num), true);
        }

        [Fact]
        public void CommunicationTestPassesAScaleWithAFolderAndFailsOneWithout()
        {
            string here = NewScaleNum(), gone = NewScaleNum();
            Main m = MainWithScales(here, gone);
            Directory.CreateDirectory(TInterfaceBaseClass.Folder(here));

            WithModals(() => Call(m, "cmmtestToolStripMenuItem_Click"), AllScales, EndTasks);

            // The folder is deleted before the assertions, so a failing assertion does not leave
            // it behind.
            Directory.Delete(TInterfaceBaseClass.Folder(here), true);
            // each row: task, status, progress, scale, ...
            Assert.Equal(new[] { "dtoOK", "dtoFail" }, TaskRows.Select(r => r[1]));
            // The scale column begins with the scale number and a space, and the rows follow the
            // order in which the scales were given.
            Assert.StartsWith(here + " ", TaskRows[0][3]);
            Assert.StartsWith(gone + " ", TaskRows[1][3]);
        }

        [Fact]
        public void TasksRunWithoutTheProgressViewOnceItClosed()
        {
            string num = NewScaleNum();
            Main m = MainWithScales(num);
            // The manager is kept before the menu run so that it can be put back afterwards.
            DevicesTaskManager manager = PublicDefine.TaskManager1;
            WithModals(() => Call(m, "cmmtestToolStripMenuItem_Click"), AllScales, EndTasks);

            // the closed view no longer takes this manager's events on this thread, which is not pumping
            PublicDefine.TaskManager1 = manager;
            // A ping to a present folder, run on this thread by RunTasks, must end with dtoOK.
            devices test = manager.AddTask(Scale(num, true), TaskOption.toPing, DeviceInterfaceOption.diOTJiQi);
            RunTasks();
            Assert.Equal(devicestatusoption.dtoOK, test[0].Status);
            Directory.Delete(TInterfaceBaseClass.Folder(num), true);
        }

        [Fact]
        public void TaskToAMissingScaleFailsWithItsMessage()
        {
            DataTable groups = new DataTable();
            groups.Columns.Add("groupid");
            groups.Columns.Add("groupName");
            groups.Rows.Add("1", "水果");
            // The folder for this new number is never created, so the write fails with ErrorId 1
            // and a message beginning with 电子秤未连接.
            devices send = PublicDefine.TaskManager1.AddTask(Scale(NewScaleNum(), false), TaskOption.toWrite, DeviceInterfaceOption.diOTGroup);
            DataPackageClass.GroupPackage(send, groups);
            RunTasks();

            Assert.Equal(devicestatusoption.dtoFail, send[0].Status);
            Assert.Equal(1, send[0].ErrorId);
            Assert.StartsWith("电子秤未连接", send[0].ErrorMessage);
        }

        [Fact]
        public void StopDuringARunAbortsItAndLeavesTheManagerClosed()
        {
            string num = NewScaleNum();
            DataTable units = new DataTable();
            units.Columns.Add("WeightNo");
            for (int i = 0; i < 20; i++) units.Rows.Add(i.ToString());
            // Two unit-weight entries, filled by UnitWeightPackage from 20 rows; the first
            // progress event calls Stop.
            devices tasks = PublicDefine.TaskManager1.AddTask(Scale(num, true), TaskOption.toWrite,
                DeviceInterfaceOption.diOTUnitWeight, DeviceInterfaceOption.diOTUnitWeight);
            DataPackageClass.UnitWeightPackage(tasks, units);
            EventDeviceOnProgress stop = delegate(object e, string macid, int Max, int Value) { PublicDefine.TaskManager1.Stop(); };
            PublicDefine.TaskManager1.OnProgress += stop;
            try
            {
                RunTasks();
            }
            finally
            {
                // The handler is removed in finally because TaskManager1 is shared by every test
                // in the collection.
                PublicDefine.TaskManager1.OnProgress -= stop;
            }

            Assert.Equal(devicestatusoption.dtoFail, tasks[0].Status);
            // The stopped entry fails with ErrorId 2, the second entry never starts and stays
            // dtoNULL, and no UnitWeight.txt is written.
            Assert.Equal(2, tasks[0].ErrorId);
            Assert.Equal(devicestatusoption.dtoNULL, tasks[1].Status);
            Assert.False(File.Exists(Path.Combine(TInterfaceBaseClass.Folder(num), "UnitWeight.txt")));
            // Calling Stop again after the run must leave the manager with IsClosed true.
            PublicDefine.TaskManager1.Stop();
            Assert.True(PublicDefine.TaskManager1.IsClosed);
            Directory.Delete(TInterfaceBaseClass.Folder(num), true);
        }

        [Fact]
        public void PLUUploadStoppedByItsProgressKeepsTheItemsThere()
        {
            string num = NewScaleNum();
            DbClass db = FreshDatabaseWithScales(num);
            // One existing PLU row, code 9 named 旧, that the stopped save must leave alone.
            db.PostRow("insert into PLU (lfcode, name1) values (9, '旧')");
            Directory.CreateDirectory(TInterfaceBaseClass.Folder(num));
            // Two items under a tab-separated header. Read(0) loads them from device 0, and the
            // folder is removed before saving, so the save works only from what was read.
            File.WriteAllText(Path.Combine(TInterfaceBaseClass.Folder(num), "PLU.txt"), "lfCode\tname1\r\n1\t苹果\r\n2\t香蕉\r\n");
            TPLUClass read = new TPLUClass();
            read.AddDevice(num);
            Assert.True(read.Read(0));
            Directory.Delete(TInterfaceBaseClass.Folder(num), true);

            SavePackageClass save = new SavePackageClass();
            // Terminal is set to true on the first progress event, which stops the save.
            save.OnProgress += delegate(string id, int Max, int Value, bool iStatus, ref bool Terminal) { Terminal = true; };
            Invoke(save, "PLUSave", read);
            // group_concat over every name gives only 旧, so neither item was written and the old
            // row was kept.
            Assert.Equal("旧", db.GetStr("select group_concat(name1) from PLU"));
        }
    }
}
