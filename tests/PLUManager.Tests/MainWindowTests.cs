/*
 * Drives the login, lock, password-change, options, database and main-window forms by calling
 * their private handlers, then checks what they wrote to the database, Config.ini and
 * PublicDefine.CurUserInfo. DbClass.connectionString is static and shared, so each test either
 * points it at a fresh database or lets Main's constructor name one. Dialogs raised by a handler
 * are answered by the lambdas passed to WithModals after the action, one lambda for each dialog in
 * the order they appear.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using velveRex.Class;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    /// <summary>
    /// xUnit runs tests in one collection one at a time, which keeps the other "db" classes from
    /// swapping the static connection string mid-test.
    /// </summary>
    [Collection("db")]
    public class MainWindowTests
    {
        // A fresh database holding the user "tester" with password "abc", kept as its hash.
        static void FreshUsers()
        {
            // Because the connection string is static, every DbClass created afterwards points at
            // this new file, including those created inside the forms.
            DbClass.connectionString = "Data Source=" + DbClassTests.FreshDatabase();
            DbClass db = new DbClass();
            // With "if not exists" and the delete that follows, the setup works whether or not the
            // fresh database already has a User table.
            db.PostRow("create table if not exists User (id integer, name text, psw text)");
            db.DeleteRows("delete from User");
            // The stored value comes from Login.Hash, so the forms can only accept "abc" by
            // verifying against the hash.
            db.PostRow("insert into User (id, name, psw) values (7, 'tester', @psw)", new SQLiteParameter("@psw", Login.Hash("abc")));
        }

        [Fact]
        public void LoginRefusesAWrongPassword()
        {
            FreshUsers();
            Login f = new Login();
            Find<TextBox>(f, "txtUser").Text = "tester";
            Find<TextBox>(f, "txtPsw").Text = "wrong";
            // The wrong password raises one message box, answered OK here, and the login form's
            // own DialogResult must stay unset.
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);
            Assert.NotEqual(DialogResult.OK, f.DialogResult);

            // This stored value is not Login.Hash output but the typed text itself, so a
            // plain-text psw column must still let its exact text log in.
            new DbClass().PostRow("update User set psw = 'a:bc'");      // a database made before passwords were hashed
            Find<TextBox>(f, "txtPsw").Text = "a:bc";
            // No WithModals wrapper here, so a successful login must not raise any dialog.
            Call(f, "btnOK_Click");
            Assert.Equal(DialogResult.OK, f.DialogResult);
        }

        [Fact]
        public void LockFormRefusesAWrongPassword()
        {
            // LockForm checks against the hash held in CurUserInfo rather than a database row, so
            // this test sets up no database.
            PublicDefine.CurUserInfo.PassWord = Login.Hash("abc");
            LockForm f = new LockForm();
            Find<TextBox>(f, "txtPsw").Text = "xyz";
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
            FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // Calling the closing handler directly with Cancel false shows the form sets Cancel
            // itself while the password has not been accepted.
            Invoke(f, "LockForm_FormClosing", f, e);
            Assert.True(e.Cancel);

            Find<TextBox>(f, "txtPsw").Text = "abc";
            Call(f, "btnOK_Click");
            Assert.Equal(DialogResult.OK, f.DialogResult);
        }

        [Fact]
        public void PasswordChangeUpdatesTheUser()
        {
            FreshUsers();
            PublicDefine.CurUserInfo.UserName = "tester";
            PublicDefine.CurUserInfo.PassWord = new DbClass().GetStr("select psw from User where name='tester'");   // as login reads it
            Pswchange f = new Pswchange();
            Find<TextBox>(f, "txtOld").Text = "abc";
            Find<TextBox>(f, "txtNew").Text = "n1";
            Find<TextBox>(f, "txtNew2").Text = "n2";
            // Each rejected attempt raises exactly one message, answered OK.
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);   // repetition differs
            Find<TextBox>(f, "txtOld").Text = "bad";
            Find<TextBox>(f, "txtNew2").Text = "n1";
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);   // old password wrong
            // Neither rejected attempt may touch the stored hash.
            Assert.True(Login.Verify("abc", new DbClass().GetStr("select psw from User where name='tester'")));

            Find<TextBox>(f, "txtOld").Text = "abc";
            // The successful change also raises a message, answered OK.
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.True(Login.Verify("n1", new DbClass().GetStr("select psw from User where name='tester'")));
            // CurUserInfo gets the new hash as well, so checks against the in-memory user, such as
            // LockForm's, take the new password.
            Assert.True(Login.Verify("n1", PublicDefine.CurUserInfo.PassWord));
        }

        [Fact]
        public void OptionsWriteThePickedLanguageToConfigIni()
        {
            Main m = new Main();
            inifiles config = new inifiles(Path.Combine(Application.StartupPath, "Config.ini"));
            // Cancelling the options dialog must leave Languageid unchanged at "0".
            WithModals(() => Call(m, "选项ToolStripMenuItem1_Click"), o => o.DialogResult = DialogResult.Cancel);
            Assert.Equal("0", config.IniReadValue("default", "Languageid"));
            try
            {
                WithModals(() => Call(m, "选项ToolStripMenuItem1_Click"), o =>
                {
                    Find<ListBox>(o, "lstLanguage").SelectedIndex = 1;
                    o.DialogResult = DialogResult.OK;
                }, restart => restart.DialogResult = DialogResult.OK);
                Assert.Equal("1", config.IniReadValue("default", "Languageid"));
            }
            finally
            {
                PublicDefine.CurrentlyLanguageId = 0;   // the other tests read Chinese
            }
        }

        [Fact]
        public void NewDatabaseGetsTheTablesAndOpeningItMakesItTheCurrentOne()
        {
            Main m = new Main();
            // This runs after Main's constructor, so the fresh file overrides whatever database
            // the constructor named.
            DbClass.connectionString = "Data Source=" + DbClassTests.FreshDatabase();
            DbClass db = new DbClass();
            // Data in the current database that must not turn up in the new file.
            db.PostRow("insert into PLU (lfcode,name1) values (1,'pear')");
            db.PostRow("create table Extra (x INTEGER)");
            string file = Path.Combine(NewFolder(), "shop.db");
            // The new-database command needs a file dialog answered with the path, then a
            // confirmation.
            WithModals(() => Call(m, "新建ToolStripMenuItem_Click"), d => ChooseFile(d, file), ok => ok.DialogResult = DialogResult.OK);
            Assert.True(File.Exists(file));
            Assert.Equal(1, db.ReadRowsCount("select * from PLU"));   // the current database stays
            try
            {
                WithModals(() => Call(m, "打开ToolStripMenuItem_Click"), d => ChooseFile(d, file));
                // db follows the static connection string, so after opening it reads shop.db: no
                // PLU rows, nothing in Extra, plus the built-in admin user and the Kg weight unit.
                Assert.Equal(0, db.ReadRowsCount("select * from PLU"));
                Assert.Equal(0, db.ReadRowsCount("select * from Extra"));
                Assert.Equal(1, db.ReadRowsCount("select * from User where name = 'admin'"));
                Assert.Equal("Kg", db.GetStr("select WeightName from WeightEx where WeightNo = 0"));
                // Main's constructor reads dbPath from Config.ini, so a later start also connects
                // to shop.db.
                new Main();                                             // the next start takes it too
                Assert.Equal("Data Source=" + file, DbClass.connectionString);
            }
            finally
            {
                // Blanking dbPath stops later Main constructors in other tests from opening
                // shop.db.
                new inifiles(Path.Combine(Application.StartupPath, "Config.ini")).IniWriteValue("db", "dbPath", "");
            }
        }

        [Fact]
        public void WindowAndTaskMenusBringBackTheFormsOpened()
        {
            Main m = new Main();
            Call(m, "组资料ToolStripMenuItem_Click");
            Call(m, "部门资料管理ToolStripMenuItem_Click");
            Panel panel = Find<Panel>(m, "mainp");
            ToolStripItemCollection window = Field<ToolStripMenuItem>(m, "WindToolStripMenuItem").DropDownItems;
            ToolStripItemCollection tasks = Field<ToolStripDropDownButton>(m, "storymenlist").DropDownItems;
            // Each opened form adds one entry to the Window menu and one to the task button,
            // giving two entries each.
            Assert.Equal(2, window.Count);
            Assert.Equal(2, tasks.Count);
            // Entry 0 belongs to the Group form opened first, and clicking it makes that form
            // mainp's first control again.
            window[0].PerformClick();
            Assert.IsType<Group>(panel.Controls[0]);
            tasks[1].PerformClick();
            Assert.IsType<Department>(panel.Controls[0]);
        }

        [Fact]
        public void MainOpensThePluEditorAfterLoginTogglesItsBarsAndClosesWithoutPromptOnCancel()
        {
            Main m = new Main();
            FreshUsers();   // after the constructor, which names the program's own database
            // Showing Main raises the login dialog, answered here by logging in with the fresh
            // user's credentials.
            WithModals(() => m.Show(), l =>
            {
                Find<TextBox>(l, "txtUser").Text = "tester";
                Find<TextBox>(l, "txtPsw").Text = "abc";
                Call(l, "btnOK_Click");
            });
            Assert.IsType<PLUEdit>(Find<Panel>(m, "mainp").Controls[0]);
            // Id 7 is the id of the row FreshUsers inserted, so login copies the user's id from
            // the database.
            Assert.Equal(7, PublicDefine.CurUserInfo.Id);
            Field<ToolStripMenuItem>(m, "tsmiTool").PerformClick();     // 视图: toolbar off
            Assert.False(Field<ToolStrip>(m, "toolStrip1").Visible);
            Field<ToolStripMenuItem>(m, "tsmiTool").PerformClick();     // on again; status bar off
            Field<ToolStripMenuItem>(m, "tsmiStatus").PerformClick();
            Assert.True(Field<ToolStrip>(m, "toolStrip1").Visible);
            Assert.False(Field<StatusStrip>(m, "statusStrip1").Visible);
            // Closing asks for confirmation, and Yes lets Main dispose.
            WithModals(() => m.Close(), q => q.DialogResult = DialogResult.Yes);   // the exit prompt
            Assert.True(m.IsDisposed);

            Main c = new Main();
            // Cancelling the login must close Main; DoEvents processes pending window messages
            // before the disposal check.
            WithModals(() => c.Show(), l => l.DialogResult = DialogResult.Cancel);
            Application.DoEvents();
            Assert.True(c.IsDisposed);
        }
    }
}
