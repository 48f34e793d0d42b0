/*
 * Exercises the device-management form EMachineedit, and the older Machineedit, against the
 * ScaleStandIn program. Each test starts that program with mono, waits for its first output line,
 * and kills it in Dispose before deleting its settings file. Every test gets a fresh database,
 * while the single EMachineedit is kept in a static field and reused, so tests refill its grid
 * with Display or a search before opening rows. Property edits go through TypeDescriptor, and
 * buttons are pressed by calling their handlers, with WithModals answering the modal windows.
 * Results are read back from MachineManger, the grid, or the settings file the scale program
 * writes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using velveRex.Class;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    /// <summary>
    /// The device-management form against the stand-in scale (stubs/ScaleStandIn), started for
    /// each test on 127.0.0.1:5001.
    /// </summary>
    [Collection("db")]
    public class DeviceManagementTests : IDisposable
    {
        // One device form for the run, as Main makes one: its constructor binds the configuration socket.
        private static EMachineedit devices;
        /// <summary>
        /// Standard output is redirected so the test can read the program's lines: first its
        /// start-up line, then its logged frames.
        /// </summary>
        private readonly Process scale;
        /// <summary>
        /// A new file name per instance; the scale program is given this path and writes its
        /// settings there, and Restart reads them back.
        /// </summary>
        private readonly string scaleSettings = Path.Combine(Path.GetTempPath(), "scale-" + Guid.NewGuid().ToString("N") + ".ini");

        public DeviceManagementTests()
        {
            // the search must reach this machine only
            Assert.Equal("127.0.0.1", new inifiles(Application.StartupPath + "\\Config.ini").IniReadValue("net", "SearchAddress"));
            // Each test gets its own database; the form made by an earlier test keeps using the
            // shared connection string.
            DbClass.connectionString = "Data Source=" + DbClassTests.FreshDatabase();
            string testDir = Path.GetDirectoryName(typeof(DeviceManagementTests).Assembly.Location);
            // Goes five levels up from the test assembly's folder, then down into the ScaleStandIn
            // build output under the same configuration folder name. For example, a test folder
            // ending in bin/Debug/net48 gives Debug.
            string exe = Path.Combine(testDir, "..", "..", "..", "..", "..", "stubs", "ScaleStandIn", "bin",
                new DirectoryInfo(testDir).Parent.Name, "net48", "ScaleStandIn.exe");
            // Both paths are quoted so that paths containing spaces reach the program as single
            // arguments.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + scaleSettings + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            scale = Process.Start(start);
            // ReadLine blocks until the program prints its first line; null would mean it ended
            // without printing.
            Assert.NotNull(scale.StandardOutput.ReadLine());   // listening
            // Only the first test creates and shows the form. Later tests reuse it, so its grid
            // and NewDevice carry over from earlier tests until something refills them.
            if (devices == null)
            {
                devices = new EMachineedit();
                devices.Show();
            }
        }

        public void Dispose()
        {
            // WaitForExit after Kill makes sure the process has ended before its settings file is
            // deleted.
            scale.Kill();
            scale.WaitForExit();
            File.Delete(scaleSettings);
        }

        // As the property grid sets a value: only an unlocked property takes it.
        private static void Edit(EDeviceInfo device, string property, object value)
        {
            PropertyDescriptor pd = TypeDescriptor.GetProperties(device)[property];
            // A locked property fails here, naming the property, instead of the value being set
            // anyway.
            Assert.False(pd.IsReadOnly, property);
            pd.SetValue(device, value);
        }

        // 重启 with its question answered Yes and its "重启成功！" closed; then the stand-in's settings
        // once it has logged the restart frame (the parameter frame comes before it).
        private string[] Restart()
        {
            // The first modal is the confirmation question and the second the success message; the
            // callbacks follow that order.
            WithModals(() => Call(devices, "ReStartBtn_Click"), question => question.DialogResult = DialogResult.Yes,
                done => done.DialogResult = DialogResult.OK);
            string line;
            do
            {
                // Each line is awaited for at most 10 seconds, so a program that never logs the
                // frame fails the test instead of hanging it. Lines before the one with the marker
                // are skipped.
                Task<string> next = scale.StandardOutput.ReadLineAsync();
                Assert.True(next.Wait(10000), "the stand-in got no restart frame");
                line = next.Result;
            } while (!line.Contains("0x8006"));
            return File.ReadAllLines(scaleSettings);
        }

        private static void OpenRow(int index)
        {
            DataGridView grid = Field<DataGridView>(devices, "GridView1");
            // Editbtn_Click opens the device in the row of the current cell, so making a cell of
            // that row current picks the device.
            grid.CurrentCell = grid.Rows[index].Cells[2];
            Call(devices, "Editbtn_Click");
        }

        // A device kept with its IP settings, opened in the property grid.
        private static EDeviceInfo OpenedDevice()
        {
            // Device id 1, named S1 with type id 0, is stored with SubMask, GateWay and
            // DefaultLabel as well. Display reloads the grid so that row 0 is this device.
            new DbClass().PostRow("insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid,SubMask,GateWay,DefaultLabel) Values(1,'S1',0,0,'',9600,'127.0.0.1',1,'255.255.255.0','127.0.0.1','1')");
            devices.Display();
            OpenRow(0);
            return Field<EDeviceInfo>(devices, "NewDevice");
        }

        [Fact]
        public void SearchStoresTheStandInScaleOnce()
        {
            // Searching twice must still leave one row: the second search finds the same scale and
            // must not store it again.
            Call(devices, "btnFind_Click");
            Call(devices, "btnFind_Click");

            DataTable rows = new DbClass().ReadRowsDataTable("select * from MachineManger");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("127.0.0.1", rows.Rows[0]["host"]);
            Assert.Equal("StandInScale", rows.Rows[0]["name"]);
            // These values come from what the scale program reports during the search.
            Assert.Equal("1E:30:6C:00:0D:01", rows.Rows[0]["Mac"]);
            Assert.Equal("100", rows.Rows[0]["PrinterSpeed"].ToString());
            // The grid shows the same single row.
            Assert.Equal(1, Field<DataGridView>(devices, "GridView1").Rows.Count);
        }

        [Fact]
        public void PropertyEditSavedByPostLandsInMachineManger()
        {
            // Addbtn_Click puts a new EDeviceInfo into NewDevice, which the edits below change.
            Call(devices, "Addbtn_Click");   // new device in the property grid
            EDeviceInfo device = Field<EDeviceInfo>(devices, "NewDevice");
            Edit(device, "DeviceName", "Counter 2");
            Edit(device, "Type", "电子秤");
            Edit(device, "Mode", "Ethernet");
            Edit(device, "DeviceIP", "127.0.0.1");
            Edit(device, "SubMask", "255.255.255.0");
            Edit(device, "Gateway", "127.0.0.1");
            Edit(device, "ScaleNo", "12");
            Edit(device, "PaperType", "Tagpaper");
            Edit(device, "PreprintMode", "Prespit");
            Edit(device, "PLUNameFA", "Middle");
            Edit(device, "WeiUnit", "500G");
            Edit(device, "RoundType", "3Carry");
            Edit(device, "LabelAjust", "-3mm");
            Edit(device, "IsZeroPrint", "Print");
            Edit(device, "MinWeightAllow", "Noprint");
            Edit(device, "TakePaperAlert", "On");
            Edit(device, "IsContinueTare", "No");
            Edit(device, "DefaultLabel", "5");
            Edit(device, "PrinterSpeed", "100");
            Call(devices, "savebutton_Click");
            // After the first save DeviceName is read-only, so Edit would fail if a later step
            // tried to rename the saved device.
            Assert.True(TypeDescriptor.GetProperties(device)["DeviceName"].IsReadOnly);

            // Reopening row 0 edits the device just saved, so the second save updates that row and
            // the count below stays 1.
            OpenRow(0);
            Edit(device, "PrinterSpeed", "80");
            Call(devices, "savebutton_Click");

            DataTable rows = new DbClass().ReadRowsDataTable("select * from MachineManger");
            Assert.Equal(1, rows.Rows.Count);
            DataRow row = rows.Rows[0];
            Assert.Equal("Counter 2", row["name"]);
            Assert.Equal("0", row["MachineTypeid"].ToString());
            Assert.Equal("12", row["ScaleNo"].ToString());
            string[] codes = { "PaperType", "PrePrintMode", "PluNameForceAlign", "WeiUnit", "RoundType", "LabelAjust",
                "IsZeroPrint", "MinWeightAllow", "TakePaperAlert", "IsContinueTare", "DefaultLabel", "PrinterSpeed" };
            // The chosen texts are stored as codes in these columns, in this order. PrinterSpeed
            // shows 80 from the second save, not 100, and MachineTypeid 0 is what the type 电子秤 was
            // saved as.
            Assert.Equal("1,1,1,1,2,8,1,0,1,0,5,80", string.Join(",", codes.Select(c => row[c].ToString())));
        }

        [Fact]
        public void RestartSendsTheFoundScaleItsChangedParameters()
        {
            // The search stores the scale program's device, so row 0 is that device.
            Call(devices, "btnFind_Click");
            OpenRow(0);
            EDeviceInfo device = Field<EDeviceInfo>(devices, "NewDevice");
            Edit(device, "DeviceName", "Renamed");
            Edit(device, "PrinterSpeed", "80");

            // The edits are not saved first; Restart alone must carry the new name and speed to
            // the scale.
            string[] settings = Restart();
            Assert.Contains("Name=Renamed", settings);
            Assert.Contains("PrinterSpeed=80", settings);
        }

        [Fact]
        public void RestartSendsAScaleAddedByHandItsParameters()
        {
            Call(devices, "Addbtn_Click");
            EDeviceInfo device = Field<EDeviceInfo>(devices, "NewDevice");
            // The array holds pairs of property name and value, which the loop applies in order by
            // stepping two at a time.
            string[] values = { "DeviceName", "Counter 3", "Type", "电子秤", "Mode", "Ethernet", "DeviceIP", "127.0.0.1",
                "OldDeviceIP", "127.0.0.1", "SubMask", "255.255.255.0", "Gateway", "127.0.0.1", "ScaleNo", "3",
                "PreprintMode", "Normal", "PLUNameFA", "Left", "WeiUnit", "KG", "RoundType", "1Carry", "LabelAjust", "0mm",
                "IsZeroPrint", "Noprint", "MinWeightAllow", "Noprint", "TakePaperAlert", "Off", "IsContinueTare", "No",
                "DefaultLabel", "1", "PrinterSpeed", "100" };
            for (int i = 0; i < values.Length; i += 2)
                Edit(device, values[i], values[i + 1]);

            Assert.Contains("Name=Counter 3", Restart());
        }

        [Fact]
        public void ADeviceKeptWithTheEightColumnsOfMachineeditOpensInTheGrid()
        {
            // Machineedit stores only these columns; the others take the schema's defaults
            new DbClass().PostRow("insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid) Values(1,'S1',0,0,'',9600,'127.0.0.1',1)");
            devices.Display();
            OpenRow(0);
            // The columns left out of the insert fall back to their defaults, and the device still
            // opens with its name.
            Assert.Equal("S1", Field<EDeviceInfo>(devices, "NewDevice").DeviceName);
        }

        [Fact]
        public void ADeviceWhoseTypeWasRenamedMeanwhileStaysWhenItsSaveFails()
        {
            EDeviceInfo device = OpenedDevice();
            // Type id 0 is renamed after the device was opened with the old name. The save then
            // fails with a message that is closed with OK, and the row must still be stored as S1.
            new DbClass().PostRow("update MachineType set name = '条码秤' where id = 0");
            Edit(device, "PrinterSpeed", "80");
            WithModals(() => Call(devices, "savebutton_Click"), failed => failed.DialogResult = DialogResult.OK);

            Assert.Equal("S1", new DbClass().GetStr("select name from MachineManger where id = 1"));
        }

        [Fact]
        public void AGridRowAddedIsWrittenWhenTheGridIsLeftWithYes()
        {
            OpenedDevice();
            // appendbutton_Click adds row 1 below the device; column 2 takes the name and column 3
            // the host.
            Call(devices, "appendbutton_Click");
            DataGridView grid = Field<DataGridView>(devices, "GridView1");
            grid.Rows[1].Cells[2].Value = "Counter 4";
            grid.Rows[1].Cells[3].Value = "127.0.0.2";
            // Leaving the grid asks whether to save, and Yes writes the new row to MachineManger.
            WithModals(() => Call(devices, "GridView1_Leave"), save => save.DialogResult = DialogResult.Yes);

            Assert.Equal("127.0.0.2", new DbClass().GetStr("select host from MachineManger where name = 'Counter 4'"));
        }

        [Fact]
        public void MachineeditKeepsTheSavedDevicesWhenANewRowHasNoType()
        {
            new DbClass().PostRow("insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid) Values(1,'S1',0,0,'',9600,'127.0.0.1',1)");
            // The form is never shown, so its Load handler is called directly to fill the grid.
            Machineedit form = new Machineedit();
            Call(form, "Machineedit_Load");
            Call(form, "appendbutton_Click");
            // The new row gets only a name and no type. The save then fails with a message, and S1
            // must still be the stored name afterwards.
            Field<DataGridView>(form, "GridView1").Rows[1].Cells[2].Value = "S2";
            WithModals(() => Call(form, "savebutton_Click"), failed => failed.DialogResult = DialogResult.OK);

            Assert.Equal("S1", new DbClass().GetStr("select name from MachineManger"));
        }
    }
}
