using System;
using System.Data;
using System.IO;
using System.Threading;
using velrilia;
using velveRex.Class;
using Xunit;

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

        private static void RunAndWait()
        {
            PublicDefine.TaskManager1.Start();
            for (int i = 0; i < 200 && !PublicDefine.TaskManager1.IsCloseed; i++) Thread.Sleep(50);
            Assert.True(PublicDefine.TaskManager1.IsCloseed);
            Assert.Empty(PublicDefine.TaskManager1.Items);
        }

        [Fact]
        public void PLUTableSentLandsOnTheScale()
        {
            string num = NewScaleNum();
            DataTable dt = new DataTable();
            foreach (string c in new[] { "lfcode", "code", "name1", "price", "packagetype", "groupid", "PrintVaildDate" })
                dt.Columns.Add(c);
            dt.Rows.Add("1", "001", "苹果", "12.5", "1", "3", "True");
            dt.Rows.Add("2", "002", "香蕉", "", "0", "4", "False");
            DataTable texts = new DataTable();
            texts.Columns.Add("id");
            texts.Columns.Add("lfcode");
            texts.Columns.Add("text");
            texts.Rows.Add("1", "2", "糖\t盐\n水");

            devices tasks = PublicDefine.TaskManager1.AddTask(Scale(num, true), TaskOption.toWrite,
                DeviceInterfaceOption.diOTPLU, DeviceInterfaceOption.diOTOtherMsg, DeviceInterfaceOption.diOTIngredient, DeviceInterfaceOption.diOTDiscount);
            Assert.Equal(4, tasks.Count);
            Assert.True(DataPackageClass.PLUPackage(tasks, dt, new DbClass()));
            DataPackageClass.IngredientsPackage(tasks, texts);
            RunAndWait();
            Assert.All(tasks, t => Assert.Equal(devicestatusoption.dtoOK, t.Status));

            TPLUClass plu = new TPLUClass();
            plu.AddDevice(num);
            Assert.True(plu.Read(0));
            Assert.Equal(2, plu.Count);
            plu.Next(0);
            Assert.Equal("苹果", plu.name1);
            Assert.Equal(12.5, plu.price);
            Assert.Equal(1, plu.pricetype);
            Assert.Equal(3, plu.group);
            Assert.Equal(1, plu.PrintVaildDate);
            plu.Next(1);
            Assert.Equal("002", plu.code);
            Assert.Equal(0, plu.price);
            Assert.Equal(0, plu.PrintVaildDate);

            TIngredientClass ingredient = new TIngredientClass();
            ingredient.AddDevice(num);
            Assert.True(ingredient.Read(0));
            ingredient.Next(0);
            Assert.Equal("糖\t盐\n水", ingredient.text);
            Directory.Delete(TInterfaceBaseClass.Folder(num), true);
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
            RunAndWait();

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
                RunAndWait();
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
