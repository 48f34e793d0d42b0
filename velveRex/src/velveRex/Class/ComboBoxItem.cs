/*
 * Supplies display items and PropertyGrid converters for device settings. ComboBoxItem pairs a
 * shown caption with any value object. Each converter hands the grid a standard-values list that
 * it shows as a drop-down. Most lists are fixed strings or numbers, MachineTypeConverter reads
 * names from the MachineType table, and ComNameConverter reads the serial ports present.
 * CaptionListConverter and NumberListConverter keep the list given by a subclass constructor, so
 * each subclass only names its values; caption lists allow only listed values, while number lists
 * also accept a typed number.
 */
using System.ComponentModel;
using System.Data;

namespace velveRex.Class
{
    /// <summary>
    /// Windows Forms list controls show an item's ToString when no display member is set, so an
    /// instance shows as Text while Value rides along unchanged for the code that reads the
    /// selection.
    /// </summary>
    public class ComboBoxItem
    {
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
    /// Offers the five rates as text, not numbers; exclusive and supported both return true, so the
    /// grid shows a closed drop-down of just these strings.
    /// </summary>
    public class BaudRateConverter : StringConverter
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

    /// <summary>
    /// Fills the drop-down from the name column of the MachineType table, in id order, so the
    /// choices follow the table rows.
    /// </summary>
    public class MachineTypeConverter : StringConverter
    {
        private DbClass db1 = new DbClass();

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] list = null;
            // The query runs each time the grid asks for values, so changes to the table appear on
            // the next drop-down.
            DataTable dt = db1.ReadRowsDataTable("select * from MachineType order by id");
            // The array is created only when rows exist; with zero rows list stays null when the
            // collection is built.
            if (dt.Rows.Count > 0)
            {
                list = new string[dt.Rows.Count];
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // One entry per row, in query order, taken from the name column as text.
                    list[j] = dt.Rows[j]["name"].ToString()  ;
                }
            }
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
            // Offsets are text with an mm suffix, given in this order: 0 to 5, then -5 to -1.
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
    /// Offers 0, 1 and 2 as the only choices.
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
            // Ten captions are the only choices: 1Carry to 9Carry, then 1Strongband.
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
    /// <summary>
    /// Offers a fixed list of captions; only these may be chosen. The captions are the texts the
    /// device form turns into the codes it stores.
    /// </summary>
    public class CaptionListConverter : StringConverter
    {
        /// <summary>
        /// Kept as the subclass constructor passed them; the drop-down lists them in this order.
        /// </summary>
        private readonly string[] captions;

        /// <summary>
        /// Protected, so only a subclass can supply the captions; params lets each one list them
        /// inline in its base call.
        /// </summary>
        protected CaptionListConverter(params string[] captions)
        {
            this.captions = captions;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(captions);
        }

        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            // True closes the list: the grid gives no free-text entry, so only a listed caption
            // can be set.
            return true;
        }
        public override bool GetStandardValuesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }
    }

    public class EModeConverter : CaptionListConverter
    {
        public EModeConverter() : base("Ethernet", "Serialport") { }
    }

    public class EPaperTypeConverter : CaptionListConverter
    {
        public EPaperTypeConverter() : base("Receiptpaper", "Tagpaper") { }
    }

    public class EPreprintModeConverter : CaptionListConverter
    {
        public EPreprintModeConverter() : base("Normal", "Prespit", "Preprint") { }
    }

    public class EIsZeroPrintConverter : CaptionListConverter
    {
        public EIsZeroPrintConverter() : base("Noprint", "Print") { }
    }

    public class EMinWeightAllowConverter : CaptionListConverter
    {
        public EMinWeightAllowConverter() : base("Noprint", "Print") { }
    }

    public class ETakePaperAlertConverter : CaptionListConverter
    {
        public ETakePaperAlertConverter() : base("Off", "On") { }
    }

    public class EContinueTareConverter : CaptionListConverter
    {
        public EContinueTareConverter() : base("No", "Yes") { }
    }

    public class WeiUnitConverter : CaptionListConverter
    {
        public WeiUnitConverter() : base("KG", "500G", "G") { }
    }

    public class PLUNameFAConverter : CaptionListConverter
    {
        public PLUNameFAConverter() : base("Left", "Middle", "Right") { }
    }

    /// <summary>
    /// The serial ports of this PC, read on every drop-down.
    /// </summary>
    public class ComNameConverter : CaptionListConverter
    {
        /// <summary>
        /// Replaces the inherited list, which is empty here because the implicit constructor passes
        /// no captions. Names come from SerialPort.GetPortNames at that moment, so the list can be
        /// empty when the PC has no ports, and the inherited exclusive setting still limits the
        /// choice to it.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(System.IO.Ports.SerialPort.GetPortNames());
        }
    }

    /// <summary>
    /// Offers the usual values of a one-byte device setting; another number may still be typed.
    /// </summary>
    public class NumberListConverter : Int32Converter
    {
        private readonly int[] values;

        /// <summary>
        /// Protected, so each subclass fixes the offered numbers through its base call.
        /// </summary>
        protected NumberListConverter(params int[] values)
        {
            this.values = values;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(values);
        }

        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            // False leaves the text box editable, so a number outside values can be typed and
            // Int32Converter parses it.
            return false;
        }
        public override bool GetStandardValuesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }
    }

    /// <summary>
    /// Decimal places of the amount.
    /// </summary>
    public class AmountDotConverter : NumberListConverter
    {
        public AmountDotConverter() : base(0, 1, 2, 3) { }
    }

    /// <summary>
    /// Decimal places of the unit price.
    /// </summary>
    public class InputDotConverter : NumberListConverter
    {
        public InputDotConverter() : base(0, 1, 2, 3) { }
    }

    /// <summary>
    /// Offers eight values, 0 to 7.
    /// </summary>
    public class LcddensityConverter : NumberListConverter
    {
        public LcddensityConverter() : base(0, 1, 2, 3, 4, 5, 6, 7) { }
    }

    public class PrinterDesityConverter : NumberListConverter
    {
        public PrinterDesityConverter() : base(0, 1, 2, 3, 4, 5, 6, 7) { }
    }

    /// <summary>
    /// Offers 0 and 1; another number may still be typed.
    /// </summary>
    public class YearBitConverter : NumberListConverter
    {
        public YearBitConverter() : base(0, 1) { }
    }
}
