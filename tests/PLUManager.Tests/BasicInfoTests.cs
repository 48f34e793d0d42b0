/*
 * Drives Main's advert, receipt and QR menu handlers through their windows. It checks that each
 * message is stored in the database or an ini file and comes back when the window opens again. For
 * the advert and the receipt, it also checks that the message lands in the scale's folder when
 * sent. The constructor rebuilds the database with one scale number and creates that scale's
 * folder, and Dispose removes the folder. WithModals answers the modal windows with its callbacks
 * in the order they appear, and OnScale reads what a send wrote into the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using velrilia;
using velveRex.Class;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    /// <summary>
    /// 基本信息: the advert, receipt and QR messages, opened from Main's menu.
    /// </summary>
    [Collection("db")]
    public class BasicInfoTests : IDisposable
    {
        private readonly Main main = new Main();
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so each test has its own Main
        /// and a new scale number, and with it a folder of its own.
        /// </summary>
        private readonly string scale = NewScaleNum();

        // After Main's constructor, which names the program's own database: a fresh one with one
        // scale whose stand-in folder is there.
        public BasicInfoTests()
        {
            FreshDatabaseWithScales(scale);
            Directory.CreateDirectory(TInterfaceBaseClass.Folder(scale));
        }

        public void Dispose()
        {
            // The recursive delete also removes whatever the sends wrote into the folder;
            // Directory.Delete throws if the folder is already gone.
            Directory.Delete(TInterfaceBaseClass.Folder(scale), true);
        }

        private string OnScale(string file)
        {
            return File.ReadAllText(Path.Combine(TInterfaceBaseClass.Folder(scale), file));
        }

        [Fact]
        public void AdvertIsSavedShownAgainAndSent()
        {
            WithModals(() => Call(main, "AdValToolStripMenuItem_Click"), ad =>
            {
                // Setting DialogResult to OK closes the modal advert window, and the saved text is
                // then read straight from the AdMessage table.
                Find<TextBox>(ad, "txtMsg").Text = "今日特价";
                ad.DialogResult = DialogResult.OK;
            });
            Assert.Equal("今日特价", new DbClass().GetStr("select msg from AdMessage"));

            string shown = null;
            WithModals(() => Call(main, "AdValToolStripMenuItem_Click"), ad =>
            {
                shown = Find<TextBox>(ad, "txtMsg").Text;
                // pressed after this answer returns: the timer that answers windows does not tick inside its own tick
                ad.BeginInvoke((MethodInvoker)delegate
                {
                    // The send raises its own modal windows, first the scale chooser and then the
                    // task view, which is why AllScales and EndTasks follow; Cancel then closes
                    // the advert window after the send.
                    Call(ad, "btnSend_Click");
                    ad.DialogResult = DialogResult.Cancel;
                });
            }, AllScales, EndTasks);
            Assert.Equal("今日特价", shown);
            Assert.Contains("今日特价", OnScale("IAdMessage.txt"));
        }

        // Main shows the receipt window as it is, not as a dialog.
        private Receipt OpenReceipt()
        {
            Call(main, "ReceiptToolStripMenuItem_Click");
            // Last takes the most recently opened Receipt when more than one is listed among the
            // open forms.
            return Application.OpenForms.OfType<Receipt>().Last();
        }

        [Fact]
        public void ReceiptIsKeptInItsIniFileAndSent()
        {
            Receipt f = OpenReceipt();
            // Row 1, column 2 of the grid is what the ini file keeps as Line2 under Receipt1, as
            // the assertion below pairs them.
            Find<DataGridView>(f, "GridView1").Rows[1].Cells[2].Value = "谢谢惠顾";
            Call(f, "savebutton_Click");
            f.Close();
            // The receipt is kept in Config/Receipt.ini under the application's start folder, not
            // in the fresh database.
            inifiles ini = new inifiles(Path.Combine(Application.StartupPath, "Config", "Receipt.ini"));
            Assert.Equal("谢谢惠顾", ini.IniReadValue("Receipt1", "Line2"));

            f = OpenReceipt();
            Assert.Equal("谢谢惠顾", Find<DataGridView>(f, "GridView1").Rows[1].Cells[2].Value);
            // The send first asks for scales and then shows the task progress, so the two
            // callbacks are given in that order.
            WithModals(() => Call(f, "sendbutton_Click"), AllScales, EndTasks);
            f.Close();
            Assert.Contains("谢谢惠顾", OnScale("Receipt.txt"));
        }

        [Fact]
        public void QrMessageIsSavedAndShownAgain()
        {
            WithModals(() => Call(main, "EQToolStripMenuItem_Click"), eq =>
            {
                Find<TextBox>(eq, "txtMsg").Text = "http://shop/1";
                eq.DialogResult = DialogResult.OK;
            });
            // The QR message is only saved and read back here; nothing is sent to a scale.
            Assert.Equal("http://shop/1", new DbClass().GetStr("select msg from EqMessage"));

            string shown = null;
            WithModals(() => Call(main, "EQToolStripMenuItem_Click"), eq =>
            {
                shown = Find<TextBox>(eq, "txtMsg").Text;
                eq.DialogResult = DialogResult.Cancel;
            });
            Assert.Equal("http://shop/1", shown);
        }
    }
}
