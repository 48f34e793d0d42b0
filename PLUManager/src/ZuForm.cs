using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// Sales report per group (ZuReport), optionally filtered by scale number.
    /// </summary>
    public class ZuForm : TotalForm
    {
        public ZuForm()
            : base("Zu", "DataSet3", "groupNo, totalprice, weightpcs, ispcsflag, saletimes", "ZuReport")
        {
            Name = "ZuForm";
            Text = PublicDefine.translatelanguage1.TrMsg("Group Sales Report", "组报表");
        }
    }
}
