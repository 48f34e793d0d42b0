// Stand-in for the ReportViewer control of Microsoft.ReportViewer.WinForms, as the report forms
// call it. No report definition (.rdlc) is rendered: RefreshReport shows the table of the local
// report's data source in a read-only grid.
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local
    }

    public class ReportViewer : UserControl
    {
        private readonly LocalReport localReport = new LocalReport();
        private readonly DataGridView grid = new DataGridView();

        public ReportViewer()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            Controls.Add(grid);
        }

        public ProcessingMode ProcessingMode { get; set; }

        public LocalReport LocalReport { get { return localReport; } }

        // Shows the data as it is now: the first data source's table, or nothing without one.
        public void RefreshReport()
        {
            grid.DataSource = localReport.DataSources.Count > 0 ? localReport.DataSources[0].Value : null;
        }
    }
}
