// Stand-in for the scale-communication COM library velrilia: its classes for what is read from a
// scale, the reports (the file <kind>.txt in the scale's folder, see the README), the label and the
// scale itself for the communication test.
namespace velrilia
{
    public class TDanReClass : TInterfaceBaseClass, IDanRe
    {
        public int PluNum { get; set; }
        public int IsPcsFlag { get; set; }
        public int SaleTimes { get; set; }
        public double TotalPrice { get; set; }
        public double WeightPcs { get; set; }
    }

    public class TZuReClass : TInterfaceBaseClass, IZuRe
    {
        public int group { get; set; }
        public int IsPcsFlag { get; set; }
        public int SaleTimes { get; set; }
        public double TotalPrice { get; set; }
        public double WeightPcs { get; set; }
    }

    public class TBuReClass : TInterfaceBaseClass, IBuReClass
    {
        public int Depart { get; set; }
        public int IsPcsFlag { get; set; }
        public int SaleTimes { get; set; }
        public double TotalPrice { get; set; }
        public double WeightPcs { get; set; }
    }

    public class TLinReClass : TInterfaceBaseClass, ILinRe
    {
        public double PCS { get; set; }
        public int PSaleTimes { get; set; }
        public double PTotalPrice { get; set; }
        public double Weight { get; set; }
        public int WSaleTimes { get; set; }
        public double WTotalPrice { get; set; }
    }

    public class TTotalReClass : TInterfaceBaseClass, ITotalRe
    {
        public int Buyernum { get; set; }
        public int CancelTime { get; set; }
        public int ItemTime { get; set; }
        public double PluDis { get; set; }
        public double Ptime { get; set; }
        public double SaleTotal { get; set; }
        public int Times { get; set; }
        public double TotalDis { get; set; }
        public double WeightTotal { get; set; }
    }

    public class TWeekReClass : TInterfaceBaseClass, IWeekRe
    {
        public double Day0 { get; set; }
        public double Day1 { get; set; }
        public double Day2 { get; set; }
        public double Day3 { get; set; }
        public double Day4 { get; set; }
        public double Day5 { get; set; }
        public double Day6 { get; set; }
    }

    public class THourReClass : TInterfaceBaseClass, IHourRe
    {
        public double Hour0 { get; set; }
        public double Hour1 { get; set; }
        public double Hour2 { get; set; }
        public double Hour3 { get; set; }
        public double Hour4 { get; set; }
        public double Hour5 { get; set; }
        public double Hour6 { get; set; }
        public double Hour7 { get; set; }
        public double Hour8 { get; set; }
        public double Hour9 { get; set; }
        public double Hour10 { get; set; }
        public double Hour11 { get; set; }
        public double Hour12 { get; set; }
        public double Hour13 { get; set; }
        public double Hour14 { get; set; }
        public double Hour15 { get; set; }
        public double Hour16 { get; set; }
        public double Hour17 { get; set; }
        public double Hour18 { get; set; }
        public double Hour19 { get; set; }
        public double Hour20 { get; set; }
        public double Hour21 { get; set; }
        public double Hour22 { get; set; }
        public double Hour23 { get; set; }
    }
    /// <summary>
    /// The month and day reports have the total report's fields.
    /// </summary>
    public class TMonthReClass : TTotalReClass, IMonthRe
    {
    }

    public class TDayReClass : TTotalReClass, IDayRe
    {
    }

    public class TXcLabelClass : TInterfaceBaseClass, TXcLabel
    {
        public event ITXcLabelEvents_OnProgressEventHandler OnProgress;
        public event ITXcLabelEvents_OnCompleteEventHandler OnComplete;
        public event ITXcLabelEvents_OnErrorEventHandler OnError;
    }

    public class TJiQiClass : TInterfaceBaseClass, IJiQi
    {
    }
}
