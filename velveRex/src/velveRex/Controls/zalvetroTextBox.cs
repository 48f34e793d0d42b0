/*
 * A TextBox that filters each keystroke by TextType. Plain text passes, the ASCII type refuses
 * characters above code 127, and the numeric types check the text the key would produce for sign,
 * decimal point, digits and the Max/Min range.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace velveRex.Controls
{
    /// <summary>
    /// 按类型限制输入的文本框。Tag 保存对应的 PLU 字段名（批量修改按它生成 SQL）。
    /// </summary>
    public class zalvetroTextBox : TextBox
    {
        /// <summary>
        /// With the default attText, no keystroke is filtered.
        /// </summary>
        QuanotraTextType textType = QuanotraTextType.attText;
        /// <summary>
        /// 输入类型
        /// </summary>
        public QuanotraTextType TextType
        {
            get { return textType; }
            set { textType = value; }
        }
        int decimalNum = 2;
        /// <summary>
        /// 浮点数的小数位数
        /// </summary>
        public int DecimalNum
        {
            get { return decimalNum; }
            set { decimalNum = value; }
        }
        double max = 0;
        /// <summary>
        /// 最大值，Max 不大于 Min 时不限制范围
        /// </summary>
        public double Max
        {
            get { return max; }
            set { max = value; }
        }
        double min = 0;
        /// <summary>
        /// 最小值，不小于 0 时不允许输入负号
        /// </summary>
        public double Min
        {
            get { return min; }
            set { min = value; }
        }

        /// <summary>
        /// 整数、浮点数：只允许数字、负号（Min 小于 0 时）和小数点（浮点数，不超过 DecimalNum 位）；
        /// 有范围时输入后的值不得大于 Max 或小于负的 Min；utf8 类型只允许 ASCII 字符。
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Control keys such as Backspace are left alone, and so is a key that a KeyPress
            // handler has already marked handled.
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            if (textType == QuanotraTextType.attText) return;
            if (textType == QuanotraTextType.attAsc)
            {
                e.Handled = e.KeyChar > 127;
                return;
            }
            // The text as it would be after the key replaces the selection; e.g. "12.3" with the
            // caret at the end and the key '4' gives "12.34".
            string s = Text.Substring(0, SelectionStart) + e.KeyChar + Text.Substring(SelectionStart + SelectionLength);
            e.Handled = !Accept(s);
        }

        /// <summary>
        /// 输入中的文本是否合法
        /// </summary>
        bool Accept(string s)
        {
            int start = 0;
            if (s.StartsWith("-"))
            {
                // A minus is allowed only at the start; anywhere else the digit loop below refuses
                // it.
                if (min >= 0) return false;
                start = 1;
            }
            int dot = s.IndexOf('.');
            // Example with DecimalNum 2: "12.34" passes and "12.345" fails with three digits after
            // the point; for the integer type any point fails.
            if (dot >= 0 && (textType != QuanotraTextType.attDouble || s.IndexOf('.', dot + 1) >= 0 || s.Length - dot - 1 > decimalNum))
                return false;
            for (int i = start; i < s.Length; i++)
                if (!char.IsDigit(s[i]) && s[i] != '.') return false;
            double v;
            // Partial input such as "-" or "." does not parse and is accepted; the range is not
            // checked when Max is not above Min.
            if (max > min && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                return v <= max && (v >= 0 || v >= min);
            return true;
        }
    }
}
