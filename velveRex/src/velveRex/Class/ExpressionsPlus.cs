/*
 * Adds the integer Multiple to a field's numeric text and writes the sum back as a string.
 */
using System;

namespace velveRex.Class
{
    /// <summary>
    /// 分析自由事件_变化_加
    /// </summary>
    public class ExpressionsPlus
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
                // For example, "2.5" with Multiple 3 becomes "5.5". Unparseable text throws and
                // the value keeps its old contents.
                e.FieldValue = (Convert.ToDouble(e.FieldValue) + multiple).ToString();
            }
            catch
            {
            }
        }

    }
}
