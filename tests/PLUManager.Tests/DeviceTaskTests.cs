using System;
using System.Data;
using System.IO;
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
            MachineItems items = new MachineItems();
            items.AddDevice().ScaleNum = num;
            if (present) Directory.CreateDirectory(TInterfaceBaseClass.Folder(num));
            return items;
        }

        private static readonly Random random = new Random();

        private static string NewScaleNum()
        {
            return random.Next(100000, 999999).ToString();
        }

        [Fact]
        public void TaskToAMissingScaleFailsWithItsMessage()
        {
            string here = NewScaleNum();
            DataTable groups = new DataTable();
            groups.Columns.Add("groupid");
            groups.Columns.Add("groupName");
            groups.Rows.Add("1", "水果");
            devices send = PublicDefine.TaskManager1.AddTask(Scale(NewScaleNum(), false), TaskOption.toWrite, DeviceInterfaceOption.diOTGroup);
            DataPackageClass.GroupPackage(send, groups);
            devices ping = PublicDefine.TaskManager1.AddTask(Scale(NewScaleNum(), false), TaskOption.toPing, DeviceInterfaceOption.diOTJiQi);
            devices pong = PublicDefine.TaskManager1.AddTask(Scale(here, true), TaskOption.toPing, DeviceInterfaceOption.diOTJiQi);
            RunTasks();

            Assert.Equal(devicestatusoption.dtoFail, send[0].Status);
            Assert.Equal(1, send[0].ErrorId);
            Assert.StartsWith("电子秤未连接", send[0].ErrorMessage);
            Assert.Equal(devicestatusoption.dtoFail, ping[0].Status);
            Assert.NotEqual("", ping[0].ErrorMessage);
            Assert.Equal(devicestatusoption.dtoOK, pong[0].Status);
            Directory.Delete(TInterfaceBaseClass.Folder(here), true);
        }

        [Fact]
        public void StopDuringARunAbortsItAndLeavesTheManagerClosed()
        {
            string num = NewScaleNum();
            DataTable units = new DataTable();
            units.Columns.Add("WeightNo");
            for (int i = 0; i < 20; i++) units.Rows.Add(i.ToString());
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
                PublicDefine.TaskManager1.OnProgress -= stop;
            }

            Assert.Equal(devicestatusoption.dtoFail, tasks[0].Status);
            Assert.Equal(2, tasks[0].ErrorId);
            Assert.Equal(devicestatusoption.dtoNULL, tasks[1].Status);
            Assert.False(File.Exists(Path.Combine(TInterfaceBaseClass.Folder(num), "UnitWeight.txt")));
            PublicDefine.TaskManager1.Stop();
            Assert.True(PublicDefine.TaskManager1.IsCloseed);
            Directory.Delete(TInterfaceBaseClass.Folder(num), true);
        }
    }
}
