using velveRex.Class;

namespace PLUManager
{
    /// <summary>
    /// Sales report per day of the week (WeekReport), optionally filtered by scale number.
    /// </summary>
    public class WeekForm : TotalForm
    {
        public WeekForm()
            : base("Week", "DataSet8", "Day0, Day1, Day2, Day3, Day4, Day5, Day6", "WeekReport")
        {
            Name = "WeekForm";
            Text = PublicDefine.translatelanguage1.TrMsg("Weekday Sales Report", "周时段表");
        }
    }
}
