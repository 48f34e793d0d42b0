using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// Sales report of temporary items, by weight and by count (LinReport), optionally filtered by scale number.
    /// </summary>
    public class LinForm : TotalForm
    {
        public LinForm()
            : base("Lin", "DataSet4", "wsaletimes, wtotalprice, weight, psaletimes, ptotalprice, pcs", "LinReport")
        {
            Name = "LinForm";
            Text = PublicDefine.translatelanguage1.TrMsg("Temporary Item Sales Report", "临时销售表");
        }
    }
}
