// Stand-in for LocalReport and ReportDataSource of Microsoft.ReportViewer.WinForms: the report
// file's path and the named tables that feed it, which the ReportViewer stand-in shows.
using System.Collections.Generic;
using System.Data;

namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        private readonly List<ReportDataSource> dataSources = new List<ReportDataSource>();

        // Kept only: the stand-in renders no report definition.
        public string ReportPath { get; set; }

        public IList<ReportDataSource> DataSources { get { return dataSources; } }

        // The stand-in runs no report code in another application domain, so there is none to release.
        public void ReleaseSandboxAppDomain()
        {
        }
    }

    public class ReportDataSource
    {
        // The name ties the table to a dataset of the report definition, which the stand-in does not read.
        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Value = dataSourceValue;
        }

        internal DataTable Value { get; private set; }
    }
}
