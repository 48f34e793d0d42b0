using System.ComponentModel;
using System.Data;

namespace velveRex.Class
{
    public class ComboBoxItem
    {
        /// <summary>
        /// Pairs display text with a value for combo boxes; the text is what the list shows.
        /// </summary>
        public ComboBoxItem(string strText, object objValue)
        {
            Text = strText;
            Value = objValue;
        }

        public override string ToString()
        {
            return Text;
        }

        public string Text { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// Baud rates offered in the property grid; exclusive means only these values may be entered.
    /// </summary>
    public class BauteConverter : StringConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new string[] { "9600", "19200","38400","57600","115200" });

        }

        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }
    }

    public class ClassConverter : StringConverter
    {
        private DbClass db1 = new DbClass();

        /// <summary>
        /// Reads the machine type names from the database on every drop-down, ordered by id.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            DataTable dt = new DataTable();
            string[] list = null;
            dt = db1.ReadRowsDataTable("select * from MachineType order by id");
            if (dt.Rows.Count > 0)
            {
                list = new string[dt.Rows.Count];
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    list[j] = dt.Rows[j]["name"].ToString()  ;
                }
            }
            // With no rows the list stays null and is passed on as it is.
            return new StandardValuesCollection(list);

        }

        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }
    }

    public class LabelAjustConverter : StringConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The label adjustment offsets are listed 0 to 5 and then -5 to -1, so a value's
            // position in the list is not its signed offset.
            return new StandardValuesCollection(new string[] { "0mm", "1mm", "2mm", "3mm", "4mm", "5mm", "-5mm", "-4mm", "-3mm", "-2mm", "-1mm" });
        }

        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }
    }

    /// <summary>
    /// Rounding digits limited to 0, 1 or 2.
    /// </summary>
    public class RoundBitConverter : Int16Converter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new int[] { 0, 1, 2 });
        }

        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }
    }

    public class ERoundTypeConverter : StringConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new string[] { "1Carry", "2Carry", "3Carry", "4Carry", "5Carry", "6Carry", "7Carry", "8Carry", "9Carry", "1Strongband" });
        }

        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
