using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// Sales report per PLU (DanReport), optionally filtered by scale number.
    /// </summary>
    public class DanForm : TotalForm
    {
        public DanForm()
            : base("Dan", "DataSet1", "plunum, totalprice, weightpcs, ispcsflag, saletimes", "DanReport")
        {
            Name = "DanForm";
            Text = PublicDefine.translatelanguage1.TrMsg("PLU Sales Report", "单品统计表");
        }
    }
}
