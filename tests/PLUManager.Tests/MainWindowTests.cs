using System;
using System.Windows.Forms;
using velveRex.Class;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    [Collection("db")]
    public class MainWindowTests
    {
        // A fresh database holding the user "tester" with password "abc".
        static void FreshUsers()
        {
            DbClass.connectionString = "Data Source=" + DbClassTests.FreshDatabase();
            DbClass db = new DbClass();
            db.PostRow("create table if not exists User (id integer, name text, psw text)");
            db.DeleteRows("delete from User");
            db.PostRow("insert into User (id, name, psw) values (7, 'tester', 'abc')");
        }

        [Fact]
        public void LoginRefusesAWrongPassword()
        {
            FreshUsers();
            Login f = new Login();
            Find<TextBox>(f, "txtUser").Text = "tester";
            Find<TextBox>(f, "txtPsw").Text = "wrong";
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
        }

        [Fact]
        public void LockFormRefusesAWrongPassword()
        {
            PublicDefine.CurUserInfo.PassWord = "abc";
            LockForm f = new LockForm();
            Find<TextBox>(f, "txtPsw").Text = "xyz";
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
            FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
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
            Pswchange f = new Pswchange();
            Find<TextBox>(f, "txtOld").Text = "abc";
            Find<TextBox>(f, "txtNew").Text = "n1";
            Find<TextBox>(f, "txtNew2").Text = "n2";
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);   // repetition differs
            Find<TextBox>(f, "txtOld").Text = "bad";
            Find<TextBox>(f, "txtNew2").Text = "n1";
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);   // old password wrong
            Assert.Equal("abc", new DbClass().GetStr("select psw from User where name='tester'"));

            Find<TextBox>(f, "txtOld").Text = "abc";
            WithModals(() => Call(f, "btnOK_Click"), m => m.DialogResult = DialogResult.OK);
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal("n1", new DbClass().GetStr("select psw from User where name='tester'"));
            Assert.Equal("n1", PublicDefine.CurUserInfo.PassWord);
        }

        [Fact]
        public void SystemOptionReturnsThePickedLanguageOrMinusOne()
        {
            LanguageItem last = PublicDefine.language1[PublicDefine.language1.Count - 1];
            int picked = 0;
            WithModals(() => picked = new SystemOption().Execute(PublicDefine.language1[0].Id), m =>
            {
                Find<ListBox>(m, "lstLanguage").SelectedIndex = PublicDefine.language1.Count - 1;
                m.DialogResult = DialogResult.OK;
            });
            Assert.Equal(last.Id, picked);
            WithModals(() => picked = new SystemOption().Execute(last.Id), m => m.DialogResult = DialogResult.Cancel);
            Assert.Equal(-1, picked);
        }

        [Fact]
        public void MainOpensThePluEditorAfterLoginAndClosesWithoutPromptOnCancel()
        {
            Main m = new Main();
            FreshUsers();   // after the constructor, which names the program's own database
            WithModals(() => m.Show(), l =>
            {
                Find<TextBox>(l, "txtUser").Text = "tester";
                Find<TextBox>(l, "txtPsw").Text = "abc";
                Call(l, "btnOK_Click");
            });
            Assert.IsType<PLUEdit>(Find<Panel>(m, "mainp").Controls[0]);
            Assert.Equal(7, PublicDefine.CurUserInfo.Id);
            WithModals(() => m.Close(), q => q.DialogResult = DialogResult.Yes);   // the exit prompt
            Assert.True(m.IsDisposed);

            Main c = new Main();
            WithModals(() => c.Show(), l => l.DialogResult = DialogResult.Cancel);
            Application.DoEvents();
            Assert.True(c.IsDisposed);
        }
    }
}
