using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// Monthly sales report (MonthReport), optionally filtered by scale number.
    /// </summary>
    public class MonthForm : TotalForm
    {
        public MonthForm()
            : base("Month", "DataSet5", "Ptime, saleTotal, WeightTotal, PLUDis, TotalDis, times, buyernum, canceltime, itemtime, Month", "MonthReport")
        {
            Name = "MonthForm";
            Text = PublicDefine.translatelanguage1.TrMsg("Monthly Sales Report", "月营业额表");
        }
    }
}
