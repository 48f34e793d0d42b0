/*
 * Keeps the MachineManger table of devices and their parameters in step with a grid of devices and
 * a property grid that edits one device's full parameter set. Grid edits set pendingSave to 1 and
 * are written row by row by SPost. Property-grid edits set it to 2 and are written by Post, which
 * replaces the whole row. savebutton_Click runs whichever save is pending and then reloads the
 * grid through Display. Parameters reach a device either over the network through the
 * DeviceConfiger singleton or over the serial port sptMain, in the byte layout that GetBuffer
 * builds and sptMain_DataReceived parses, and each valid serial reply becomes a new table row.
 * Captions such as "Ethernet" or "Tagpaper" are shown to the user and stored as numeric codes:
 * Post maps captions to codes and Editbtn_Click maps them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Net;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using velveRex.Class;
using System.IO.Ports;
using velveRex.Controls;
using velrilia;
using PLUManager.FormBase;

namespace PLUManager
{
    public partial class EMachineedit : basegform
    {
        private ToolStripButton Addbtn;
        private ToolStripButton appendbutton;
        private ToolStripButton btnFind;
        /// <summary>
        /// The mode menu, rebuilt by RefreshCmmMode with one item per communication mode; each
        /// item's Tag holds the stored mode code that GetModeCaption and MenuItem_Click use.
        /// </summary>
        private ContextMenuStrip CmmModeMenuStrip;
        private Point CurPoint;
        /// <summary>
        /// Every database read and write of the form goes through this one DbClass, including the
        /// transaction that Post opens on its DataLayer1.
        /// </summary>
        private DbClass db1 = new DbClass();
        private ToolStripButton deletebutton;
        private ToolStripButton Editbtn;
        private ToolStripButton FoldBtn;
        private DataGridView GridView1;
        private ToolStripButton Initbtn;
        /// <summary>
        /// The type menu, rebuilt by RefreshMctype from the MachineType table; each item's Tag
        /// holds a type id, which GetCaption searches.
        /// </summary>
        private ContextMenuStrip MctypeMenuStrip;
        private PropertyGrid propertyGrid1;
        private ToolStripButton RefreshButton;
        private ToolStripButton ReStartBtn;
        private ToolStripButton savebutton;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        /// <summary>
        /// The one serial port used for every serial send. OpenPort re-points it at a port name,
        /// and sptMain_DataReceived reads the reply and closes it.
        /// </summary>
        private SerialPort sptMain;
        private ToolStrip toolStrip1;
        private ToolStrip toolStrip2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// All code addresses grid columns by index, in this order: 0 type caption, 1 mcvalid, 2
        /// name, 3 host, 4 serial port, 5 baud rate, 6 mode caption, 7 hidden type id, 8 hidden
        /// mode id, 9 hidden row id, 10 ScaleNo. The read-only caption columns 0 and 6 are filled
        /// by MenuItem_Click together with their hidden id columns.
        /// </summary>
        private DataGridViewTextBoxColumn Mctypelst;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewComboBoxColumn SerialPortlst;
        private DataGridViewComboBoxColumn Column4;
        private DataGridViewTextBoxColumn CommModelst;
        private DataGridViewTextBoxColumn Mctypeid;
        private DataGridViewTextBoxColumn CmmModeid;
        private DataGridViewTextBoxColumn idColumn;
        private DataGridViewTextBoxColumn Column5;
        /// <summary>
        /// The single object that the property grid edits. It is never replaced: CopyDeviceInfoData
        /// and Editbtn_Click write into it, so the grid stays bound to it. Post saves it, and
        /// GetBuffer reads its ID.
        /// </summary>
        private EDeviceInfo NewDevice = new EDeviceInfo();
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbpingbtn;
        private ToolStripButton Upbtn;
        private IContainer components = null;
        /// <summary>
        /// Used with isReadOnlyField to flip a property's ReadOnlyAttribute at run time. This locks
        /// or unlocks rows of the property grid once RefreshPropertyGrid redraws it.
        /// </summary>
        private Type typeReadOnly = typeof(ReadOnlyAttribute);
        /// <summary>
        /// The private field behind ReadOnlyAttribute.IsReadOnly: "isReadOnly" in the .NET
        /// Framework, the property's backing field in Mono.
        /// </summary>
        private static readonly string isReadOnlyField = typeof(ReadOnlyAttribute).GetField("isReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) != null ? "isReadOnly" : "<IsReadOnly>k__BackingField";
        /// <summary>
        /// Tells savebutton_Click what to write: 0 means nothing, 1 the grid rows through SPost, 2
        /// NewDevice through Post. It is static, so every instance of this form shares one value.
        /// </summary>
        private static int pendingSave = 0;
        /// <summary>
        /// Reused by CheckOnline for each row's ping; SetDeviceSocket re-points it before every
        /// ping.
        /// </summary>
        private TPLU tplu = new TPLUClass();

        /// <summary>
        /// Subscribes to the shared DeviceConfiger before calling Init on it. The handler,
        /// Configer_OnSendData, has an empty body, so data that the configurer raises is not acted
        /// on by this form.
        /// </summary>
        public EMachineedit()
        {
            InitializeComponent();
            DeviceConfiger.GetInstance().OnSendData += new DeviceConfiger.SendDataHandler(Configer_OnSendData);
            DeviceConfiger.GetInstance().Init();
        }

        /// <summary>
        /// Handles appendbutton and adds an unsaved grid row. The hidden id -1 marks the row as not
        /// yet in the table, so SPost inserts it. Mode id "0" matches the Ethernet tag from
        /// RefreshCmmMode. Empty strings rather than null keep the ToString calls in SPost and
        /// GridView1_Leave from throwing. pendingSave 1 makes Save run SPost.
        /// </summary>
        private void appendbutton_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(GridView1);
            // The header shows a 1-based row number. For example, a grid with 3 rows numbers the
            // new row 4. Display renumbers every row when it reloads.
            row.HeaderCell.Value = (GridView1.Rows.Count + 1).ToString();
            // Caption "0" with an empty hidden type id: SPost then falls back to the caption as
            // the type id. Unless a type is picked from the menu first, the row is inserted with
            // MachineTypeid 0.
            row.Cells[0].Value = "0";
            row.Cells[1].Value = "";
            row.Cells[2].Value = "";
            row.Cells[3].Value = "";
            row.Cells[4].Value = "";
            // 115200 is one of the fixed items of the baud-rate combo column, so the cell accepts
            // it.
            row.Cells[5].Value = "115200";
            row.Cells[6].Value = "Ethernet";
            row.Cells[7].Value = "";
            row.Cells[8].Value = ((int)deviceoption.doUDP).ToString();
            row.Cells[9].Value = "-1";
            row.Cells[10].Value = "1";
            GridView1.Rows.Add(row);
            // boAppend disables deletebutton. The unsaved row's id of -1 matches no table row, so
            // deleting it would only drop it from view.
            ControlButtons(ButtonOption.boAppend);
            pendingSave = 1;
        }

        /// <summary>
        /// Points dev at the device of one grid row: the machine number from column 1 as the
        /// device, the host from column 3, the port name from column 4 and the mode from hidden
        /// column 8. The baud rate is fixed at 115200, and column 5 is not read. Column 1 must be
        /// non-null because its ToString is called unguarded. A non-null column 8 must parse as an
        /// integer.
        /// </summary>
        void SetDeviceSocket(ITInterfaceBase dev, DataGridViewRow row)
        {
            // Clear comes first so that only this row's device is registered; in CheckOnline the
            // same object served the previous row.
            dev.Clear();
            dev.AddDevice(row.Cells[1].Value.ToString());
            dev.Multithreading = false;
            if (row.Cells[3].Value != null)
                dev.Host = row.Cells[3].Value.ToString();
            dev.BaudRate = 115200;
            if (row.Cells[4].Value != null)
                dev.CommName = row.Cells[4].Value.ToString();
            // Mode defaults to the Ethernet value and is replaced only when the hidden mode id is
            // present, such as a tag set by MenuItem_Click or a code loaded by Display.
            dev.Mode = (int)deviceoption.doUDP;

            if (row.Cells[8].Value != null)
                dev.Mode = int.Parse(row.Cells[8].Value.ToString());
        }

        /// <summary>
        /// Reuses the one tplu instance for every row, re-pointing it each time, so rows are pinged
        /// one after another. tplu must derive from ITInterfaceBase for the cast to succeed.
        /// </summary>
        void CheckOnline()
        {
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                DataGridViewRow row = GridView1.Rows[i];
                SetDeviceSocket((ITInterfaceBase)tplu, row);
                // A reachable device gets green text on a light background and an unreachable one
                // red text. The colours last until Display rebuilds the rows.
                if (tplu.Ping())
                {
                    row.DefaultCellStyle.BackColor = Color.FromName("PeachPuff");
                    row.DefaultCellStyle.ForeColor = Color.Green;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = Color.FromName("Info");
                    row.DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Handles Addbtn and starts a new device in the property grid. pendingSave 2 makes Save
        /// run Post.
        /// </summary>
        private void Addbtn_Click(object sender, EventArgs e)
        {
            // Copying defaults into NewDevice, instead of assigning a new object, keeps the
            // property grid on the same instance. Post treats an ID of 0 as a new device and
            // assigns it the next id.
            CopyDeviceInfoData(new EDeviceInfo());
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(NewDevice);
            foreach (PropertyDescriptor pd in pdc)
            {
                // MACAddress, Mcvalid and PreprintLen stay locked. PreprintLen is unlocked only by
                // propertyGrid1_PropertyValueChanged, when the printer mode is set to something
                // other than Normal.
                if (pd.Name != "MACAddress" && pd.Name != "Mcvalid" && pd.Name != "PreprintLen")
                {
                    // Writes the private field of the ReadOnlyAttribute instance that this
                    // property's attribute collection returns. The property grid then treats the
                    // property as editable after the next refresh.
                    typeReadOnly.GetField(isReadOnlyField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.CreateInstance)
                    .SetValue(pd.Attributes[typeReadOnly], false);
                }
            }
            RefreshPropertyGrid();
            ControlButtons(ButtonOption.boAdd);
            pendingSave = 2;
        }

        /// <summary>
        /// Handles a click on an item of either menu. The item's Text becomes the visible caption
        /// and its Tag the hidden id, chosen by the column of the current cell: a type goes into
        /// columns 0 and 7, a mode into columns 6 and 8. With any other current column nothing
        /// changes.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            // RefreshMctype and RefreshCmmMode add only ToolStripButton items to the two menus, so
            // the cast holds for every item they create.
            ToolStripButton cmd = (ToolStripButton)sender;
            DataGridViewRow row = GridView1.CurrentRow;
            if (row == null)
            {
                return;
            }
            switch (GridView1.CurrentCell.ColumnIndex)
            {
                case 0:
                    row.Cells[0].Value = cmd.Text;
                    row.Cells[7].Value = cmd.Tag.ToString();
                    break;
                case 6:
                    row.Cells[6].Value = cmd.Text;
                    row.Cells[8].Value = cmd.Tag.ToString();
                    break;
            }
        }

        /// <summary>
        /// The search dialog is modal, so the menus and the grid are reloaded only after it closes.
        /// The grid then shows the table as it stands after the search.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            OpenSearchForm("");
            RefreshMctype();
            Display();
        }

        /// <summary>
        /// Reports whether CRC16.DataCRC accepts the block, passing the whole array length. For a
        /// reply from sptMain_DataReceived that length is 116. Any exception counts as a failed
        /// check, so the caller never sees one.
        /// </summary>
        private bool CheckData(byte[] arrTemp)
        {
            bool bflag = true;
            try
            {
               
                    if (!CRC16.DataCRC(ref arrTemp, (byte)(arrTemp.Length)))
                    {
                        bflag = false;
                    }
            }
            catch
            {
                bflag = false;
            }
            return bflag;
        }

        /// <summary>
        /// Sets the enabled state of four buttons (delete, append, add and edit) for one UI state;
        /// savebutton and the other buttons are left alone. boAppend disables delete, boEdit leaves
        /// only edit enabled, boAEdit disables add, boAdd disables edit, and boNull enables all
        /// four.
        /// </summary>
        private void ControlButtons(ButtonOption mode)
        {
            switch (mode)
            {
                case ButtonOption.boAppend:
                    this.deletebutton.Enabled = false;
                    this.appendbutton.Enabled = true;
                    this.Addbtn.Enabled = true;
                    this.Editbtn.Enabled = true;
                    return;

                case ButtonOption.boEdit:
                    this.appendbutton.Enabled = false;
                    this.Addbtn.Enabled = false;
                    this.Editbtn.Enabled = true;
                    this.deletebutton.Enabled = false;
                    return;

                case ButtonOption.boAEdit:
                    this.deletebutton.Enabled = true;
                    this.appendbutton.Enabled = true;
                    this.Addbtn.Enabled = false;
                    this.Editbtn.Enabled = true;
                    return;

                case ButtonOption.boAdd:
                    this.deletebutton.Enabled = true;
                    this.appendbutton.Enabled = true;
                    this.Addbtn.Enabled = true;
                    this.Editbtn.Enabled = false;
                    return;

                case ButtonOption.boNull:
                    this.Editbtn.Enabled = true;
                    this.appendbutton.Enabled = true;
                    this.Addbtn.Enabled = true;
                    this.deletebutton.Enabled = true;
                    return;
            }
        }
        private enum ButtonOption
        {
            boAppend,
            boEdit,
            boAEdit,
            boAdd,
            boNull
        }

        /// <summary>
        /// Copies every property of objNewDeviceInfo into NewDevice by name through reflection, so
        /// the object bound to the property grid stays the same and only its values change.
        /// Property names come from NewDevice's descriptors and are looked up on the source's own
        /// type. A null source leaves NewDevice as it was.
        /// </summary>
        private void CopyDeviceInfoData(EDeviceInfo objNewDeviceInfo)
        {
            if (objNewDeviceInfo != null)
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(NewDevice);
                foreach (PropertyDescriptor pd in pdc)
                {
                    NewDevice.GetType().GetProperty(pd.Name).SetValue(NewDevice, objNewDeviceInfo.GetType().GetProperty(pd.Name).GetValue(objNewDeviceInfo, null), null);
                }
            }
        }

        /// <summary>
        /// Deletes the table rows behind the selected grid rows, matched by the hidden id column.
        /// Display runs whether or not the user confirms, so the grid is rebuilt from the table
        /// either way and any unsaved rows are dropped from view.
        /// </summary>
        private void deletebutton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("DeleteMessage", "确定要删除?"), PublicDefine.translatelanguage1.GetMsg("DeleteHint", "删除提示"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The count is taken once, and each delete goes straight to the table. The grid
                // itself is not touched until Display, so the selection stays the same while the
                // loop runs.
                int selectedCount = this.GridView1.SelectedRows.Count;
                if (selectedCount > 0) //选中行数
                {
                    for (int i = 0; i < selectedCount; i++)
                    {
                        db1.DeleteRows("delete from MachineManger where id = " + ToSqlInteger(GridView1.SelectedRows[i].Cells["idColumn"].Value));
                    }
                }
            }
            this.Display();
        }

        /// <summary>
        /// Rebuilds the grid from MachineManger, ordered by id. When needed it first moves to the
        /// UI thread, because sptMain_DataReceived calls it from the serial port's event thread.
        /// Each rebuild replaces every row, so unsaved rows and the row colours from CheckOnline
        /// are lost, and the headers are numbered again from 1.
        /// </summary>
        public void Display()
        {
            if (this.GridView1.InvokeRequired)
            {
                DisplayCallback d = new DisplayCallback(Display);
                // Invoke blocks until the UI thread has run Display, so the caller continues only
                // after the grid is filled.
                this.Invoke(d, new object[0]);
            }
            else
            {
                this.GridView1.Rows.Clear();
                DataTable DBSetTemp = db1.ReadRowsDataTable("select * from MachineManger order by id");
                for (int i = 0; i < DBSetTemp.Rows.Count; i++)
                {
                    DataRow row = DBSetTemp.Rows[i];
                    DataGridViewRow rowGrid = new DataGridViewRow();
                    rowGrid.CreateCells(this.GridView1);
                    rowGrid.HeaderCell.Value = (i + 1).ToString();
                    // GetCaption and GetModeCaption fall back to the raw id when their menu has no
                    // matching tag, so the menus should be filled before this runs. Initbtn_Click
                    // and Upbtn_Click compare column 6 with the caption "Ethernet" or
                    // "Serialport".
                    rowGrid.Cells[0].Value = GetCaption(row["MachineTypeid"].ToString());
                    rowGrid.Cells[1].Value = row["mcvalid"].ToString();
                    rowGrid.Cells[2].Value = row["name"].ToString();
                    rowGrid.Cells[3].Value = row["host"].ToString();
                    string strTemp = row["comname"].ToString();
                    // The serial-port column is a combo box listing the ports that InitData found.
                    // A stored name that is not in that list, such as a port absent on this
                    // machine, is left out, and the cell stays empty.
                    if (this.SerialPortlst.Items.IndexOf(strTemp) != -1)
                    {
                        rowGrid.Cells[4].Value = strTemp;
                    }
                    // Column 5 is also a combo box, with fixed items from 9600 to 115200; the
                    // stored value is put in as it is.
                    rowGrid.Cells[5].Value = row["baudrate"].ToString();
                    rowGrid.Cells[6].Value = GetModeCaption(row["mode"].ToString());
                    rowGrid.Cells[7].Value = row["MachineTypeid"].ToString();
                    rowGrid.Cells[8].Value = row["mode"].ToString();
                    // The hidden id ties the grid row to its table row for SPost, Editbtn_Click
                    // and deletebutton_Click.
                    rowGrid.Cells[9].Value = row["id"].ToString();
                    //秤号
                    rowGrid.Cells[10].Value = row["ScaleNo"].ToString();
                    this.GridView1.Rows.Add(rowGrid);
                }
            }
        }
        private delegate void DisplayCallback();

        /// <summary>
        /// Disposes the designer container, which holds the two menus and sptMain.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void EMachineedit_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void EMachineedit_Load(object sender, EventArgs e)
        {
            // Menus and serial ports before the grid is filled, then the property grid on the
            // device being edited, shown beside the list.
            InitData();
            SetPropertyGridObject(NewDevice);
            // Showing the parameter panel also hides appendbutton and shows Upbtn, Addbtn, Editbtn
            // and Initbtn, which the designer creates hidden.
            ShowParaW(true);
        }

        /// <summary>
        /// Builds the 275-byte parameter packet for the device whose id is NewDevice.ID. It reads
        /// the stored row, not NewDevice's own values, so the row must be saved first;
        /// ReStartBtn_Click saves before it calls this. The packet is a fixed 17-byte header, then
        /// fields from offset 17, zero padding, and a 2-byte checksum at offsets 273 and 274. It
        /// returns null when NewDevice is null or no row has that id. sptMain_DataReceived parses
        /// the same field order from offset 17.
        /// </summary>
        private byte[] GetBuffer()
        {
            // 275 is 17 header bytes, 256 parameter bytes and 2 checksum bytes. arrbparaTemp holds
            // the 256 parameter bytes plus 2 for the checksum routine.
            byte[] buffer = new byte[275];
            byte[] arrbparaTemp = new byte[258];
            if (NewDevice != null)
            {
                int m = 0;
                // Fixed header bytes at offsets 0 to 16; they do not come from the database.
                buffer[m++] = 3;
                buffer[m++] = 0;
                buffer[m++] = 0;
                buffer[m++] = 0;
                buffer[m++] = 0;
                buffer[m++] = 0;
                buffer[m++] = 11;
                buffer[m++] = 128;
                buffer[m++] = 5;
                buffer[m++] = 0;
                buffer[m++] = 0;
                buffer[m++] = 0;
                buffer[m++] = 0;
                buffer[m++] = 1;
                buffer[m++] = 2;
                buffer[m++] = 147;
                buffer[m++] = 4;
                String strSql = "select * from MachineManger where id ='" + NewDevice.ID + "'";
                DataTable db = db1.ReadRowsDataTable(strSql);
                if (db.Rows.Count > 0)
                {
                    // Machine number, 8 bytes at offsets 17 to 24. An empty mcvalid becomes 0, so
                    // all eight bytes are zero. BitConverter's bytes pass through
                    // ScaleConverter.ReverseBytes, and sptMain_DataReceived reads the field back
                    // with NetworkToHostOrder.
                    byte[] arrtemp = ScaleConverter.ReverseBytes(BitConverter.GetBytes(Int64.Parse(db.Rows[0]["mcvalid"].ToString().Equals("") ? "0" : db.Rows[0]["mcvalid"].ToString())));
                    Array.Copy(arrtemp, 0, buffer, m, arrtemp.Length);
                    m += 8;
                    // Name in the system default encoding, in a 60-byte slot at offsets 25 to 84.
                    // m always advances by 60, so a shorter name leaves zero bytes after it, which
                    // sptMain_DataReceived cuts off at the first zero.
                    arrtemp = Encoding.Default.GetBytes(db.Rows[0]["name"].ToString());
                    Array.Copy(arrtemp, 0, buffer, m, arrtemp.Length);
                    m += 60;
                    // Host as 4 bytes at offsets 85 to 88; an empty host is sent as 0.0.0.0.
                    arrtemp = ScaleConverter.IpToBytes(db.Rows[0]["host"].ToString().Equals("") ? "0.0.0.0" : db.Rows[0]["host"].ToString());
                    Array.Copy(arrtemp, 0, buffer, m, arrtemp.Length);
                    m += 4;
                    // Baud rate as a 4-byte integer at offsets 89 to 92, for example 115200.
                    // Convert.ToInt32 throws on an empty value.
                    arrtemp = ScaleConverter.ReverseBytes(BitConverter.GetBytes(Convert.ToInt32(db.Rows[0]["baudrate"].ToString())));
                    Array.Copy(arrtemp, 0, buffer, m, arrtemp.Length);
                    m += 4;
                    // Scale number as 2 bytes at offsets 93 and 94. It must fit a 16-bit signed
                    // integer, for example 1, or Convert.ToInt16 throws.
                    arrtemp = ScaleConverter.ReverseBytes(BitConverter.GetBytes(Convert.ToInt16(db.Rows[0]["ScaleNo"].ToString())));
                    Array.Copy(arrtemp, 0, buffer, m, arrtemp.Length);
                    m += 2;
                    // Eleven one-byte fields occupy offsets 95 to 105. Each database value must be
                    // a whole number from 0 to 255. Convert.ToByte throws outside that range, and
                    // int.Parse throws on an empty value; an empty PreprintLen is sent as 0.
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["PaperType"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["DefaultLabel"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["LcdDensity"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["PreprintMode"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["PreprintLen"].ToString().Equals("") ? "0" : db.Rows[0]["PreprintLen"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["PluNameForceAlign"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["IsZeroPrint"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["AmountDotBits"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["InputDotBits"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["WeiUnit"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["LabelAjust"].ToString()));
                    // MAC address at offsets 106 to 111. The colons are stripped before the hex
                    // conversion, so a stored "00:11:22:33:44:55" becomes twelve hex digits and
                    // six bytes.
                    arrtemp = ScaleConverter.HexStr2ByteArr(db.Rows[0]["Mac"].ToString().Replace(":", ""));
                    Array.Copy(arrtemp, 0, buffer, m, arrtemp.Length);
                    m += 6;
                    arrtemp = ScaleConverter.IpToBytes(db.Rows[0]["SubMask"].ToString().Equals("") ? "0.0.0.0" : db.Rows[0]["SubMask"].ToString());
                    Array.Copy(arrtemp, 0, buffer, m, arrtemp.Length);
                    m += 4;
                    arrtemp = ScaleConverter.IpToBytes(db.Rows[0]["Gateway"].ToString().Equals("") ? "0.0.0.0" : db.Rows[0]["Gateway"].ToString());
                    Array.Copy(arrtemp, 0, buffer, m, arrtemp.Length);
                    m += 4;
                    // Eleven more one-byte fields at offsets 120 to 130, under the same 0-to-255
                    // rule. Bytes 131 to 272 stay zero.
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["RoundType"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["RoundBits"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["YearBit"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["PackageWeightPercent"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["PackagePricePercent"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["PrinterDesity"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["PrinterSpeed"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["MinWeightAllow"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["TakePaperAlert"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["IsContinueTare"].ToString()));
                    buffer[m++] = Convert.ToByte(int.Parse(db.Rows[0]["DisplayTimeOut"].ToString()));
                    // The checksum covers offsets 17 to 272 only, not the header. Those 256 bytes
                    // are copied out, ConCRC is given length 256 on the 258-byte array, and that
                    // array's last two bytes become the packet's last two.
                    Array.Copy(buffer, 17, arrbparaTemp, 0, 256);
                    CRC16.ConCRC(ref arrbparaTemp, 256);
                    buffer[buffer.Length - 1] = arrbparaTemp[arrbparaTemp.Length - 1];
                    buffer[buffer.Length - 2] = arrbparaTemp[arrbparaTemp.Length - 2];
                    return buffer;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Finds the type menu item whose Tag equals idx and returns its Text. With no match, or an
        /// empty menu, the id itself is returned, so an unknown id "3" is shown as 3. Every item
        /// needs a Tag, because Tag.ToString is called on each.
        /// </summary>
        private string GetCaption(string idx)
        {
            for (int i = 0; i < this.MctypeMenuStrip.Items.Count; i++)
            {
                ToolStripItem cmd = this.MctypeMenuStrip.Items[i];
                if (cmd.Tag.ToString() == idx)
                {
                    return cmd.Text;
                }
            }
            return idx;
        }

        /// <summary>
        /// The same lookup for the mode menu: the tag of "Ethernet" or "Serialport" gives that
        /// caption, and any other stored mode is shown as its raw number.
        /// </summary>
        private string GetModeCaption(string idx)
        {
            for (int i = 0; i < this.CmmModeMenuStrip.Items.Count; i++)
            {
                ToolStripItem cmd = this.CmmModeMenuStrip.Items[i];
                if (cmd.Tag.ToString() == idx)
                {
                    return cmd.Text;
                }
            }
            return idx;
        }

        private string GetLocalIpAddress()
        {
            string strRet = LocalPC.GetLocalIP();
            if (strRet.Equals(""))
            {
                strRet = "127.0.0.1";
            }
            return strRet;
        }

        /// <summary>
        /// Asks whether to save and returns true only when the user answers No.
        /// </summary>
        private bool UserDeclinedSave()
        {
            bool bret = false;
            if (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("SaveAsAsk", "Save?"), PublicDefine.translatelanguage1.GetMsg("SaveBoxTitle", "Save"), MessageBoxButtons.YesNo) == DialogResult.No)
            {
                bret = true;
            }
            return bret;
        }

        /// <summary>
        /// Opens the type or mode menu at the last mouse-down point, CurPoint, which is in grid
        /// coordinates. pendingSave 1 is set even when there is no current row.
        /// </summary>
        private void GridView1_DoubleClick(object sender, EventArgs e)
        {
            if (this.GridView1.CurrentRow != null)
            {
                switch (GridView1.CurrentCell.ColumnIndex)
                {
                    case 0:
                        // The menu is rebuilt before each show so that it matches the MachineType
                        // table as it is now.
                        RefreshMctype();
                        MctypeMenuStrip.Show(GridView1, CurPoint);
                        break;
                    case 6:
                        RefreshCmmMode();
                        CmmModeMenuStrip.Show(GridView1, CurPoint);
                        break;
                }
                // boEdit leaves only Editbtn enabled until a save or a refresh resets the buttons.
                ControlButtons(ButtonOption.boEdit);
            }
            pendingSave = 1;
        }

        /// <summary>
        /// Runs when focus leaves the grid. It offers to save only when the grid holds more rows
        /// than the table and the last row has a name, for example 3 stored devices and 4 grid rows
        /// after appendbutton_Click with a name typed in. The last row's name cell must not be
        /// null, because its ToString is called unguarded.
        /// </summary>
        private void GridView1_Leave(object sender, EventArgs e)
        {
            if ((db1.ReadRowsCount("select * from MachineManger order by id") < this.GridView1.Rows.Count) && (!string.IsNullOrEmpty(this.GridView1.Rows[this.GridView1.Rows.Count - 1].Cells[2].Value.ToString())))
            {
                // UserDeclinedSave returns true for No, so SPost writes the grid rows on Yes; the
                // grid is then reloaded as Save does, so the new rows carry their ids.
                if (!this.UserDeclinedSave())
                {
                    this.SPost();
                    this.Display();
                }
            }
        }

        /// <summary>
        /// Keeps the pointer position for the menus opened by a double-click and by Editbtn_Click.
        /// </summary>
        private void GridView1_MouseDown(object sender, MouseEventArgs e)
        {
            CurPoint = e.Location;
        }

        /// <summary>
        /// Sends a fixed parameter image to the device of the current row, asks for its parameters
        /// through Upbtn_Click, then sends the same fixed sequence that ReStartBtn_Click sends
        /// after its parameters. The mode caption in column 6 chooses the route: "Ethernet" sends
        /// by IP through DeviceConfiger, and "Serialport" opens the port from column 4 with
        /// OpenPort. With any other caption nothing is sent, yet Upbtn_Click still runs and success
        /// is reported.
        /// </summary>
        private void Initbtn_Click(object sender, EventArgs e)
        {
            string stringip = "";
            string stringcom = "";
            string stringbau = "";
            DataGridViewRow row = this.GridView1.CurrentRow;

            // Fixed bytes, the same for every device; only the route depends on the row.
            string str = "03 00 00 00 00 00 0b 80 05 00 00 00 00 01 02 93 04 00 00 00 00 00 00 00 00 42 4c 53 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 c0 a8 01 62 00 00 25 80 00 00 01 01 01 00 20 00 00 02 02 00 00 08 00 38 63 07 43 ff ff ff 00 c0 a8 01 01 04 02 00 01 01 02 64 00 00 00 3c 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 f0 98";
            byte[] arr = ScaleConverter.HexStr2ByteArr(str);


            if (row != null)
            {
                if (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("InitAsAsk", "确定要初始化?"), PublicDefine.translatelanguage1.GetMsg("InitHint", "初始化提示"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        // A null caption throws here, and the catch below reports it as a failed
                        // initialisation.
                        if (row.Cells[6].Value.ToString() == "Ethernet")
                        {
                            stringip = row.Cells[3].Value.ToString();
                            if (!string.IsNullOrEmpty(stringip))
                            {
                                DeviceConfiger.GetInstance().SendDataByIP(arr, stringip);
                            }
                        }
                        else if (row.Cells[6].Value.ToString() == "Serialport")
                        {
                            stringcom = row.Cells[4].Value.ToString();
                            stringbau = row.Cells[5].Value.ToString();
                            // The baud rate must be non-empty, although OpenPort always opens at
                            // 9600 whatever it holds.
                            if (!string.IsNullOrEmpty(stringcom) && !string.IsNullOrEmpty(stringbau))
                            {
                                if (OpenPort(stringcom))
                                {
                                    SendData(arr);
                                }
                            }
                        }
                        // Upbtn_Click reloads the grid with Display, and for a serial device its
                        // own OpenPort call reopens the port. The next OpenPort closes it and
                        // opens it again before sending.
                        Upbtn_Click(sender, e);
                        string str1 = "03 FF FF FF FF 00 0B 80 06 00 00 00 00 00 00 8D 04";
                        byte[] arr1 = ScaleConverter.HexStr2ByteArr(str1);
                        if (row.Cells[6].Value.ToString() == "Ethernet")
                        {
                            stringip = row.Cells[3].Value.ToString();
                            if (!string.IsNullOrEmpty(stringip))
                            {
                                DeviceConfiger.GetInstance().SendDataByIP(arr1, stringip);
                            }
                        }
                        else if (row.Cells[6].Value.ToString() == "Serialport")
                        {
                            stringcom = row.Cells[4].Value.ToString();
                            stringbau = row.Cells[5].Value.ToString();
                            if (!string.IsNullOrEmpty(stringcom) && !string.IsNullOrEmpty(stringbau))
                            {
                                if (OpenPort(stringcom))
                                {
                                    SendData(arr1);
                                }
                            }
                        }

                        // Success is shown once the sends return; no reply from the device is
                        // awaited.
                        MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("InitOK", "初始化成功！"));
                    }
                    catch
                    {
                        MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("InitFail", "初始化失败！"));
                    }
                }
            }
        }

        /// <summary>
        /// Fills both menus before the grid so that Display can turn stored ids into captions. It
        /// then lists this machine's serial port names as the items of the port column, which
        /// Display checks each stored port against.
        /// </summary>
        private void InitData()
        {
            RefreshCmmMode();
            RefreshMctype();
            SerialPortlst.Items.Clear();
            string[] ary = SerialPort.GetPortNames();
            for (int i = 0; i < ary.Length; i++)
            {
                SerialPortlst.Items.Add(ary[i]);
            }
        }

        /// <summary>
        /// Designer code. Upbtn, Addbtn, Editbtn and Initbtn start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();

            this.MctypeMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CmmModeMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.FoldBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ReStartBtn = new System.Windows.Forms.ToolStripButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.Mctypelst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialPortlst = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CommModelst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mctypeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CmmModeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.appendbutton = new System.Windows.Forms.ToolStripButton();
            this.deletebutton = new System.Windows.Forms.ToolStripButton();
            this.savebutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.RefreshButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Upbtn = new System.Windows.Forms.ToolStripButton();
            this.Addbtn = new System.Windows.Forms.ToolStripButton();
            this.Editbtn = new System.Windows.Forms.ToolStripButton();
            this.Initbtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFind = new System.Windows.Forms.ToolStripButton();
            this.sptMain = new System.IO.Ports.SerialPort(this.components);
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbpingbtn = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MctypeMenuStrip
            // 
            this.MctypeMenuStrip.Name = "contextMenuStrip1";
            this.MctypeMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // CmmModeMenuStrip
            // 
            this.CmmModeMenuStrip.Name = "CmmModeMenuStrip";
            this.CmmModeMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.propertyGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip2);
            this.splitContainer1.Panel1Collapsed = true;
            this.splitContainer1.Panel1MinSize = 250;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(884, 401);
            this.splitContainer1.SplitterDistance = 290;
            this.splitContainer1.TabIndex = 4;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ControlDark;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 40);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid1.Size = new System.Drawing.Size(290, 60);
            this.propertyGrid1.TabIndex = 23;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FoldBtn,
            this.toolStripSeparator2,
            this.ReStartBtn});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStrip2.Size = new System.Drawing.Size(290, 40);
            this.toolStrip2.TabIndex = 15;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // FoldBtn
            // 
            this.FoldBtn.Image = global::velveRex.PLUManager.ResourceImages.Folder;
            this.FoldBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FoldBtn.Name = "FoldBtn";
            this.FoldBtn.Size = new System.Drawing.Size(65, 37);
            this.FoldBtn.Text = "收缩/展开";
            this.FoldBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.FoldBtn.ToolTipText = "收缩/展开";
            this.FoldBtn.Click += new System.EventHandler(this.FoldBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // ReStartBtn
            // 
            this.ReStartBtn.Image = global::velveRex.PLUManager.ResourceImages.Search_text;
            this.ReStartBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ReStartBtn.Name = "ReStartBtn";
            this.ReStartBtn.Size = new System.Drawing.Size(36, 37);
            this.ReStartBtn.Text = "重启";
            this.ReStartBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ReStartBtn.Click += new System.EventHandler(this.ReStartBtn_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.GridView1);
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer2.Panel2Collapsed = true;
            this.splitContainer2.Size = new System.Drawing.Size(884, 401);
            this.splitContainer2.SplitterDistance = 360;
            this.splitContainer2.TabIndex = 0;
            // 
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Mctypelst,
            this.Column3,
            this.Column1,
            this.Column2,
            this.SerialPortlst,
            this.Column4,
            this.CommModelst,
            this.Mctypeid,
            this.CmmModeid,
            this.idColumn,
            this.Column5});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Location = new System.Drawing.Point(0, 40);
            this.GridView1.Name = "GridView1";
            this.GridView1.RowHeadersWidth = 60;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.Size = new System.Drawing.Size(884, 361);
            this.GridView1.TabIndex = 15;
            this.GridView1.DoubleClick += new System.EventHandler(this.GridView1_DoubleClick);
            this.GridView1.Leave += new System.EventHandler(this.GridView1_Leave);
            this.GridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView1_MouseDown);
            // 
            // Mctypelst
            // 
            this.Mctypelst.DataPropertyName = "text";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Silver;
            this.Mctypelst.DefaultCellStyle = dataGridViewCellStyle1;
            this.Mctypelst.HeaderText = "类别";
            this.Mctypelst.Name = "Mctypelst";
            this.Mctypelst.ReadOnly = true;
            this.Mctypelst.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Mctypelst.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "机号";
            this.Column3.Name = "Column3";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "名称";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "IP地址";
            this.Column2.Name = "Column2";
            this.Column2.Width = 150;
            // 
            // SerialPortlst
            // 
            this.SerialPortlst.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.SerialPortlst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SerialPortlst.HeaderText = "串口名称";
            this.SerialPortlst.Name = "SerialPortlst";
            this.SerialPortlst.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SerialPortlst.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column4
            // 
            this.Column4.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Column4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column4.HeaderText = "波特率";
            this.Column4.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // CommModelst
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Silver;
            this.CommModelst.DefaultCellStyle = dataGridViewCellStyle2;
            this.CommModelst.HeaderText = "通讯模式";
            this.CommModelst.Name = "CommModelst";
            this.CommModelst.ReadOnly = true;
            this.CommModelst.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Mctypeid
            // 
            this.Mctypeid.HeaderText = "Mctypeid";
            this.Mctypeid.Name = "Mctypeid";
            this.Mctypeid.Visible = false;
            // 
            // CmmModeid
            // 
            this.CmmModeid.HeaderText = "CmmModeid";
            this.CmmModeid.Name = "CmmModeid";
            this.CmmModeid.Visible = false;
            // 
            // idColumn
            // 
            this.idColumn.HeaderText = "Column3";
            this.idColumn.Name = "idColumn";
            this.idColumn.Visible = false;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "秤号";
            this.Column5.Name = "Column5";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appendbutton,
            this.deletebutton,
            this.savebutton,
            this.toolStripSeparator5,
            this.RefreshButton,
            this.toolStripSeparator4,
            this.Upbtn,
            this.Addbtn,
            this.Editbtn,
            this.Initbtn,
            this.toolStripSeparator1,
            this.btnFind,
            this.toolStripSeparator3,
            this.tsbpingbtn});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStrip1.Size = new System.Drawing.Size(884, 40);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // appendbutton
            // 
            this.appendbutton.Image = global::velveRex.PLUManager.ResourceImages.Add;
            this.appendbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.appendbutton.Name = "appendbutton";
            this.appendbutton.Size = new System.Drawing.Size(60, 37);
            this.appendbutton.Text = "新增设备";
            this.appendbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.appendbutton.Click += new System.EventHandler(this.appendbutton_Click);
            // 
            // deletebutton
            // 
            this.deletebutton.Image = global::velveRex.PLUManager.ResourceImages.Delete;
            this.deletebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deletebutton.Name = "deletebutton";
            this.deletebutton.Size = new System.Drawing.Size(36, 37);
            this.deletebutton.Text = "删除";
            this.deletebutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deletebutton.Click += new System.EventHandler(this.deletebutton_Click);
            // 
            // savebutton
            // 
            this.savebutton.Image = global::velveRex.PLUManager.ResourceImages.Save;
            this.savebutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.savebutton.Name = "savebutton";
            this.savebutton.Size = new System.Drawing.Size(36, 37);
            this.savebutton.Text = "保存";
            this.savebutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.savebutton.Click += new System.EventHandler(this.savebutton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 40);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Image = global::velveRex.PLUManager.ResourceImages.Refresh;
            this.RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(36, 37);
            this.RefreshButton.Text = "刷新";
            this.RefreshButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 40);
            this.toolStripSeparator4.Visible = false;
            // 
            // Upbtn
            // 
            this.Upbtn.Image = global::velveRex.PLUManager.ResourceImages.Up;
            this.Upbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Upbtn.Name = "Upbtn";
            this.Upbtn.Size = new System.Drawing.Size(60, 37);
            this.Upbtn.Text = "上载参数";
            this.Upbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Upbtn.ToolTipText = "上载参数";
            this.Upbtn.Visible = false;
            this.Upbtn.Click += new System.EventHandler(this.Upbtn_Click);
            // 
            // Addbtn
            // 
            this.Addbtn.Image = global::velveRex.PLUManager.ResourceImages.Add;
            this.Addbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Addbtn.Name = "Addbtn";
            this.Addbtn.Size = new System.Drawing.Size(60, 37);
            this.Addbtn.Text = "新增参数";
            this.Addbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Addbtn.Visible = false;
            this.Addbtn.Click += new System.EventHandler(this.Addbtn_Click);
            // 
            // Editbtn
            // 
            this.Editbtn.Image = global::velveRex.PLUManager.ResourceImages.Edit;
            this.Editbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Editbtn.Name = "Editbtn";
            this.Editbtn.Size = new System.Drawing.Size(60, 37);
            this.Editbtn.Text = "参数设置";
            this.Editbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Editbtn.ToolTipText = "修改参数";
            this.Editbtn.Visible = false;
            this.Editbtn.Click += new System.EventHandler(this.Editbtn_Click);
            // 
            // Initbtn
            // 
            this.Initbtn.Image = global::velveRex.PLUManager.ResourceImages.Create;
            this.Initbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Initbtn.Name = "Initbtn";
            this.Initbtn.Size = new System.Drawing.Size(48, 37);
            this.Initbtn.Text = "初始化";
            this.Initbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Initbtn.Visible = false;
            this.Initbtn.Click += new System.EventHandler(this.Initbtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // btnFind
            // 
            this.btnFind.Image = global::velveRex.PLUManager.ResourceImages.Find;
            this.btnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(60, 37);
            this.btnFind.Text = "搜索设备";
            this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);

            this.sptMain.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(sptMain_DataReceived);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 40);
            // 
            // tsbpingbtn
            // 
            this.tsbpingbtn.Image = global::velveRex.Properties.Resources.Synchronize1;
            this.tsbpingbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbpingbtn.Name = "tsbpingbtn";
            this.tsbpingbtn.Size = new System.Drawing.Size(60, 37);
            this.tsbpingbtn.Text = "测试连接";
            this.tsbpingbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbpingbtn.Click += new System.EventHandler(this.tsbpingbtn_Click);
            // 
            // EMachineedit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(884, 401);
            this.Controls.Add(this.splitContainer1);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EMachineedit";
            this.Text = "DevicesManager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EMachineedit_FormClosing);
            this.Load += new System.EventHandler(this.EMachineedit_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Closes sptMain if it is open, so only one port is in use at a time, then opens the named
        /// port at 9600 baud; the grid's baud column is not consulted. After showing a message, it
        /// returns false when opening fails.
        /// </summary>
        private bool OpenPort(string ComName)
        {
            if (sptMain.IsOpen)
            {
                sptMain.Close();
            }
            sptMain.PortName = ComName;
            sptMain.BaudRate = 9600;
            try
            {
                sptMain.Open();
                return true;
            }
            catch
            {
                MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("ComFail", "串口打开失败，请检查设备状况。"));
                sptMain.Close();
                return false;
            }
        }

        /// <summary>
        /// Shows the search dialog modally with an IP, or an empty string from btnFind_Click, and
        /// returns when the dialog closes.
        /// </summary>
        private void OpenSearchForm(string Ip)
        {
            SearchProgressForm form = new SearchProgressForm(Ip);
            form.ShowDialog();
        }

        private void ShowCommunicateView(object sender, EventArgs e)
        {
            if (PublicDefine.TaskManager1.Items.Count != 0)
            {
                if (PublicDefine.CmmView == null)
                {
                    PublicDefine.CmmView = new CommunicateView();
                }
                PublicDefine.CmmView.Execute();
                PublicDefine.CmmView.ShowDialog();
            }
        }

        /// <summary>
        /// Writes NewDevice to MachineManger as one row inside a transaction on db1.DataLayer1.
        /// CheckDataValid runs first, and its message is shown on failure. A device with neither an
        /// IP nor a port name is skipped without a message. In each of these cases, and on a failed
        /// write, pendingSave stays 2.
        /// </summary>
        private void Post()
        {
            string msg = string.Empty;
            if (!NewDevice.CheckDataValid(out msg))
            {
                MessageBox.Show(msg);
                return;
            }
            // EndEdit commits any grid cell still being edited; Post itself reads only NewDevice.
            this.GridView1.EndEdit();
            string strCommand = string.Empty;
            if (!(string.IsNullOrEmpty(NewDevice.DeviceIP) && string.IsNullOrEmpty(NewDevice.ComName)))
            {
                db1.DataLayer1.BeginTransaction();
                try
                {
                    // An existing device is replaced: its row is deleted here and re-inserted
                    // below with the same id, in one transaction, so a failed insert leaves the
                    // device as it was.
                    if (NewDevice.ID != 0)
                    {
                        strCommand = "delete from MachineManger where id = '" + NewDevice.ID + "'";
                        db1.PostRow(strCommand);
                    }
                    else
                    {
                        // A new device gets the current maximum id plus one: a maximum of 7 gives
                        // 8, while a maximum of 0, or a result that does not parse, gives 1.
                        // NewDevice.ID keeps the new id, so a later save of the same object takes
                        // the replace path.
                        int id = 0;
                        try
                        {
                            string sql = " select max(id) from MachineManger";
                            id = int.Parse(db1.GetStr(sql));
                            if (id == 0)
                            {
                                id = 1;
                            }
                            else
                            {
                                id++;
                            }
                        }
                        catch
                        {
                            id = 1;
                        }
                        NewDevice.ID = id;
                    }
                    #region   insert into
                    strCommand = "insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid,ScaleNo,\r\n" +
                                "  PaperType, \r\n  DefaultLabel, \r\n  LcdDensity, \r\n  PrePrintMode, \r\n  PrePrintLen, \r\n  PluNameForceAlign, \r\n  IsZeroPrint, \r\n  AmountDotBits, \r\n  InputDotBits, \r\n  WeiUnit, \r\n  LabelAjust, \r\n  Mac, \r\n  SubMask, \r\n  GateWay, \r\n  RoundType, \r\n  RoundBits, \r\n  YearBit, \r\n  PackageWeightPercent, \r\n  PackagePricePercent, \r\n  PrinterDesity, \r\n  PrinterSpeed, \r\n  MinWeightAllow, \r\n  TakePaperAlert, \r\n  IsContinueTare, \r\n  DisplayTimeOut,\r\n  Memo,\r\n  OldIP) Values(";
                    #endregion
                    // Values follow the column list above by position, so any change to one must
                    // also be made to the other.
                    strCommand += NewDevice.ID.ToString() + "," + PublicDefine.QuotedStr(NewDevice.DeviceName) + ",";
                    // The type is stored by id, looked up by the name in NewDevice.Type, which
                    // Editbtn_Click filled from the same table.
                    DataTable typeRows = db1.ReadRowsDataTable("select * from MachineType where name = " + PublicDefine.QuotedStr(NewDevice.Type));
                    if (typeRows.Rows.Count > 0)
                    {
                        strCommand += typeRows.Rows[0]["id"].ToString() + ",";
                    }
                    else
                    {
                        strCommand += ",";
                    }
                    // Captions become codes here, and Editbtn_Click turns the codes back
                    // into the same captions, so the two must stay in step. Mode "Ethernet" is 0
                    // and anything else 1. PaperType "Receiptpaper" is 0 and anything else 1. An
                    // empty BaudRate is written as 9600.
                    strCommand += (NewDevice.Mode.Equals("Ethernet") ? ((int)deviceoption.doUDP).ToString() : ((int)deviceoption.doCOM).ToString()) + "," + PublicDefine.QuotedStr(NewDevice.ComName) + "," + (NewDevice.BaudRate.Equals("") ? "9600" : PublicDefine.QuotedStr(NewDevice.BaudRate)) + "," + PublicDefine.QuotedStr(NewDevice.DeviceIP) + "," + PublicDefine.QuotedStr(NewDevice.Mcvalid) + "," + PublicDefine.QuotedStr(NewDevice.ScaleNo) + "," + (NewDevice.PaperType.Equals("Receiptpaper") ? "0" : "1") + "," + PublicDefine.QuotedStr(NewDevice.DefaultLabel) + "," + NewDevice.Lcddensity.ToString() + ",";

                    // PreprintMode Normal is 0, Prespit 1 and anything else 2; Editbtn_Click maps
                    // 2 back to Preprint.
                    if (NewDevice.PreprintMode.ToString() == "Normal")
                    {
                        strCommand += "0,";
                    }
                    else if (NewDevice.PreprintMode.ToString() == "Prespit")
                    {
                        strCommand += "1,";
                    }
                    else
                    {
                        strCommand += "2,";
                    }
                    // PreprintLen is quoted as text, unlike its neighbours; GetBuffer turns an
                    // empty value into 0 when sending.
                    strCommand += PublicDefine.QuotedStr(NewDevice.PreprintLen.ToString()) + ",";
                    // PLU name alignment: Left is 0, Middle 1 and anything else 2, which
                    // Editbtn_Click shows as Right.
                    if (NewDevice.PLUNameFA.ToString() == "Left")
                    {
                        strCommand += "0,";
                    }
                    else if (NewDevice.PLUNameFA.ToString() == "Middle")
                    {
                        strCommand += "1,";
                    }
                    else
                    {
                        strCommand += "2,";
                    }

                    // IsZeroPrint Noprint is 0 and any other value 1. AmountDot and InputDot are
                    // written as numbers.
                    strCommand += (NewDevice.IsZeroPrint.Equals("Noprint") ? "0" : "1") + "," + NewDevice.AmountDot.ToString() + "," + NewDevice.InputDot.ToString() + ",";

                    // Weight unit: KG is 0, 500G is 1 and anything else 2, which Editbtn_Click
                    // shows as G.
                    if (NewDevice.WeiUnit.ToString() == "KG")
                    {
                        strCommand += "0,";
                    }
                    else if (NewDevice.WeiUnit.ToString() == "500G")
                    {
                        strCommand += "1,";
                    }
                    else
                    {
                        strCommand += "2,";
                    }
                    // Label adjustment codes: 0mm to 5mm are 0 to 5, and -5mm to -1mm are 6 to 10,
                    // so -3mm is stored as 8. Editbtn_Click reverses this table.
                    switch (NewDevice.LabelAjust)
                    {
                        case "0mm":
                            strCommand += "0,";
                            break;
                        case "1mm":
                            strCommand += "1,";
                            break;
                        case "2mm":
                            strCommand += "2,";
                            break;
                        case "3mm":
                            strCommand += "3,";
                            break;
                        case "4mm":
                            strCommand += "4,";
                            break;
                        case "5mm":
                            strCommand += "5,";
                            break;
                        case "-5mm":
                            strCommand += "6,";
                            break;
                        case "-4mm":
                            strCommand += "7,";
                            break;
                        case "-3mm":
                            strCommand += "8,";
                            break;
                        case "-2mm":
                            strCommand += "9,";
                            break;
                        case "-1mm":
                            strCommand += "10,";
                            break;
                        default:
                            strCommand += ",";
                            break;
                    }

                    // MAC address, subnet mask and gateway are stored as text; GetBuffer converts
                    // them to bytes when sending.
                    strCommand += PublicDefine.QuotedStr(NewDevice.MACAddress) + "," + PublicDefine.QuotedStr(NewDevice.SubMask) + "," + PublicDefine.QuotedStr(NewDevice.Gateway) + ",";

                    // Rounding codes: 1Carry to 9Carry are 0 to 8, and 1Strongband is 9, so 4Carry
                    // is stored as 3. Editbtn_Click reverses this table.
                    switch (NewDevice.RoundType)
                    {
                        case "1Carry":
                            strCommand += "0,";
                            break;
                        case "2Carry":
                            strCommand += "1,";
                            break;
                        case "3Carry":
                            strCommand += "2,";
                            break;
                        case "4Carry":
                            strCommand += "3,";
                            break;
                        case "5Carry":
                            strCommand += "4,";
                            break;
                        case "6Carry":
                            strCommand += "5,";
                            break;
                        case "7Carry":
                            strCommand += "6,";
                            break;
                        case "8Carry":
                            strCommand += "7,";
                            break;
                        case "9Carry":
                            strCommand += "8,";
                            break;
                        case "1Strongband":
                            strCommand += "9,";
                            break;
                        default:
                            strCommand += ",";
                            break;

                    }

                    // MinWeightAllow Noprint, TakePaperAlert Off and IsContinueTare No are 0, and
                    // any other value is 1. OldIP takes NewDevice.OldDeviceIP, which
                    // ReStartBtn_Click uses as the address to send to.
                    strCommand = strCommand + NewDevice.RoundBit.ToString() + "," + NewDevice.YearBit.ToString() + "," +
                        NewDevice.WeightPercent.ToString() + "," + NewDevice.PricePercent.ToString() + "," + NewDevice.PrinterDesity.ToString() + "," + PublicDefine.QuotedStr(NewDevice.PrinterSpeed) + "," + (NewDevice.MinWeightAllow.Equals("Noprint") ? "0" : "1") + "," + (NewDevice.TakePaperAlert.Equals("Off") ? "0" : "1") + "," + (NewDevice.IsContinueTare.Equals("No") ? "0" : "1") + "," + NewDevice.DisPlayTimeOut.ToString() + "," + PublicDefine.QuotedStr(NewDevice.Memo) + "," + PublicDefine.QuotedStr(NewDevice.OldDeviceIP) + ")";

                    db1.PostRow(strCommand);
                    // After a successful save, nothing is pending. Every property goes back to
                    // read-only until Editbtn_Click or Addbtn_Click unlocks them.
                    pendingSave = 0;
                    PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(NewDevice);
                    foreach (PropertyDescriptor pd in pdc)
                    {
                        typeReadOnly.GetField(isReadOnlyField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.CreateInstance)
                        .SetValue(pd.Attributes[typeReadOnly], true);
                    }
                    RefreshPropertyGrid();
                    ControlButtons(ButtonOption.boNull);
                }
                catch
                {
                    // pendingSave keeps its value here, so pressing Save again retries Post.
                    db1.DataLayer1.RollbackTransaction();
                    MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("SaveFailMessage", "保存失败"));
                    return;
                }
                finally
                {
                    db1.DataLayer1.CommitTransaction();
                }
            }
        }

        /// <summary>
        /// Locks or unlocks PreprintLen as the printer mode changes: any mode other than Normal
        /// makes it editable, and Normal locks it again. The check uses the changed item's display
        /// label, "Printer Mode" in any letter case, not the property name. A change to any other
        /// property does nothing here.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            string strItemLabel = e.ChangedItem.Label;
            string strValue = e.ChangedItem.Value.ToString();
            if (string.Compare(strItemLabel, "Printer Mode", true) == 0)
            {
                if (strValue != "Normal")
                {
                    PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(NewDevice);
                    foreach (PropertyDescriptor pd in pdc)
                    {
                        if (pd.Name == "PreprintLen")
                        {
                            typeReadOnly.GetField(isReadOnlyField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.CreateInstance)
                            .SetValue(pd.Attributes[typeReadOnly], false);
                        }
                    }
                    RefreshPropertyGrid();
                }
                else
                {
                    PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(NewDevice);
                    foreach (PropertyDescriptor pd in pdc)
                    {
                        if (pd.Name == "PreprintLen")
                        {
                            typeReadOnly.GetField(isReadOnlyField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.CreateInstance)
                            .SetValue(pd.Attributes[typeReadOnly], true);
                        }
                    }
                    RefreshPropertyGrid();
                }
            }
        }

        /// <summary>
        /// Discards pending edits: NewDevice goes back to defaults, the grid is reloaded, all
        /// properties are locked and pendingSave is set to 0.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            CopyDeviceInfoData(new EDeviceInfo());

            Display();
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(NewDevice);
            foreach (PropertyDescriptor pd in pdc)
            {
                typeReadOnly.GetField(isReadOnlyField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.CreateInstance)
                .SetValue(pd.Attributes[typeReadOnly], true);
            }
            RefreshPropertyGrid();
            ControlButtons(ButtonOption.boNull);
            pendingSave = 0;
        }

        /// <summary>
        /// Rebuilds the mode menu with two items. Initbtn_Click, Upbtn_Click, Post and
        /// ReStartBtn_Click compare against their captions, and their tags are the stored mode
        /// codes. Renaming a caption or changing a tag therefore breaks those checks or the meaning
        /// of stored rows.
        /// </summary>
        public void RefreshCmmMode()
        {
            this.CmmModeMenuStrip.Items.Clear();
            ToolStripButton cmd = null;
            cmd = new ToolStripButton("Ethernet");
            cmd.Click += new EventHandler(this.MenuItem_Click);
            cmd.Tag = ((int)deviceoption.doUDP).ToString();
            CmmModeMenuStrip.Items.Add(cmd);
            cmd = new ToolStripButton("Serialport");
            cmd.Click += new EventHandler(this.MenuItem_Click);
            cmd.Tag = ((int)deviceoption.doCOM).ToString();
            CmmModeMenuStrip.Items.Add(cmd);
        }

        /// <summary>
        /// Types with empty names are left out. Each Tag holds the MachineType id used by
        /// GetCaption and MenuItem_Click.
        /// </summary>
        private void RefreshMctype()
        {
            MctypeMenuStrip.Items.Clear();
            DataTable DBSetTemp = new DataTable();
            DBSetTemp = db1.ReadRowsDataTable("select * from MachineType order by id");
            for (int i = 0; i < DBSetTemp.Rows.Count; i++)
            {
                DataRow row = DBSetTemp.Rows[i];
                if (!string.IsNullOrEmpty(row["name"].ToString()))
                {
                    ToolStripButton cmd = new ToolStripButton(row["name"].ToString());
                    cmd.Click += new EventHandler(this.MenuItem_Click);
                    cmd.Tag = row["id"].ToString();
                    this.MctypeMenuStrip.Items.Add(cmd);
                }
            }
        }

        /// <summary>
        /// Redraws the property grid on the UI thread. It is needed after each ReadOnlyAttribute
        /// flip so that the locked or unlocked state becomes visible.
        /// </summary>
        private void RefreshPropertyGrid()
        {
            if (this.propertyGrid1.InvokeRequired)
            {
                RefreshPropertyGridCallback d = new RefreshPropertyGridCallback(RefreshPropertyGrid);
                this.Invoke(d, new object[0]);
            }
            else
            {
                this.propertyGrid1.Refresh();
            }
        }
        private delegate void RefreshPropertyGridCallback();

        /// <summary>
        /// Saves NewDevice, sends its stored parameters to the device, then sends the fixed second
        /// sequence that Initbtn_Click also ends with. It proceeds only while the property grid is
        /// unlocked, that is, after Addbtn_Click or Editbtn_Click; a read-only DeviceName means no
        /// device is being edited.
        /// </summary>
        private void ReStartBtn_Click(object sender, EventArgs e)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(NewDevice);
            foreach (PropertyDescriptor pd in pdc)
            {
                if ((pd.Name == "DeviceName") && (pd.IsReadOnly))
                {
                    MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("Restart fail!", "重启失败"));
                    return;
                }
            }
            // Saving first is needed because GetBuffer reads the table, not NewDevice; without the
            // save the device would get the previously stored values.
            savebutton_Click(sender, e);
            // A save that failed has said so and left pendingSave at 2; nothing is sent then.
            if (pendingSave == 2)
            {
                return;
            }
            if (MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("ReStartAsAsk", "确定要重启?"), PublicDefine.translatelanguage1.GetMsg("ReStartHint", "重启提示"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string str1 = "03 FF FF FF FF 00 0B 80 06 00 00 00 00 00 00 8D 04";
                byte[] arr1 = ScaleConverter.HexStr2ByteArr(str1);

                // Ethernet devices are reached at OldDeviceIP, the address in the OldIP column,
                // while the packet itself carries the saved host. Serial devices use ComName.
                if (!(string.IsNullOrEmpty(NewDevice.OldDeviceIP) && string.IsNullOrEmpty(NewDevice.ComName)))
                {
                    try
                    {
                        if (NewDevice.Mode == "Ethernet")
                        {
                            if (!string.IsNullOrEmpty(NewDevice.OldDeviceIP))
                            {
                                // GetBuffer is called twice, once to test for null and once to
                                // send, so the table is read twice.
                                if (GetBuffer() != null)
                                {
                                    DeviceConfiger.GetInstance().SendDataByIP(GetBuffer(), NewDevice.OldDeviceIP);
                                    // Short pauses separate the two sends: 50 ms over the network
                                    // and 200 ms on the serial port.
                                    Thread.Sleep(50);
                                    DeviceConfiger.GetInstance().SendDataByIP(arr1, NewDevice.OldDeviceIP);
                                    MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("RestartOK", "重启成功！"));
                                }
                            }
                        }
                        else if (NewDevice.Mode == "Serialport")
                        {
                            // OpenPort opens at 9600 baud whatever BaudRate holds.
                            if (OpenPort(NewDevice.ComName))
                            {
                                if (GetBuffer() != null)
                                {
                                    SendData(GetBuffer());
                                    Thread.Sleep(200);
                                    SendData(arr1);
                                    MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("RestartOK", "重启成功！"));
                                }
                            }
                        }
                    }
                    catch
                    {
                        MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("RestartFail", "重启失败！"));
                    }
                }
            }
        }

        /// <summary>
        /// The two checks run in order. A successful Post resets pendingSave to 0, so SPost does
        /// not also run. Display always reloads at the end, discarding grid rows that were not saved.
        /// </summary>
        private void savebutton_Click(object sender, EventArgs e)
        {
            if (pendingSave == 2)
            {
                Post();
            }
            if (pendingSave == 1)
            {
                SPost();
                ControlButtons(ButtonOption.boNull);
            }
            Display();
        }

        private string ScaleToIP(byte[] buffer)
        {
            string strRet = string.Empty;

            try
            {
                for (int i = 0; i < buffer.Length; i++)
                {
                    strRet = strRet + buffer[i].ToString() + ".";
                }
                strRet = strRet.Substring(0, strRet.Length - 1);
            }
            catch
            {
            }
            return strRet;
        }

        /// <summary>
        /// Writes the whole buffer to sptMain, which must already be open; every caller runs
        /// OpenPort first.
        /// </summary>
        private void SendData(byte[] buffer)
        {
            sptMain.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Binds the property grid to a device on the UI thread. The Load handler calls it, with
        /// NewDevice.
        /// </summary>
        private void SetPropertyGridObject(EDeviceInfo objDeviceInfo)
        {
            if (this.propertyGrid1.InvokeRequired)
            {
                SetPropertyGridObjectCallback d = new SetPropertyGridObjectCallback(SetPropertyGridObject);
                this.Invoke(d, new object[] { objDeviceInfo });
            }
            else
            {
                this.propertyGrid1.SelectedObject = objDeviceInfo;
            }
        }
        private delegate void SetPropertyGridObjectCallback(EDeviceInfo objDeviceInfo);

        /// <summary>
        /// Loads the current row's stored device into NewDevice, turning stored codes back into the
        /// captions that Post expects, then unlocks the property grid and sets pendingSave to 2.
        /// The row is found by the hidden id in column 9, so an unsaved appended row with id -1
        /// finds nothing and NewDevice keeps its previous values. pendingSave becomes 2 even when
        /// there is no current row.
        /// </summary>
        private void Editbtn_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = GridView1.CurrentRow;
            if (currentRow != null)
            {
                DataTable DBSetTemp = db1.ReadRowsDataTable("select * from MachineManger where id = '" + currentRow.Cells[9].Value.ToString() + "'");
                if (DBSetTemp.Rows.Count != 0)
                {
                    NewDevice.DeviceName = DBSetTemp.Rows[0]["name"].ToString();
                    NewDevice.Mcvalid = DBSetTemp.Rows[0]["mcvalid"].ToString();
                    NewDevice.ScaleNo = DBSetTemp.Rows[0]["ScaleNo"].ToString();
                    // The type name comes from MachineType; if the stored id matches no type,
                    // NewDevice.Type keeps its previous value.
                    DataTable typeRows = db1.ReadRowsDataTable("select * from MachineType where id = '" + DBSetTemp.Rows[0]["MachineTypeid"].ToString() + "'");
                    if (typeRows.Rows.Count > 0)
                    {
                        NewDevice.Type = typeRows.Rows[0]["Name"].ToString();
                    }
                    // Mode: the Ethernet code gives Ethernet, and any other code gives Serialport,
                    // matching the two-way choice in Post.
                    if (DBSetTemp.Rows[0]["Mode"].ToString() == ((int)deviceoption.doUDP).ToString())
                    {
                        NewDevice.Mode = "Ethernet";
                    }
                    else
                    {
                        NewDevice.Mode = "Serialport";
                    }
                    NewDevice.ID = Convert.ToInt32(DBSetTemp.Rows[0]["id"].ToString());
                    NewDevice.Memo = DBSetTemp.Rows[0]["Memo"].ToString();
                    NewDevice.DeviceIP = DBSetTemp.Rows[0]["host"].ToString();
                    NewDevice.SubMask = DBSetTemp.Rows[0]["SubMask"].ToString();
                    NewDevice.Gateway = DBSetTemp.Rows[0]["Gateway"].ToString();
                    NewDevice.MACAddress = DBSetTemp.Rows[0]["Mac"].ToString();
                    NewDevice.ComName = DBSetTemp.Rows[0]["comname"].ToString();
                    NewDevice.BaudRate = DBSetTemp.Rows[0]["baudrate"].ToString();
                    // OldDeviceIP is the address that ReStartBtn_Click sends to.
                    NewDevice.OldDeviceIP = DBSetTemp.Rows[0]["OldIP"].ToString();

                    if (DBSetTemp.Rows[0]["PaperType"].ToString() == "0")
                    {
                        NewDevice.PaperType = "Receiptpaper";
                    }
                    else
                    {
                        NewDevice.PaperType = "Tagpaper";
                    }
                    NewDevice.DefaultLabel = DBSetTemp.Rows[0]["DefaultLabel"].ToString();
                    // Numeric fields go through Convert.ToInt16, which throws on an empty or
                    // non-numeric stored value; this handler has no catch.
                    NewDevice.Lcddensity = Convert.ToInt16(DBSetTemp.Rows[0]["LcdDensity"].ToString());
                    if (DBSetTemp.Rows[0]["PreprintMode"].ToString() == "0")
                    {
                        NewDevice.PreprintMode = "Normal";
                    }
                    else if (DBSetTemp.Rows[0]["PreprintMode"].ToString() == "1")
                    {
                        NewDevice.PreprintMode = "Prespit";
                    }
                    else
                    {
                        NewDevice.PreprintMode = "Preprint";
                    }
                    NewDevice.PreprintLen = DBSetTemp.Rows[0]["PreprintLen"].ToString();

                    if (DBSetTemp.Rows[0]["IsZeroPrint"].ToString() == "0")
                    {
                        NewDevice.IsZeroPrint = "Noprint";
                    }
                    else
                    {
                        NewDevice.IsZeroPrint = "Print";
                    }
                    // Reverse of Post's label adjustment table, so 8 gives -3mm. Any other code
                    // gives an empty string, which falls to the default branch in Post.
                    switch (DBSetTemp.Rows[0]["LabelAjust"].ToString())
                    {
                        case "0":
                            NewDevice.LabelAjust = "0mm";
                            break;
                        case "1":
                            NewDevice.LabelAjust = "1mm";
                            break;
                        case "2":
                            NewDevice.LabelAjust = "2mm";
                            break;
                        case "3":
                            NewDevice.LabelAjust = "3mm";
                            break;
                        case "4":
                            NewDevice.LabelAjust = "4mm";
                            break;
                        case "5":
                            NewDevice.LabelAjust = "5mm";
                            break;
                        case "6":
                            NewDevice.LabelAjust = "-5mm";
                            break;
                        case "7":
                            NewDevice.LabelAjust = "-4mm";
                            break;
                        case "8":
                            NewDevice.LabelAjust = "-3mm";
                            break;
                        case "9":
                            NewDevice.LabelAjust = "-2mm";
                            break;
                        case "10":
                            NewDevice.LabelAjust = "-1mm";
                            break;
                        default:
                            NewDevice.LabelAjust = "";
                            break;
                    }
                    NewDevice.PrinterDesity = Convert.ToInt16(DBSetTemp.Rows[0]["PrinterDesity"].ToString());
                    NewDevice.PrinterSpeed = DBSetTemp.Rows[0]["PrinterSpeed"].ToString();
                    if (DBSetTemp.Rows[0]["MinWeightAllow"].ToString() == "0")
                    {
                        NewDevice.MinWeightAllow = "Noprint";
                    }
                    else
                    {
                        NewDevice.MinWeightAllow = "Print";
                    }
                    if (DBSetTemp.Rows[0]["TakePaperAlert"].ToString() == "0")
                    {
                        NewDevice.TakePaperAlert = "Off";
                    }
                    else
                    {
                        NewDevice.TakePaperAlert = "On";
                    }
                    if (DBSetTemp.Rows[0]["WeiUnit"].ToString() == "0")
                    {
                        NewDevice.WeiUnit = "KG";
                    }
                    else if (DBSetTemp.Rows[0]["WeiUnit"].ToString() == "1")
                    {
                        NewDevice.WeiUnit = "500G";
                    }
                    else
                    {
                        NewDevice.WeiUnit = "G";
                    }
                    if (DBSetTemp.Rows[0]["IsContinueTare"].ToString() == "0")
                    {
                        NewDevice.IsContinueTare = "No";
                    }
                    else
                    {
                        NewDevice.IsContinueTare = "Yes";
                    }
                    if (DBSetTemp.Rows[0]["PluNameForceAlign"].ToString() == "0")
                    {
                        NewDevice.PLUNameFA = "Left";
                    }
                    else if (DBSetTemp.Rows[0]["PluNameForceAlign"].ToString() == "1")
                    {
                        NewDevice.PLUNameFA = "Middle";
                    }
                    else
                    {
                        NewDevice.PLUNameFA = "Right";
                    }

                    NewDevice.AmountDot = Convert.ToInt16(DBSetTemp.Rows[0]["AmountDotBits"].ToString());
                    NewDevice.InputDot = Convert.ToInt16(DBSetTemp.Rows[0]["InputDotBits"].ToString());

                    // Reverse of Post's rounding table, so 3 gives 4Carry and 9 gives 1Strongband.
                    switch (DBSetTemp.Rows[0]["RoundType"].ToString())
                    {
                        case "0":
                            NewDevice.RoundType = "1Carry";
                            break;
                        case "1":
                            NewDevice.RoundType = "2Carry";
                            break;
                        case "2":
                            NewDevice.RoundType = "3Carry";
                            break;
                        case "3":
                            NewDevice.RoundType = "4Carry";
                            break;
                        case "4":
                            NewDevice.RoundType = "5Carry";
                            break;
                        case "5":
                            NewDevice.RoundType = "6Carry";
                            break;
                        case "6":
                            NewDevice.RoundType = "7Carry";
                            break;
                        case "7":
                            NewDevice.RoundType = "8Carry";
                            break;
                        case "8":
                            NewDevice.RoundType = "9Carry";
                            break;
                        case "9":
                            NewDevice.RoundType = "1Strongband";
                            break;
                        default:
                            NewDevice.RoundType = "";
                            break;
                    }
                    NewDevice.RoundBit = Convert.ToInt16(DBSetTemp.Rows[0]["RoundBits"].ToString());
                    NewDevice.YearBit = Convert.ToInt16(DBSetTemp.Rows[0]["YearBit"].ToString());
                    NewDevice.WeightPercent = Convert.ToInt16(DBSetTemp.Rows[0]["PackageWeightPercent"].ToString());
                    NewDevice.PricePercent = Convert.ToInt16(DBSetTemp.Rows[0]["PackagePricePercent"].ToString());
                    NewDevice.DisPlayTimeOut = Convert.ToInt16(DBSetTemp.Rows[0]["DisplayTimeOut"].ToString());
                }
                // As with a double-click, the type or mode menu opens at CurPoint when the current
                // cell is in column 0 or 6.
                switch (GridView1.CurrentCell.ColumnIndex)
                {
                    case 0:
                        RefreshMctype();
                        MctypeMenuStrip.Show(GridView1, CurPoint);
                        break;
                    case 6:
                        RefreshCmmMode();
                        CmmModeMenuStrip.Show(GridView1, CurPoint);
                        break;
                }
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(NewDevice);
                foreach (PropertyDescriptor pd in pdc)
                {
                    // The same unlock as in Addbtn_Click: every property except MACAddress,
                    // Mcvalid and PreprintLen.
                    if (pd.Name != "MACAddress" && pd.Name != "Mcvalid" && pd.Name != "PreprintLen")
                    {
                        typeReadOnly.GetField(isReadOnlyField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.CreateInstance)
                        .SetValue(pd.Attributes[typeReadOnly], false);
                    }


                }
                RefreshPropertyGrid();
                // boAEdit disables Addbtn while an existing device is being edited.
                ControlButtons(ButtonOption.boAEdit);
            }
            pendingSave = 2;
        }

        /// <summary>
        /// true shows the parameter panel with Upbtn, Editbtn, Addbtn and Initbtn and hides
        /// appendbutton; false does the opposite. It moves to the UI thread when needed.
        /// </summary>
        private void ShowParaW(bool visible)
        {
            if (this.splitContainer1.InvokeRequired)
            {
                ShowParaWCallback d = new ShowParaWCallback(ShowParaW);
                this.Invoke(d, new object[] { visible });
            }
            else
            {
                this.splitContainer1.Panel1Collapsed = !visible;
                this.toolStripSeparator4.Visible = visible;
                this.Upbtn.Visible = visible;
                this.Editbtn.Visible = visible;
                this.Addbtn.Visible = visible;
                this.Initbtn.Visible = visible;
                this.appendbutton.Visible = !visible;
            }
        }
        private delegate void ShowParaWCallback(bool visible);

        /// <summary>
        /// Writes every grid row to MachineManger without a transaction. Rows whose hidden id is
        /// already in the table are updated, and the rest are inserted with the next free id. Rows
        /// are handled in grid order and each write stands alone, so when a message or an exception
        /// ends the loop, the earlier rows stay saved. An exception shows the save-failed message
        /// and leaves pendingSave unchanged.
        /// </summary>
        private void SPost()
        {
            int m = 1;
            // EndEdit commits a cell still in edit mode so that its value is read below.
            GridView1.EndEdit();
            try
            {

                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    DataGridViewRow row = GridView1.Rows[i];
                    // The name and IP cells must be non-null. Display and appendbutton_Click
                    // always fill them with strings.
                    string sname = row.Cells[2].Value.ToString();
                    string sip = row.Cells[3].Value.ToString();
                    // A row with both name and IP empty stops the whole save with a message. Rows
                    // before it are already written, and pendingSave stays 1.
                    if (!(string.IsNullOrEmpty(sname) && string.IsNullOrEmpty(sip)))
                    {
                        string strCommand;
                        // An appended row's id of -1 matches no table row, so the row is inserted.
                        // A non-numeric id makes ToSqlInteger throw, which ends the save.
                        if (db1.ReadRowsCount("select * from MachineManger where id = " + ToSqlInteger(row.Cells[9].Value)) > 0)
                        {
                            string strcom = "";
                            if (row.Cells[4].Value != null)
                            {
                                strcom = row.Cells[4].Value.ToString();
                            }
                            strCommand = "Update MachineManger set ";
                            // The update covers only the grid's columns, so parameter columns
                            // written by Post keep their values. Numeric cells pass through
                            // ToSqlInteger, so a non-numeric baud rate or type id stops the save
                            // with the failure message.
                            strCommand = strCommand + "name = " + PublicDefine.QuotedStr(sname) +
                                ",MachineTypeid = " + ToSqlInteger(row.Cells[7].Value) +
                                ",mode = " + ToSqlInteger(row.Cells[8].Value) +
                                ",comname = " + PublicDefine.QuotedStr(strcom) +
                                ",baudrate = " + ToSqlInteger(row.Cells[5].Value) +
                                ",host = " + PublicDefine.QuotedStr(row.Cells[3].Value.ToString()) +
                                ",mcvalid = " + PublicDefine.QuotedStr(row.Cells[1].Value.ToString()) +
                                ",ScaleNo = " + PublicDefine.QuotedStr(row.Cells[10].Value.ToString()) +
                                " where id =" + ToSqlInteger(row.Cells[9].Value);
                            db1.PostRow(strCommand);
                        }
                        else
                        {
                            // Ids are computed per row, after the previous insert, so two new rows
                            // after a maximum of 7 become 8 and 9.
                            int id = 0;
                            try
                            {
                                string sql = " select max(id) from MachineManger";
                                id = int.Parse(db1.GetStr(sql));
                                if (id == 0)
                                {
                                    id = 1;
                                }
                                else
                                {
                                    id++;
                                }
                            }
                            catch
                            {
                                id = 1;
                            }
                            string strcom = "";
                            if (row.Cells[4].Value != null)
                            {
                                strcom = row.Cells[4].Value.ToString();
                            }
                            string strscaleno = "";
                            if ((row.Cells[10].Value != null))
                            {
                                strscaleno = row.Cells[10].Value.ToString();
                            }
                            // A scale number and a type caption are required only for inserts. If
                            // either is missing, a message is shown and the save stops with
                            // pendingSave still 1.
                            if (string.IsNullOrEmpty(strscaleno))
                            {
                                MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("ScaleNoEmpty", "称号不能为空"));
                                return;
                            }
                            string typeCaption = "";
                            if ((row.Cells[0].Value != null))
                            {
                                typeCaption = row.Cells[0].Value.ToString();
                            }
                            if (string.IsNullOrEmpty(typeCaption))
                            {
                                MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("ScaleTypeEmpty", "称类型不能为空"));
                                return;
                            }
                            // When no type was picked from the menu, the hidden type id is empty
                            // and the caption is used as the id. appendbutton_Click's caption "0"
                            // gives MachineTypeid 0, while a non-numeric caption makes
                            // ToSqlInteger throw.
                            string strtypeid = (row.Cells[7].Value == null || string.IsNullOrEmpty(row.Cells[7].Value.ToString())) ? typeCaption : row.Cells[7].Value.ToString();
                            // Only these nine columns are set; the table supplies the values of
                            // the others.
                            strCommand = "insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid,ScaleNo) Values(";
                            strCommand = strCommand + id.ToString() + "," + PublicDefine.QuotedStr(sname) + "," + ToSqlInteger(strtypeid) + "," + ToSqlInteger(row.Cells[8].Value) + "," + PublicDefine.QuotedStr(strcom) + "," + ToSqlInteger(row.Cells[5].Value) + "," + PublicDefine.QuotedStr(row.Cells[3].Value.ToString()) + "," + PublicDefine.QuotedStr(row.Cells[1].Value.ToString()) + "," + PublicDefine.QuotedStr(row.Cells[10].Value.ToString()) + ")";
                            db1.PostRow(strCommand);
                        }
                        m++;
                    }
                    else
                    {
                        MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("MachineNameEmpty", "设备IP不能为空"));
                        return;
                    }
                }
                // pendingSave is cleared only when every row was written.
                pendingSave = 0;
            }
            catch
            {
                MessageBox.Show(PublicDefine.translatelanguage1.GetMsg("SaveFailMessage", "保存失败"));
            }
        }

        /// <summary>
        /// Reduces a cell value to a plain integer before it goes into SQL. long.Parse accepts an
        /// optional sign and surrounding spaces, so " 007" gives "7". A null value throws on
        /// ToString, and empty or non-numeric text throws FormatException, which SPost reports as a
        /// failed save.
        /// </summary>
        private static string ToSqlInteger(object value)
        {
            return long.Parse(value.ToString()).ToString();
        }

        /// <summary>
        /// Reads a reply from the serial port. When the reply is a valid parameter reply, it is
        /// inserted as a new device row; in every case the grid is then reloaded and the port
        /// closed. The handler runs on the serial port's event thread, so Display marshals the
        /// reload to the UI thread itself.
        /// </summary>
        private void sptMain_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int num = 0;
            // Waits until the byte count stops growing. It rereads BytesToRead every 50 ms and
            // stops when two readings agree: 60, then 133, then 133 ends with num at 133. With
            // nothing buffered it stops at once, with num at 0.
            while (true)
            {
                if (num == this.sptMain.BytesToRead)
                {
                    break;
                }
                num = this.sptMain.BytesToRead;
                Thread.Sleep(50);
            }
            try
            {
                bool isCRC = false;
                //获得数据
                // With num at 0, or fewer than 9 bytes, the copy below throws, and the outer catch
                // only closes the port.
                byte[] buffer = new byte[num];
                sptMain.Read(buffer, 0, num);
                //判断命令类型
                byte[] tag = new byte[4];
                // Bytes 5 to 8 select the reply type. Only "000B8004" is parsed; any other reply
                // just reloads the grid and closes the port.
                Array.Copy(buffer, 5, tag, 0, tag.Length);
                string tagHex = ScaleConverter.ByteArr2HexStr(tag).Replace(" ", "");
                if (tagHex != null && tagHex == "000B8004")
                {
                    // A parsed reply must be exactly 133 bytes long with a first byte of 3, and
                    // the 116 bytes from offset 17 to the end must pass CheckData.
                    if (buffer.Length == 133)
                    {
                        if (buffer[0] != 3)
                        {
                            isCRC = false;
                        }
                        else
                        {
                            byte[] block = new byte[116];
                            Array.Copy(buffer, 17, block, 0, block.Length);
                            isCRC = CheckData(block);
                        }
                    }
                    if (isCRC)
                    {
                        try
                        {
                            // Fields are read from offset 17 in the order GetBuffer writes them,
                            // up to DisplayTimeOut at offset 130. The multi-byte integers are
                            // converted with NetworkToHostOrder.
                            int m = 17;
                            byte[] machineNumBytes = new byte[8];
                            Array.Copy(buffer, m, machineNumBytes, 0, machineNumBytes.Length);
                            long machineNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(machineNumBytes, 0));
                            m += machineNumBytes.Length;
                            byte[] nameBytes = new byte[60];
                            Array.Copy(buffer, m, nameBytes, 0, nameBytes.Length);
                            string name = (nameBytes.Length != 0) ? ScaleConverter.AscByteArrStr(nameBytes) : "";
                            // The name is cut at the first zero byte, because the 60-byte slot is
                            // padded with zeros.
                            int n = name.IndexOf("\0");
                            if (n > -1)
                            {
                                name = name.Substring(0, n);
                            }
                            m += nameBytes.Length;
                            byte[] ip = new byte[4];
                            Array.Copy(buffer, m, ip, 0, ip.Length);
                            string host = (ip.Length != 0) ? this.ScaleToIP(ip) : "";
                            m += ip.Length;

                            byte[] baudBytes = new byte[4];
                            Array.Copy(buffer, m, baudBytes, 0, baudBytes.Length);
                            // The baud rate and every other stored value come from the reply
                            // itself, not from the grid.
                            int baudRate = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(baudBytes, 0));
                            m += baudBytes.Length;

                            byte[] scaleNumBytes = new byte[2];
                            Array.Copy(buffer, m, scaleNumBytes, 0, scaleNumBytes.Length);
                            int scaleNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(scaleNumBytes, 0));
                            m += scaleNumBytes.Length;

                            byte[] _Paper = new byte[1];
                            Array.Copy(buffer, m, _Paper, 0, _Paper.Length);
                            int l_Paper = _Paper[0];
                            m += _Paper.Length;

                            byte[] _DefaultLabel = new byte[1];
                            Array.Copy(buffer, m, _DefaultLabel, 0, _DefaultLabel.Length);
                            int l_DefaultLabel = _DefaultLabel[0];
                            m += _DefaultLabel.Length;

                            byte[] _LcdDensity = new byte[1];
                            Array.Copy(buffer, m, _LcdDensity, 0, _LcdDensity.Length);
                            int l_LcdDensity = _LcdDensity[0];
                            m += _LcdDensity.Length;

                            byte[] _PreprintMode = new byte[1];
                            Array.Copy(buffer, m, _PreprintMode, 0, _PreprintMode.Length);
                            int l_PreprintMode = _PreprintMode[0];
                            m += _PreprintMode.Length;

                            byte[] _PreprintLen = new byte[1];
                            Array.Copy(buffer, m, _PreprintLen, 0, _PreprintLen.Length);
                            int l_PreprintLen = _PreprintLen[0];
                            m += _PreprintLen.Length;

                            byte[] _PLUNameFA = new byte[1];
                            Array.Copy(buffer, m, _PLUNameFA, 0, _PLUNameFA.Length);
                            int l_PLUNameFA = _PLUNameFA[0];
                            m += _PLUNameFA.Length;

                            byte[] _ZeroPrint = new byte[1];
                            Array.Copy(buffer, m, _ZeroPrint, 0, _ZeroPrint.Length);
                            int l_ZeroPrint = _ZeroPrint[0];
                            m += _ZeroPrint.Length;

                            byte[] _AmountDot = new byte[1];
                            Array.Copy(buffer, m, _AmountDot, 0, _AmountDot.Length);
                            int l_AmountDot = _AmountDot[0];
                            m += _AmountDot.Length;

                            byte[] _InputDot = new byte[1];
                            Array.Copy(buffer, m, _InputDot, 0, _InputDot.Length);
                            int l_InputDot = _InputDot[0];
                            m += _InputDot.Length;


                            byte[] _WeiUnit = new byte[1];
                            Array.Copy(buffer, m, _WeiUnit, 0, _WeiUnit.Length);
                            int l_WeiUnit = _WeiUnit[0];
                            m += _WeiUnit.Length;

                            byte[] _LabelAjust = new byte[1];
                            Array.Copy(buffer, m, _LabelAjust, 0, _LabelAjust.Length);
                            int l_LabelAjust = _LabelAjust[0];
                            m += _LabelAjust.Length;

                            byte[] _MAC = new byte[6];
                            Array.Copy(buffer, m, _MAC, 0, _MAC.Length);
                            string l_MAC = ScaleConverter.BytesToMac(_MAC);
                            m += _MAC.Length;



                            byte[] _SubMask = new byte[4];
                            Array.Copy(buffer, m, _SubMask, 0, _SubMask.Length);
                            string l_SubMask = ScaleToIP(_SubMask);
                            m += _SubMask.Length;


                            byte[] _Gateway = new byte[4];
                            Array.Copy(buffer, m, _Gateway, 0, _Gateway.Length);
                            string l_Gateway = ScaleToIP(_Gateway);
                            m += _Gateway.Length;


                            byte[] _RoundType = new byte[1];
                            Array.Copy(buffer, m, _RoundType, 0, _RoundType.Length);
                            int l_RoundType = _RoundType[0];
                            m += _RoundType.Length;

                            byte[] _RoundBits = new byte[1];
                            Array.Copy(buffer, m, _RoundBits, 0, _RoundBits.Length);
                            int l_RoundBits = _RoundBits[0];
                            m += _RoundBits.Length;

                            byte[] _YearBit = new byte[1];
                            Array.Copy(buffer, m, _YearBit, 0, _YearBit.Length);
                            int l_YearBit = _YearBit[0];
                            m += _YearBit.Length;

                            byte[] _WeightPercent = new byte[1];
                            Array.Copy(buffer, m, _WeightPercent, 0, _WeightPercent.Length);
                            int l_WeightPercent = _WeightPercent[0];
                            m += _WeightPercent.Length;

                            byte[] _PricePercent = new byte[1];
                            Array.Copy(buffer, m, _PricePercent, 0, _PricePercent.Length);
                            int l_PricePercent = _PricePercent[0];
                            m += _PricePercent.Length;

                            byte[] _PrintDesity = new byte[1];
                            Array.Copy(buffer, m, _PrintDesity, 0, _PrintDesity.Length);
                            int l_PrintDesity = _PrintDesity[0];
                            m += _PrintDesity.Length;

                            byte[] _PrinterSpeed = new byte[1];
                            Array.Copy(buffer, m, _PrinterSpeed, 0, _PrinterSpeed.Length);
                            int l_PrinterSpeed = _PrinterSpeed[0];
                            m += _PrinterSpeed.Length;

                            byte[] _MinWeightAllow = new byte[1];
                            Array.Copy(buffer, m, _MinWeightAllow, 0, _MinWeightAllow.Length);
                            int l_MinWeightAllow = _MinWeightAllow[0];
                            m += _MinWeightAllow.Length;

                            byte[] _TakePaperAlert = new byte[1];
                            Array.Copy(buffer, m, _TakePaperAlert, 0, _TakePaperAlert.Length);
                            int l_TakePaperAlert = _TakePaperAlert[0];
                            m += _TakePaperAlert.Length;

                            byte[] _IsContinueTare = new byte[1];
                            Array.Copy(buffer, m, _IsContinueTare, 0, _IsContinueTare.Length);
                            int l_IsContinueTare = _IsContinueTare[0];
                            m += _IsContinueTare.Length;

                            byte[] _DisplayTimeOut = new byte[1];
                            Array.Copy(buffer, m, _DisplayTimeOut, 0, _DisplayTimeOut.Length);
                            int l_DisplayTimeOut = _DisplayTimeOut[0];

                            // A row is inserted only when the host text is non-empty. ScaleToIP
                            // returns a non-empty string for any 4-byte field, so every valid
                            // reply is inserted, even one whose host is 0.0.0.0.
                            if (!String.IsNullOrEmpty(host))
                            {
                                string strCmmAdd = string.Empty;
                                // Each valid reply adds a new row with the next id. No existing
                                // row with the same host is looked up, so repeating the query adds
                                // the device again.
                                int id = 0;
                                try
                                {
                                    string sql = " select max(id) from MachineManger";
                                    id = int.Parse(db1.GetStr(sql));
                                    if (id == 0)
                                    {
                                        id = 1;
                                    }
                                    else
                                    {
                                        id++;
                                    }
                                }
                                catch
                                {
                                    id = 1;
                                }
                                // The stored type id is 0 and the mode is 1. The port name comes
                                // from sptMain, and the host is written both as host and as OldIP.
                                strCmmAdd = "insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid,ScaleNo,\r\n PaperType, \r\n  DefaultLabel, \r\n  LcdDensity, \r\n  PrePrintMode, \r\n  PrePrintLen, \r\n  PluNameForceAlign, \r\n  IsZeroPrint, \r\n  AmountDotBits, \r\n  InputDotBits, \r\n  WeiUnit, \r\n  LabelAjust, \r\n  Mac, \r\n  SubMask, \r\n  GateWay, \r\n  RoundType, \r\n  RoundBits, \r\n  YearBit, \r\n  PackageWeightPercent, \r\n  PackagePricePercent, \r\n  PrinterDesity, \r\n  PrinterSpeed, \r\n  MinWeightAllow, \r\n  TakePaperAlert, \r\n  IsContinueTare, \r\n  DisplayTimeOut,\r\n  OldIP) Values(";
                                // Values are matched to columns by position. Keep this list in step
                                // with the column list above.
                                strCmmAdd = strCmmAdd + id.ToString() + "," + PublicDefine.QuotedStr(name) + "," + "0,1," + PublicDefine.QuotedStr(this.sptMain.PortName) + "," + baudRate.ToString() + "," + PublicDefine.QuotedStr(host) + "," + machineNum.ToString() + "," + scaleNum.ToString() +
                                 "," + l_Paper.ToString() +
                                 "," + l_DefaultLabel.ToString() +
                                 "," + l_LcdDensity.ToString() +
                                 "," + l_PreprintMode.ToString() +
                                 "," + l_PreprintLen.ToString() +
                                 "," + l_PLUNameFA.ToString() +
                                 "," + l_ZeroPrint.ToString() +
                                 "," + l_AmountDot.ToString() +
                                 "," + l_InputDot.ToString() +
                                 "," + l_WeiUnit.ToString() +
                                 "," + l_LabelAjust.ToString() +
                                 "," + PublicDefine.QuotedStr(l_MAC) +
                                 "," + PublicDefine.QuotedStr(l_SubMask) +
                                 "," + PublicDefine.QuotedStr(l_Gateway) +
                                 "," + l_RoundType.ToString() +
                                 "," + l_RoundBits.ToString() +
                                 "," + l_YearBit.ToString() +
                                 "," + l_WeightPercent.ToString() +
                                 "," + l_PricePercent.ToString() +
                                 "," + l_PrintDesity.ToString() +
                                 "," + l_PrinterSpeed.ToString() +
                                 "," + l_MinWeightAllow.ToString() +
                                 "," + l_TakePaperAlert.ToString() +
                                 "," + l_IsContinueTare.ToString() +
                                 "," + l_DisplayTimeOut.ToString() +
                                 "," + PublicDefine.QuotedStr(host) + ")";
                                db1.PostRow(strCmmAdd);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                // Display runs whether or not a row was added, and then the port is closed. The
                // outer catch also closes it, so every reply ends the port session.
                Display();
                sptMain.Close();
            }
            catch
            {
                sptMain.Close();
            }
        }

        /// <summary>
        /// Toggles the property grid between fully collapsed and fully expanded, keeping the state
        /// in its Tag. The first click, while Tag is still null, collapses it.
        /// </summary>
        private void FoldBtn_Click(object sender, EventArgs e)
        {
            if ((this.propertyGrid1.Tag == null) || this.propertyGrid1.Tag.ToString().Equals("Expand"))
            {
                this.propertyGrid1.CollapseAllGridItems();
                this.propertyGrid1.Tag = "Collapse";
            }
            else
            {
                this.propertyGrid1.ExpandAllGridItems();
                this.propertyGrid1.Tag = "Expand";
            }
        }

        /// <summary>
        /// Requests the parameters of the current row's device. For Ethernet it opens the search
        /// dialog for that IP. For a serial device it sends a fixed query, and sptMain_DataReceived
        /// turns the reply into a new row. The grid is reloaded at once, before any serial reply
        /// has arrived, and again by the reply handler.
        /// </summary>
        private void Upbtn_Click(object sender, EventArgs e)
        {
            string stringip = string.Empty;
            string stringcom = string.Empty;
            string stringbau = string.Empty;
            DataGridViewRow row = this.GridView1.CurrentRow;
            if (row != null)
            {
                if (row.Cells[6].Value.ToString() == "Ethernet")
                {
                    stringip = row.Cells[3].Value.ToString();
                    if (!string.IsNullOrEmpty(stringip))
                    {
                        OpenSearchForm(stringip);
                    }
                }
                else if (row.Cells[6].Value.ToString() == "Serialport")
                {
                    stringcom = row.Cells[4].Value.ToString();
                    stringbau = row.Cells[5].Value.ToString();
                    if (!string.IsNullOrEmpty(stringcom) && !string.IsNullOrEmpty(stringbau))
                    {
                        if (OpenPort(stringcom))
                        {
                            // Fixed query bytes. sptMain_DataReceived parses only a 133-byte reply
                            // whose bytes 5 to 8 carry its type tag.
                            string str = "03 ff ff ff ff 00 0b 80 04 00 00 00 00 00 00 8b 04";
                            byte[] arr = ScaleConverter.HexStr2ByteArr(str);
                            SendData(arr);
                        }
                    }
                }
            }
            this.Display();
        }

        private void Configer_OnSendData(DataBag bag)
        {
        }

        /// <summary>
        /// Pings every grid row through CheckOnline while a modal waiting box is shown, with the
        /// button disabled throughout. The time passed to frmWaitingBox grows by 10 per row, so 5
        /// rows give 50. The finally block enables the button again even when the box throws.
        /// </summary>
        private void tsbpingbtn_Click(object sender, EventArgs e)
        {
            try
            {
                int time = this.GridView1.Rows.Count * 10;
                this.tsbpingbtn.Enabled = false;
                frmWaitingBox fwb = new frmWaitingBox(new EventHandler<EventArgs>((obj, args) =>
                {
                    CheckOnline();
                }), time, this.tsbpingbtn.Text + "...", false, false);
                fwb.ShowDialog(this);
            }
            finally
            {
                this.tsbpingbtn.Enabled = true;
            }
        }
   }

}
