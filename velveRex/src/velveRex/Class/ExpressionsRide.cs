/*
 * Shifts a field's numeric text up by Multiple decimal places, multiplying it by 10 to that power.
 */
using System;

namespace velveRex.Class
{
    /// <summary>
    /// 分析自由事件_变化_乘
    /// </summary>
    public class ExpressionsRide
    {
        int multiple = 0;

        public int Multiple
        {
            get
            {
                return multiple;
            }
            set
            {
                multiple = value;
            }
        }



        public void Execute(FieldItem e)
        {
            try
            {
                // For example, "1.25" with Multiple 2 becomes "125", and a negative Multiple
                // divides instead. Text that fails to convert leaves the value unchanged.
                e.FieldValue = (Convert.ToDouble(e.FieldValue) * Math.Pow(10, multiple)).ToString();
            }
            catch
            {
            }
        }

    }
}
