/*
 * This dialog builds one SQL UPDATE that applies the chosen field values to many PLU rows at once.
 * On load it translates the form, disables the value checkboxes whose "default" checkbox starts
 * checked, and fills the barcode combo boxes from the cuscode and DefBarCodeItems tables. The
 * radio and checkbox handlers enable or disable the matching inputs. PostData then gathers the
 * form's values into batchfield1, adds the barcode and tare choices, and sends the update filtered
 * by PLUEdit's search text and lfcode list. PostData must be called by the owner of the dialog;
 * btnok_Click does nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PLUManager.FormBase;
using velveRex;
using System.Data.SqlClient;
using velveRex.Class;
namespace PLUManager
{
    public partial class Batchmodificationform : basegform
    {
        /// <summary>
        /// Holds the database helper used both for reading the combo box sources and for posting
        /// the batch update.
        /// </summary>
        private DbClass db1 = new DbClass();
        /// <summary>
        /// Field list reused by every PostData call. PostData clears it first, so values from an
        /// earlier call are never carried into the next update.
        /// </summary>
        BatchFieldItems batchfield1 = new BatchFieldItems();
        public Batchmodificationform()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns the barcode id for slot 1. With barcode1 checked it parses the Value of the
        /// selected ComboBoxItem. With defbarcode1 checked it parses the selected item's
        /// ToString(). Any exception is swallowed and 0 is returned. For example, with barcode1
        /// checked and nothing selected, the null SelectedItem throws on .Value, and the result is
        /// 0.
        /// </summary>
        private int Getbarcode()
        {
            int barcode = 0;
            try
            {
                if (barcode1.Checked==true)
                {
                    return int.Parse(((velveRex.Class.ComboBoxItem)this.combarcode1.SelectedItem).Value.ToString());
                }
                if (defbarcode1.Checked == true)
                {
                    barcode = int.Parse(comdefbarcode1.SelectedItem.ToString());
                }
            }
            catch
            {
            }
            return barcode;
        }
        /// <summary>
        /// Same logic as Getbarcode, but it reads barcode2, defbarcode2 and their combo boxes. It
        /// also returns 0 when neither radio is checked or when parsing fails.
        /// </summary>
        private int Getbarcode2()
        {
            int barcode = 0;
            try
            {
                if (barcode2.Checked==true)
                {
                    return int.Parse(((velveRex.Class.ComboBoxItem)this.combarcode2.SelectedItem).Value.ToString());
                }
                if (defbarcode2.Checked == true)
                {
                    barcode = int.Parse(comdefbarcode2.SelectedItem.ToString());
                }
            }
            catch
            {
            }
            return barcode;
        }
        /// <summary>
        /// 初始化条码下拉菜单
        /// </summary>
        public void RefreshCom()
        {
            // All four lists are cleared before filling so that calling RefreshCom again does not
            // duplicate entries.
            this.comdefbarcode1.Items.Clear();
            this.comdefbarcode2.Items.Clear();
            combarcode1.Items.Clear();
            combarcode2.Items.Clear();
            DataTable tb = db1.ReadRowsDataTable("select * from cuscode");
            if(tb.Rows.Count>0)
            {
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    // Each item carries the Name column as its text and the raw id column as its
                    // value. Getbarcode later parses that value as an int.
                    combarcode1.Items.Add(new velveRex.Class.ComboBoxItem(tb.Rows[i]["Name"].ToString(), tb.Rows[i]["id"]));
                    combarcode2.Items.Add(new velveRex.Class.ComboBoxItem(tb.Rows[i]["Name"].ToString(), tb.Rows[i]["id"]));
                }
            }
            tb = db1.ReadRowsDataTable("select * from DefBarCodeItems");
            if (tb.Rows.Count > 0)
            {
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    this.comdefbarcode1.Items.Add(new velveRex.Class.ComboBoxItem(tb.Rows[i]["Name"].ToString(), tb.Rows[i]["id"]));
                    this.comdefbarcode2.Items.Add(new velveRex.Class.ComboBoxItem(tb.Rows[i]["Name"].ToString(), tb.Rows[i]["id"]));
                }
            }
        }
        /// <summary>
        /// This shared handler fires for the radio that was unchecked as well as the one that was
        /// checked. The Checked guard makes it act only on the newly selected radio. barcode1 and
        /// defbarcode1 share panel4, so they exclude each other independently of barcode2 and
        /// defbarcode2.
        /// </summary>
        private void barcodeRadio_CheckedChanged(object sender, EventArgs e)
        {
            if(((RadioButton)sender).Checked==true)
            {
                switch (((RadioButton)sender).Name)
                {
                    case "barcode1":
                        combarcode1.BackColor = Color.White;
                        comdefbarcode1.BackColor = Color.FromName("Control");
                        comdefbarcode1.Enabled = false;
                        combarcode1.Enabled = true;
                        // The disabled list's selection is cleared so that only the active list
                        // holds a value.
                        comdefbarcode1.SelectedItem = null;
                        break;
                    case "defbarcode1":
                        combarcode1.BackColor = Color.FromName("Control");
                        comdefbarcode1.BackColor = Color.White;
                        comdefbarcode1.Enabled = true;
                        combarcode1.Enabled = false;
                        combarcode1.SelectedItem = null; 
                        break;
                    case "barcode2":
                        combarcode2.BackColor = Color.White;
                        comdefbarcode2.BackColor = Color.FromName("Control");
                        comdefbarcode2.Enabled = false;
                        combarcode2.Enabled = true;
                        comdefbarcode2.SelectedItem = null;
                        
                        break;
                    case "defbarcode2":
                        combarcode2.BackColor = Color.FromName("Control");
                        comdefbarcode2.BackColor = Color.White;
                        comdefbarcode2.Enabled = true;
                        combarcode2.Enabled = false;
                        combarcode2.SelectedItem = null;
                        break;
                }
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
            // Opens the PLUT picker. On OK, the static PLUT.SelectedPlu supplies KeepDays, which
            // becomes the shelf-life days value.
            PLUT plut = new PLUT();
            if (plut.ShowDialog() == DialogResult.OK)
            {
                vaildatetext.Text = PLUT.SelectedPlu.KeepDays.ToString();
            }
        }
        private void Batchmodificationform_Load(object sender, EventArgs e)
        {
            PublicDefine.translatelanguage1.Execute("MANAGER", "PLUEdit", this);
            // These five checkboxes start disabled because their paired "def" checkboxes are
            // checked in the designer. The def handlers only re-enable them when the def box is
            // unchecked.
            printpackagedate.Enabled = false;
            printsaledate.Enabled = false;
            printvaildate.Enabled = false;
            overdiscount1.Enabled = false; 
            overprice1.Enabled = false; 
            // Runs after translation so the combo boxes are filled from the database on every
            // load.
            RefreshCom();
        }
        private void button1_Click(object sender, EventArgs e)
        {
           // The current tare index text is passed to the selector, and whatever the selector
           // returns replaces that text.
           tareidxtext1.Text = new Select().execute("id","id","select * from taretable",tareidxtext1.Text ,"" );
        }
        public bool PostData()
        {
            batchfield1.Clear();
            // Starts the field list from the form's own controls. The barcode and tare entries
            // below are added after this step.
            batchfield1.CollectControls(this);
           
            if (barcode1.Checked==true||defbarcode1.Checked==true)
            {
                // A barcode field is added only when one of its two radios is checked. If parsing
                // fails, 0 is written.
                batchfield1.AddItems("barcode1", Getbarcode().ToString(), BatchFieldModel.bfmText);
            }
            if (barcode2.Checked == true || defbarcode2.Checked == true)
            {
                batchfield1.AddItems("barcode2", Getbarcode2().ToString(), BatchFieldModel.bfmText);
            }
            // An update is built only when at least one field was collected. With none, the method
            // returns true without touching the database.
            if(batchfield1.Count>0)
            {
                if(tarechk1.Checked==true||tarechk2.Checked==true)
                {
                    // tarechk is added after the count check, so choosing a tare mode alone never
                    // triggers an update. tarechk1 maps to "0" and tarechk2 maps to "1".
                    string tareMode=tarechk1.Checked==true?"0":"1";
                    batchfield1.AddItems("tarechk",tareMode, BatchFieldModel.bfmText);
                }
                string sqlstr = " update PLU Set " + batchfield1.SqlString;
                // With a search text, rows must match it in lfcode, code, name1 or name2. If
                // LfCodeList is also set, rows must also be in that lfcode list. With neither set,
                // no WHERE clause is added and every PLU row is updated.
                if (PLUEdit.SearchText.Length > 0)
                {
                    if (PLUEdit.LfCodeList.Length > 0)
                        sqlstr += "where  lfcode in (" + PLUEdit.LfCodeList + ") and ((lfcode like " + PublicDefine.QuotedStr("%" + PLUEdit.SearchText + "%") + ") or (code like " + PublicDefine.QuotedStr("%" + PLUEdit.SearchText + "%") + ") or ( name1 like " + PublicDefine.QuotedStr("%" + PLUEdit.SearchText + "%") + ") or (name2 like " + PublicDefine.QuotedStr("%" + PLUEdit.SearchText + "%") + "))";
                    else
                        sqlstr += "where  (lfcode like " + PublicDefine.QuotedStr("%" + PLUEdit.SearchText + "%") + ") or (code like " + PublicDefine.QuotedStr("%" + PLUEdit.SearchText + "%") + ") or ( name1 like " + PublicDefine.QuotedStr("%" + PLUEdit.SearchText + "%") + ") or (name2 like " + PublicDefine.QuotedStr("%" + PLUEdit.SearchText + "%") + ")";
                }
                else if (PLUEdit.LfCodeList.Length > 0)
                    sqlstr += " where lfcode in (" + PLUEdit.LfCodeList + ")";
                // Returns true only when PostRow returns a positive number.
                return db1.PostRow(sqlstr) > 0;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Each "def" checkbox disables its paired value checkbox while checked. This handler and
        /// the next four follow the same pattern for overprice, overdiscount and the three
        /// print-date options.
        /// </summary>
        private void overpricedef1_CheckedChanged(object sender, EventArgs e)
        {
            if (overpricedef1.Checked == true)
                overprice1.Enabled = false; 
            else
                overprice1.Enabled = true; 
        }
        private void overdiscountdef1_CheckedChanged(object sender, EventArgs e)
        {
            if (overdiscountdef1.Checked == true)
                overdiscount1.Enabled = false; 
            else
                overdiscount1.Enabled = true; 
        }
        private void printvaildatedef_CheckedChanged(object sender, EventArgs e)
        {
            if (printvaildatedef.Checked == true)
                printvaildate.Enabled = false; 
            else
                printvaildate.Enabled = true; 
        }
        private void printsaledatedef_CheckedChanged(object sender, EventArgs e)
        {
            if (printsaledatedef.Checked == true)
                printsaledate.Enabled = false; 
            else
                printsaledate.Enabled = true;
        }
        private void printpackagedatedef_CheckedChanged(object sender, EventArgs e)
        {
            if (printpackagedatedef.Checked == true)
                printpackagedate.Enabled = false; 
            else
                printpackagedate.Enabled = true; 
        }
        /// <summary>
        /// tarechk1 and tarechk2 share groupBox8, so they exclude each other. Each one enables only
        /// its own input: the tare weight box or the tare index box.
        /// </summary>
        private void tarechk1_CheckedChanged(object sender, EventArgs e)
        {
            if (tarechk1.Checked == true)
                taretext.Enabled = true;
            else
                taretext.Enabled = false;
        }
        private void tarechk2_CheckedChanged(object sender, EventArgs e)
        {
            if (tarechk2.Checked == true)
                tareidxtext1.Enabled = true;
            else
                tareidxtext1.Enabled = false;
        }

        private void btnok_Click(object sender, EventArgs e)
        {
 
        }
    }
}
