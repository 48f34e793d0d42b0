using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using velveRex.Class;
using velveRex.Controls;
using PLUManager.FormBase;

namespace PLUManager
{
    /// <summary>
    /// 部门资料: 99 departments in a fixed grid. Row i holds deptid i + 1, the number a PLU's dept
    /// column carries (1..99).
    /// </summary>
    public partial class Department : basegform
    {
        DbClass DB1 = new DbClass();

        public Department()
        {
            InitializeComponent();
            Text = PublicDefine.translatelanguage1.TrMsg("Department", "部门");
        }

        private void Display()
        {
            DataTable dataTable1 = DB1.ReadRowsDataTable("select * from Department order by deptid");

            for (int i = 0; i < dataTable1.Rows.Count; i++)
            {
                DataRow row1 = dataTable1.Rows[i];
                int deptId = Convert.ToInt32(row1["deptid"].ToString());
                GridView1.Rows[deptId - 1].Cells[0].Value = row1["deptname"].ToString();
            }
        }

        private void GenerateGridRows(DataGridView grid)
        {
            grid.DataSource = null;
            grid.Rows.Clear();
            for (int i = 0; i < 99; i++)
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells(grid);
                dataGridViewRow.HeaderCell.Value = (i + 1).ToString();
                dataGridViewRow.Cells[0].Value = "";

                grid.Rows.Add(dataGridViewRow);
            }
        }

        private void Department_Load(object sender, EventArgs e)
        {
            GenerateGridRows(GridView1);
            Display();
        }

        private void Post()
        {
            GridView1.EndEdit();

            DB1.DataLayer1.BeginTransaction();
            try
            {
                DB1.PostRow("delete from Department");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    string deptname = Convert.ToString(GridView1.Rows[i].Cells[0].Value);
                    DB1.PostRow("insert into Department (deptid,deptname) Values(@deptid,@deptname)",
                                new SQLiteParameter("@deptid", i + 1), new SQLiteParameter("@deptname", deptname));
                }
            }
            catch
            {
                DB1.DataLayer1.RollbackTransaction();
            }
            finally
            {
                DB1.DataLayer1.CommitTransaction();
            }
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            Display();
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            Post();
        }

        private void sendbutton_Click(object sender, EventArgs e)
        {
            CommunicateWindow communicateForm = new CommunicateWindow(true);

            if (communicateForm.ShowDialog() == DialogResult.OK)
            {
                // Reads from the database, not the grid, so unsaved edits are not sent.
                DataTable dataTable1 = DB1.ReadRowsDataTable("select * from Department order by deptid");

                DataPackageClass.DepartmentPackage(
                    PublicDefine.TaskManager1.AddTask(communicateForm.Items, TaskOption.toWrite,
                        new DeviceInterfaceOption[] {DeviceInterfaceOption.diOTDepartment}),
                    dataTable1);

                RaiseCommunicateView();
            }
        }
    }
}
