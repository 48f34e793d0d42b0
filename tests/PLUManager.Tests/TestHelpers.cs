using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using velveRex.Class;
using velveRex.Controls;
using Xunit;

namespace PLUManager.Tests
{
    /// <summary>
    /// Reaches the forms' non-public handlers and fields as a user's click would, and answers the
    /// modal windows they open.
    /// </summary>
    internal static class TestHelpers
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // The named method of target's type or a base type that takes args.
        internal static object Invoke(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Members).FirstOrDefault(x => x.Name == method && Takes(x, args));
                if (m != null) return m.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        private static bool Takes(MethodInfo m, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            return ps.Length == args.Length && ps.Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok);
        }

        // An event handler, called as its control raises it.
        internal static void Call(object target, string handler, object sender = null)
        {
            Invoke(target, handler, sender, EventArgs.Empty);
        }

        internal static T Field<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Answers the scale picker (CommunicateWindow) with every scale ticked.
        internal static void AllScales(Form picker)
        {
            Call(picker, "okbutton_Click");
        }

        // Runs the queued device tasks and waits for them to end.
        internal static void RunTasks()
        {
            PublicDefine.TaskManager1.Start();
            for (int i = 0; i < 200 && !PublicDefine.TaskManager1.IsClosed; i++) System.Threading.Thread.Sleep(50);
            Assert.True(PublicDefine.TaskManager1.IsClosed);
        }

        private static readonly Random random = new Random();

        // A scale number of the velrilia stand-in; its folder is TInterfaceBaseClass.Folder(number).
        internal static string NewScaleNum()
        {
            return random.Next(100000, 999999).ToString();
        }

        // A fresh database holding a scale for each scale number given.
        internal static DbClass FreshDatabaseWithScales(params string[] nums)
        {
            DbClass.connectionString = "Data Source=" + DbClassTests.FreshDatabase();
            DbClass db = new DbClass();
            for (int i = 0; i < nums.Length; i++)
                db.PostRow("insert into MachineManger (id, name, mode, comname, baudrate, host, mcvalid) values (@id, 'S', 0, '', 115200, '127.0.0.1', @mcvalid)",
                    new SQLiteParameter("@id", i + 1), new SQLiteParameter("@mcvalid", nums[i]));
            return db;
        }

        internal static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "plum-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // The texts of the progress view's rows' cells when EndTasks closed it.
        internal static string[][] TaskRows;

        // Answers the progress view Main shows for queued device tasks: waits for them to end, keeps
        // its rows and closes it. The shown view now waits on this thread's messages, so the tests
        // after it get a fresh task manager and view.
        internal static void EndTasks(Form view)
        {
            for (int i = 0; i < 400 && (PublicDefine.TaskManager1.Items.Count > 0 || !PublicDefine.TaskManager1.IsClosed); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
            TaskRows = Field<DataGridView>(view, "GridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
            view.Close();
            PublicDefine.TaskManager1 = new DevicesTaskManager();
            PublicDefine.CmmView = new CommunicateView();
        }

        // Types file into an open or save file dialog (Mono's) and presses its Open/Save button.
        internal static void ChooseFile(Form dialog, string file)
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            dialog.AcceptButton.PerformClick();
        }

        // Runs run; each modal window that opens meanwhile is handed to the next of onModal.
        internal static void WithModals(Action run, params Action<Form>[] onModal)
        {
            int next = 0;
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal && f.Visible && next < onModal.Length && f.Tag as string != "seen")
                    {
                        f.Tag = "seen";
                        onModal[next++](f);
                        return;
                    }
                }
            };
            t.Start();
            try { run(); }
            finally { t.Stop(); t.Dispose(); }
            Assert.Equal(onModal.Length, next);
        }

    }
}
