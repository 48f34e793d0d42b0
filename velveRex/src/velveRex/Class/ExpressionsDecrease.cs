/*
 * Subtracts the integer Multiple from a field's numeric text and writes the result back as a
 * string.
 */
using System;

namespace velveRex.Class
{
    /// <summary>
    /// 分析自由事件_变化_减
    /// </summary>
    public class ExpressionsDecrease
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
                // For example, "7.5" with Multiple 2 becomes "5.5". Text that fails to convert,
                // such as "", throws, and the value stays unchanged.
                e.FieldValue = (Convert.ToDouble(e.FieldValue) - multiple).ToString();
            }
            catch
            {
            }
        }

    }
}
