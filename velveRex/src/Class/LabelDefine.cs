/*
 * Declares the label designer's numbered options and the delegates its events use. It also holds a
 * PropertyGrid converter base that shows stored values as texts, and a table of scale font cell
 * sizes. GetFont looks up a FontOption's record by the option's number. AdjustFont uses that
 * record to grow an element's size, and Createlogfont turns a height and weight into a GDI+ font
 * for display.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Class
{
    #region 枚举
    /// <summary>
    /// 标签元素的类型
    /// </summary>
    public enum ElementLabelType
    {
        /// <summary>
        /// Members take numbers in declaration order from 0, so eltNull is the default value;
        /// reordering or inserting members changes the number of every later member.
        /// </summary>
        eltNull, eltBarcode, eltTwoDimensionCode, eltPrice, eltText, eltDate, eltWeight, eltTraceCode,
        eltNutrition, eltTime, eltNumber, eltTextCode, eltIngredientsText, eltOtherText, eltMltOther,
        eltCltOther, eltCText, eltImage
    }

    public enum LabelVersion { lvV1000 = 0 }

    /// <summary>
    /// 旋转角度 0,90,180,270
    /// </summary>
    public enum LabelEddy { Eddy0 = 0, Eddy90 = 1, Eddy180 = 2, Eddy270 = 3 }

    /// <summary>
    /// 条码的旋转角度: 1..3 are the turns numbered as in LabelEddy; eoNull marks no earlier turn.
    /// </summary>
    public enum EddyOption { eo0 = 0, eoNull = -1 }

    /// <summary>
    /// 元素排列方式
    /// </summary>
    public enum AlignOption { aoLeft, aoRight, aoTop, aoBottom, aoCenter, aoHEqual, aoVEqual, aoSamenessHeight, aoSamenessWidth }

    public enum BarcodeTypeOption { Default, EAN13, EAN128, EN8, INT25, GS1128, GS1DATABAR, GS1MATRIX, PlanarCode, GS1QR, XG }

    public enum BarcodeSizeOption { WidthInt, NarrowInt }

    public enum BarcodeHeightSize
    {
        barcode_height0 = 0, barcode_height1 = 1, barcode_height2 = 2, barcode_height3 = 3,
        barcode_height4 = 4, barcode_height5 = 5, barcode_height6 = 6
    }

    public enum DateFormatOption { YYYYMMDD }

    public enum TimeFormatOption { NULL }

    public enum MonthFormatOption { Number, Number1, English, English2 }

    /// <summary>
    /// hcf24 is 0, so a default or unset value means the 24-hour clock.
    /// </summary>
    public enum HoursClockFormatOption { hcf24 = 0, hcf12 = 1 }

    /// <summary>
    /// 秤的字库,顺序与 EditorItem.PropertyGridComboxItemFonttype 的列表一致
    /// </summary>
    public enum FontOption
    {
        Font0, Font1, Font2, Font3, Font4, Font5, Font6, Font7, Font8, Font9, Font10,
        Font11, Font12, Font13, Font14, Font15, Font16, Font17, Font18, Font19, Font20
    }

    public enum TextSplitCharOption { tscNULL, tscSPACE, tscJOIN, tscSLASH }

    /// <summary>
    /// 撤销/恢复的可用状态
    /// </summary>
    public enum UndoOption { uoNULL, uoUndo, uoRedo, uoUndoRedo }

    public enum LabelDataOption { ldoNULL, ldoText, ldoImage }

    public enum LoadDataOption { loNULL, loHEAD }

    /// <summary>
    /// pdoHEAD, pdoDET and pdoPackage follow pdoNULL as 1, 2 and 3.
    /// </summary>
    public enum PackageDataOption { pdoNULL = 0, pdoHEAD, pdoDET, pdoPackage }

    public enum SelectOption { soNULL, soSelected }

    public enum DesignOption { doNULL = 0, doDesign = 1 }

    public enum FillOption { None = 0, Fill = 1 }

    public enum FrameOption { foNULL = 0, foLine = 1 }

    public enum HorizontalOption { hoLeft, hoCenter, hoRight }

    public enum VerticalOption { hoTop, hoCenter, hoBottom }

    public enum ShapeOption { Rectangle, Ellipse }

    public enum XGCodeSizeOption
    {
        /// <summary>
        /// Numbering starts at 1, so xgsoSize8 is 8 and default(XGCodeSizeOption), which is 0,
        /// matches no named member.
        /// </summary>
        xgsoSize1 = 1, xgsoSize2, xgsoSize3, xgsoSize4, xgsoSize5, xgsoSize6, xgsoSize7, xgsoSize8
    }

    public enum XGCodeVerOption
    {
        /// <summary>
        /// Numbered from 1 to 13 like the size option, so 0 is again not a named version.
        /// </summary>
        xgvoVer1 = 1, xgvoVer2, xgvoVer3, xgvoVer4, xgvoVer5, xgvoVer6, xgvoVer7, xgvoVer8, xgvoVer9,
        xgvoVer10, xgvoVer11, xgvoVer12, xgvoVer13
    }

    /// <summary>
    /// 旧数据包的元素槽位,条码为 1 号
    /// </summary>
    public enum OldElementLabelOption { tpnBarCode = 1 }

    public enum ConvertType { ctDATATOBUFFER, CTBUFFERTODATA }

    public enum DataType { dtBIN, dtASC, dtBCD, dtBCDE, dtDATE, dtDATETIME, dtTIME }
    #endregion

    #region 事件委托
    /// <summary>
    /// mode tells listeners which of undo and redo can be done now.
    /// </summary>
    public delegate void UndoEvent(object sender, UndoOption mode);

    public delegate void PrintOnPoint(object sender, int x, int y);

    public delegate void PrintOnSelectCtl(object sender, int x, int y, int w, int h);
    #endregion

    /// <summary>
    /// PropertyGrid 下拉框的转换: subclasses fill _hash (value → text) in GetConvertHash; the grid
    /// offers the values and shows their texts.
    /// </summary>
    public class ComboboxItemTypeConvert : TypeConverter
    {
        /// <summary>
        /// Keys are the values stored in the property and values are their display texts; an
        /// override of GetConvertHash fills it.
        /// </summary>
        public Hashtable _hash = new Hashtable();

        public ComboboxItemTypeConvert()
        {
            // A virtual call from the base constructor, so a subclass's override runs before that
            // subclass's own constructor body; it may only rely on fields set by initializers.
            GetConvertHash();
        }

        public virtual void GetConvertHash()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Exclusive values make the grid offer a drop-down list only, with no free typing.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // ArrayList.Sort compares the keys with each other, so all keys must be of one
            // comparable type, such as all ints.
            ArrayList keys = new ArrayList(_hash.Keys);
            keys.Sort();
            return new StandardValuesCollection(keys);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null) return base.ConvertFrom(context, culture, value);
            foreach (DictionaryEntry de in _hash)
            {
                // Texts are compared exactly; if two keys share a text, whichever the Hashtable
                // enumerates first is returned.
                if (de.Value.ToString() == text) return de.Key;
            }
            // Text that matches no display text is read as a decimal number, so "5" gives 5;
            // non-numeric text throws FormatException.
            return Convert.ToInt32(text, 10);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Hashtable finds keys with Equals, so a value of a different type than the keys (an
            // enum against int keys) is not found and falls to the base conversion.
            if (destinationType == typeof(string) && value != null && _hash.ContainsKey(value))
            {
                return _hash[value].ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// 秤字库的点阵宽、高与粗体
    /// </summary>
    public struct fontRecord
    {
        public int width;
        public int height;
        public bool bold;

        public fontRecord(int w, int h, bool b)
        {
            width = w;
            height = h;
            bold = b;
        }
    }

    /// <summary>
    /// 秤字库表,按 FontOption 编号: "L" faces and the Chinese (CHS) faces are regular, the others bold
    /// </summary>
    public class LabelFontDef
    {
        /// <summary>
        /// Indexed by (int)FontOption: the 21 entries line up with Font0 to Font20, so entry 1 is
        /// Font1, 12 by 24 and regular.
        /// </summary>
        private static readonly fontRecord[] fonts =
        {
            new fontRecord(8, 16, false), new fontRecord(12, 24, false), new fontRecord(16, 32, false),
            new fontRecord(8, 16, true), new fontRecord(12, 24, true), new fontRecord(16, 32, true),
            new fontRecord(16, 16, false), new fontRecord(24, 24, false), new fontRecord(32, 32, false),
            new fontRecord(24, 48, false), new fontRecord(32, 64, false), new fontRecord(36, 72, false),
            new fontRecord(40, 80, false), new fontRecord(24, 48, true), new fontRecord(32, 64, true),
            new fontRecord(36, 72, true), new fontRecord(40, 80, true), new fontRecord(48, 48, false),
            new fontRecord(64, 64, false), new fontRecord(72, 72, false), new fontRecord(80, 80, false)
        };

        public fontRecord GetFont(FontOption font)
        {
            // A FontOption cast from a number outside 0 to 20 throws IndexOutOfRangeException.
            return fonts[(int)font];
        }

        /// <summary>
        /// 调整元素大小: the element grows to hold at least one character of the font.
        /// </summary>
        public void AdjustFont(FontOption font, ref int width, ref int height)
        {
            fontRecord fr = GetFont(font);
            // Neither size shrinks: width 10 and height 40 with Font1 (12 by 24) become 12 and 40.
            width = Math.Max(width, fr.width);
            height = Math.Max(height, fr.height);
        }
    }

    /// <summary>
    /// 按秤字库的点阵生成显示字体
    /// </summary>
    public class CreatetagLogFont
    {
        /// <summary>
        /// A font of baseFont's family, height pixels high, bold from weight 700 (LOGFONT weights);
        /// the character width is the element's cell width and not part of a GDI+ font.
        /// </summary>
        public static Font Createlogfont(int width, int height, int weight, Font baseFont)
        {
            // A weight of 400 gives Regular and 700 gives Bold; width is not used.
            return new Font(baseFont.FontFamily, height, weight >= 700 ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
        }
    }
}
