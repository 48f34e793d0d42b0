/*
 * Shows a local report over one table joined to machineManger. On load it binds a result with the
 * columns but no rows, so the report opens empty, and picks the .rdlc file by language. The search
 * button reruns the query, filtered by the typed scale number when there is one, and rebinds the
 * result. The four readonly fields are set once in the protected constructor before
 * InitializeComponent, and GetData builds its statement from them, so a derived form changes only
 * these values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using velveRex.Class;
using PLUManager.FormBase;
using Microsoft.Reporting.WinForms;

namespace PLUManager
{
    /// <summary>
    /// Total sales report, optionally filtered by scale number. The other report forms are this
    /// form over their own report table.
    /// </summary>
    public class TotalForm : basegform
    {
        private Button button1;
        private Label label1;
        private Panel panel1;
        private ReportViewer reportViewer1;
        private velveRex.Controls.zalvetroTextBox ScaleNotxt;
        private IContainer components = null;
        private DbClass db1 = new DbClass();
        private DataTable dt1 = new DataTable();
        // The report file (Report\<name>.rdlc, <name>e.rdlc in English), its dataset name, and the
        // columns and table the report shows.
        private readonly string reportName;
        private readonly string dataSetName;
        private readonly string columns;
        private readonly string table;

        /// <summary>
        /// Passes the Total report's file name, dataset, column list and table. The title is set
        /// after the chained constructor has run InitializeComponent, so it replaces the
        /// placeholder text set there.
        /// </summary>
        public TotalForm()
            : this("Total", "DataSet6", "SaleTotal, WeightTotal, PLUDis, TotalDis, Times, CancelTime, ItemTime", "TotalReport")
        {
            Text = PublicDefine.translatelanguage1.TrMsg("Total Sales Report", "总营业额报表");
        }

        protected TotalForm(string reportName, string dataSetName, string columns, string table)
        {
            this.reportName = reportName;
            this.dataSetName = dataSetName;
            this.columns = columns;
            this.table = table;
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The table cleared here is the one still bound to the report. So when the new result
            // is empty, the refresh below shows an empty report rather than the previous search.
            dt1.Clear();
            dt1 = GetData(false);
            // With no rows the data source is left as it is and only the report is refreshed.
            if (dt1.Rows.Count > 0)
            {
                // Clearing first keeps one data source under the dataset name instead of adding
                // another on each search.
                reportViewer1.LocalReport.DataSources.Clear();
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(dataSetName, dt1));
            }
            reportViewer1.RefreshReport();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Isinit defaults to true, so the load handler gets the empty table that has only the
        /// columns, and the search button passes false.
        /// </summary>
        private DataTable GetData(bool Isinit = true)
        {
            string sql;
            if (Isinit)
            {
                // "1=2" returns no rows but keeps the columns, so the report opens empty on load.
                sql =
                    " select " + columns + ", b.scaleNo from " + table + " a inner join machineManger b  on a.scaleid=  b.id where 1=2 ";
            }
            else
            {
                // "1=1" lets the optional filter be appended starting with "and".
                sql =
                    " select " + columns + ", b.scaleNo from " + table + " a inner join machineManger b  on a.scaleid=  b.id where 1=1 ";
                // An empty box means all scales.
                if (!string.IsNullOrEmpty(ScaleNotxt.Text.Trim()))
                {
                    // The box text is trimmed both for the emptiness test and for the value, so "
                    // 3 " filters on 3.
                    sql = sql + "and b.scaleno = " + PublicDefine.QuotedStr(ScaleNotxt.Text.Trim());
                }
            }
            return db1.ReadRowsDataTable(sql);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            button1 = new Button();
            ScaleNotxt = new velveRex.Controls.zalvetroTextBox();
            label1 = new Label();
            reportViewer1 = new ReportViewer();
            panel1.SuspendLayout();
            SuspendLayout();
            panel1.Controls.Add(button1);
            panel1.Controls.Add(ScaleNotxt);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(559, 38);
            panel1.TabIndex = 0;
            button1.Location = new System.Drawing.Point(179, 7);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(57, 23);
            button1.TabIndex = 2;
            button1.Text = "查找";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            ScaleNotxt.DecimalNum = 2;
            ScaleNotxt.Location = new System.Drawing.Point(63, 9);
            ScaleNotxt.Max = 0.0;
            ScaleNotxt.MaxLength = 5;
            ScaleNotxt.Min = 0.0;
            ScaleNotxt.Name = "ScaleNotxt";
            ScaleNotxt.Size = new System.Drawing.Size(100, 21);
            ScaleNotxt.TabIndex = 1;
            ScaleNotxt.TextType = velveRex.Controls.QuanotraTextType.attInt;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(22, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 12);
            label1.TabIndex = 0;
            label1.Text = "秤号:";
            reportViewer1.Dock = DockStyle.Fill;
            reportViewer1.Location = new System.Drawing.Point(0, 38);
            reportViewer1.Name = "reportViewer1";
            reportViewer1.Size = new System.Drawing.Size(559, 247);
            reportViewer1.TabIndex = 1;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(559, 285);
            Controls.Add(reportViewer1);
            Controls.Add(panel1);
            KeyPreview = true;
            Name = "TotalForm";
            Text = "TotalForm";
            FormClosing += TotalForm_FormClosing;
            Load += new EventHandler(TotalForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private void TotalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the sandbox app domain used by the local report when the form closes.
            reportViewer1.LocalReport.ReleaseSandboxAppDomain();
        }

        private void TotalForm_Load(object sender, EventArgs e)
        {
            dt1.Clear();
            dt1 = GetData();
            reportViewer1.ProcessingMode = ProcessingMode.Local;
            // Language id 0 uses Total.rdlc and every other language uses Totale.rdlc (each other
            // report its own name). Both are fed through the form's dataset name, DataSet6 here.
            if (PublicDefine.CurrentlyLanguageId == 0)
            {
                reportViewer1.LocalReport.ReportPath = Application.StartupPath + @"\Report\" + reportName + ".rdlc";
            }
            else
            {
                reportViewer1.LocalReport.ReportPath = Application.StartupPath + @"\Report\" + reportName + "e.rdlc";
            }
            // Unlike the search button, load binds even the empty table, so the report has a data
            // source under the dataset name from the start.
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(dataSetName, dt1));
            reportViewer1.RefreshReport();
        }
    }
}
