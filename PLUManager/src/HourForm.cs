using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// Sales report per hour of the day (HourReport), optionally filtered by scale number.
    /// </summary>
    public class HourForm : TotalForm
    {
        public HourForm()
            : base("Hour", "DataSet9", "Hour0, Hour1, Hour2, Hour3, Hour4, Hour5, Hour6, Hour7, Hour8, Hour9, Hour10, Hour11, "
                + "Hour12, Hour13, Hour14, Hour15, Hour16, Hour17, Hour18, Hour19, Hour20, Hour21, Hour22, Hour23, Time", "HourReport")
        {
            Name = "HourForm";
            Text = PublicDefine.translatelanguage1.TrMsg("Hourly Sales Report", "小时时段表");
        }
    }
}
