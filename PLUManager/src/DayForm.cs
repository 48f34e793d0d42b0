using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// Daily sales report (DayReport), optionally filtered by scale number.
    /// </summary>
    public class DayForm : TotalForm
    {
        public DayForm()
            : base("Day", "DataSet7", "Ptime, saleTotal, WeightTotal, PLUDis, TotalDis, times, buyernum, canceltime, itemtime, uploadtime", "DayReport")
        {
            Name = "DayForm";
            Text = PublicDefine.translatelanguage1.TrMsg("Daily Sales Report", "日营业额表");
        }
    }
}
