using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// Sales report per department (BuReport), optionally filtered by scale number.
    /// </summary>
    public class BuForm : TotalForm
    {
        public BuForm()
            : base("Bu", "DataSet2", "depart, totalprice, weightpcs, ispcsflag, saletimes", "BuReport")
        {
            Name = "BuForm";
            Text = PublicDefine.translatelanguage1.TrMsg("Department Sales Report", "部门报表");
        }
    }
}
