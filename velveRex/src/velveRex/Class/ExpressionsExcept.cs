/*
 * Shifts a field's numeric text down by Multiple decimal places, dividing it by 10 to that power.
 */
using System;

namespace velveRex.Class
{
    /// <summary>
    /// 分析自由事件_变化_除
    /// </summary>
    public class ExpressionsExcept
    {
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
                // For example, "1234" with Multiple 2 becomes "12.34", and a negative Multiple
                // multiplies instead. Text that cannot be converted keeps its old value.
                e.FieldValue = (Convert.ToDouble(e.FieldValue) / Math.Pow(10, multiple)).ToString();
            }
            catch
            {
            }
        }

        int multiple = 0;
    }
}
