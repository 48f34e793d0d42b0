/*
 * Builds a fixed table that records, for each element label type, which named settings apply to
 * it. It also supplies a converter that pairs 0 and 1 with translated No and Yes texts. The
 * PropertyPeriodBars constructor calls AddPropertyPeriods once per type with an array of
 * "Name,flag" strings. Each call builds a PropertyPeriods, which splits those strings into
 * PropertyPeriod name and flag pairs in array order. Callers first look up a type's table with
 * IndexOf and then ask that table IsEnabled for a setting name. The file never changes a table
 * once it is built, but the public setters and the inherited List methods still allow changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using velveRex.Class;

namespace Class
{
    /// <summary>
    /// One setting name with a flag saying whether it applies to an element type.
    /// </summary>
    public class PropertyPeriod
    {
        /// <summary>
        /// The setting name that IsEnabled compares exactly. AddPropertyPeriod always overwrites
        /// this default with the text before the first comma of an entry.
        /// </summary>
        private string caption = "";
        /// <summary>
        /// Defaults to false, so a PropertyPeriod whose flag is never assigned reads as not
        /// applicable, the same as an entry with a flag other than "1".
        /// </summary>
        private bool isuse = false;

        /// <summary>
        /// The setter does no checking. Renaming an entry after construction changes which
        /// IsEnabled queries match it, and a rename to null makes it match only a null query.
        /// </summary>
        public string Caption
        {
            set { caption = value; }
            get { return caption; }
        }

        /// <summary>
        /// The value IsEnabled returns when this entry's Caption is the first one in its table to
        /// match the query.
        /// </summary>
        public bool Isuse
        {
            set { isuse = value; }
            get { return isuse; }
        }
    }

    /// <summary>
    /// For each element type, this lists which settings apply. Each type is added once, and IndexOf
    /// returns the first match, so a repeated type would hide later tables.
    /// </summary>
    public class PropertyPeriodBars:List<PropertyPeriods>
    {
        /// <summary>
        /// Builds 17 tables in the order written below, and IndexOf scans them in that same order.
        /// Every new PropertyPeriodBars parses all the strings again, so building one has a cost
        /// proportional to the total number of entries. A malformed entry throws partway through,
        /// and then no instance is produced at all. Apart from the few TextSplitChar and
        /// WeightStr/CountStr differences, each table lists the same names in the same positions.
        /// </summary>
        public PropertyPeriodBars()
        {            
            // Each entry is "Name,flag". Only the flag "1" enables a setting; any other text
            // disables it, and an entry without a comma throws IndexOutOfRangeException while the
            // list is built. Every table enables Height, Width, X, Y and LabelName. PrintUnit,
            // DateFormatChar, TimeFormat, BarcodeSize, Print, FontSize, Fill, Monthformat and
            // HoursClock are off in every table. Barcode is the only type enabling Eddy,
            // BarcodeType, Twodimensioncode, Xgtwodimensioncodever and Xgtwodimensioncodesize, and
            // it leaves font, frame and alignment settings off.
            AddPropertyPeriods(ElementLabelType.eltBarcode, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",                                                                      
                                                                      "BarcodeSize,0","LineSize,0",
                                                                      "Eddy,1","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,0","HorizontalAlign,0",
                                                                      "VerticalAlign,0","Frame,0","FontSize,0","BarcodeType,1","Shape,0",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,0","Twodimensioncode,1",
                                                                      "Xgtwodimensioncodever,1",
                                                                      "Xgtwodimensioncodesize,1","Monthformat,0","HoursClock,0"});

            // The two-dimension code type enables only size, position and LabelName; its own code
            // settings stay off here.
            AddPropertyPeriods(ElementLabelType.eltTwoDimensionCode, new string[]{"PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,0",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,0","HorizontalAlign,0",
                                                                      "VerticalAlign,0","Frame,0","FontSize,0","BarcodeType,0","Shape,0",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,0","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});

            // Price and weight are the only types with StrikeOut enabled. From here on, text-like
            // types enable LineSize, Fonttype, both alignments, Frame, Shape and ShapeEddy.
            AddPropertyPeriods(ElementLabelType.eltPrice, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,1","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});

             // Same set as price, except StrikeOut is off.
             AddPropertyPeriods(ElementLabelType.eltText, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // The only table with DateFormat enabled.
            AddPropertyPeriods(ElementLabelType.eltDate, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,1","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // Matches price, including StrikeOut.
            AddPropertyPeriods(ElementLabelType.eltWeight, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,1","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // Trace code uses the common text-like set: LineSize, Fonttype, both alignments,
            // Frame, Shape and ShapeEddy are on, and StrikeOut is off.
            AddPropertyPeriods(ElementLabelType.eltTraceCode, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // Nutrition has the same common text-like set as trace code, entry for entry.
            AddPropertyPeriods(ElementLabelType.eltNutrition, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // Time has the common text-like set too. TimeFormat stays "0" here, so
            // IsEnabled("TimeFormat") returns false even for the time type, and DateFormat is off
            // as well.
            AddPropertyPeriods(ElementLabelType.eltTime, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // TextSplitChar is listed but disabled. Tables without it give the same answer,
            // because a missing name also reads as not applicable.
            AddPropertyPeriods(ElementLabelType.eltNumber, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0","TextSplitChar,0"});
            // Same set as number, including the disabled TextSplitChar.
            AddPropertyPeriods(ElementLabelType.eltTextCode, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0","TextSplitChar,0"});
            // Ingredients text has the common text-like set. It has no TextSplitChar entry, so a
            // TextSplitChar lookup gives false, just as it does for number, where the entry is
            // present but disabled.
            AddPropertyPeriods(ElementLabelType.eltIngredientsText, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // Other text has the common text-like set, identical to eltText.
            AddPropertyPeriods(ElementLabelType.eltOtherText, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // Caption and Font are enabled, and this is the only text-like type with Fonttype off.
            AddPropertyPeriods(ElementLabelType.eltMltOther, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,1",
                                                                      "Fonttype,0","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,1",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // Caption is enabled. Unlike eltMltOther, Font stays off and Fonttype is on.
            AddPropertyPeriods(ElementLabelType.eltCltOther, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,1",
                                                                      "Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // This table has WeightStr and CountStr instead of Caption, so a Caption lookup
            // returns false for this type.
            AddPropertyPeriods(ElementLabelType.eltCText, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",
                                                                      "BarcodeSize,0","LineSize,1",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","WeightStr,1",
                                                                      "CountStr,1","Fonttype,1","HorizontalAlign,1",
                                                                      "VerticalAlign,1","Frame,1","FontSize,0","BarcodeType,0","Shape,1",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,1","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
            // Like the two-dimension code type, only size, position and LabelName apply.
            AddPropertyPeriods(ElementLabelType.eltImage, new string[]{ "PrintUnit,0","DateFormatChar,0",
                                                                      "DateFormat,0","TimeFormat,0",                                                                      
                                                                      "BarcodeSize,0","LineSize,0",
                                                                      "Eddy,0","Print,0","Height,1",
                                                                      "Width,1","X,1","Y,1","Caption,0",
                                                                      "Fonttype,0","HorizontalAlign,0",
                                                                      "VerticalAlign,0","Frame,0","FontSize,0","BarcodeType,0","Shape,0",
                                                                      "LabelName,1","StrikeOut,0","Font,0",
                                                                      "Fill,0","ShapeEddy,0","Twodimensioncode,0",
                                                                      "Xgtwodimensioncodever,0",
                                                                      "Xgtwodimensioncodesize,0","Monthformat,0","HoursClock,0"});
        }

        /// <summary>
        /// Parsing happens at once inside the PropertyPeriods constructor, so a bad entry throws
        /// here and stops the PropertyPeriodBars constructor before later types are added. Nothing
        /// checks whether the type was already added.
        /// </summary>
        private void AddPropertyPeriods(ElementLabelType type , string[] entries)
        {
            // The entries array is only read by the PropertyPeriods constructor loop. The table
            // keeps the parsed PropertyPeriod objects, not the strings.
            PropertyPeriods item=new PropertyPeriods(type ,entries);
            // Appends to the end, so a table's list position equals the order of its
            // AddPropertyPeriods call, and that order is the order IndexOf scans.
            Add(item);
        }

        /// <summary>
        /// Linear search. It returns null for a type without a table, such as eltNull, so callers
        /// must check before calling IsEnabled on the result.
        /// </summary>
        public PropertyPeriods IndexOf(ElementLabelType option)
        {
            // Compares each table's enum Option in list position order. A lookup for eltImage, the
            // last one added, runs through all 17 tables before it matches.
            for (int i = 0; i < this.Count; i++)
            {
                // Option is read at the time of the search. If a caller changes a table's Option
                // through its public setter after construction, IndexOf then finds that table
                // under the new type.
                if (this[i].Option == option)
                    return this[i];
            }
            // Reached only after every table has been compared without a match. An empty list, for
            // example after Clear, also ends up here.
            return null;
        }
    }

    /// <summary>
    /// One element type's settings, as an ordered list of name and flag pairs. Option is the key
    /// that PropertyPeriodBars.IndexOf matches, and IsEnabled answers queries against the pairs.
    /// </summary>
    public class PropertyPeriods : List<PropertyPeriod>
    {
        /// <summary>
        /// Stays eltNull until the constructor sets the type.
        /// </summary>
        private ElementLabelType option = ElementLabelType.eltNull;

        /// <summary>
        /// Public setter: changing this after construction moves the table to a different type for
        /// IndexOf lookups.
        /// </summary>
        public ElementLabelType Option
        {
            set { option = value; }
            get { return option; }
        }

        /// <summary>
        /// Entries are parsed in array order and appended in that order. If a name repeats, both
        /// pairs are kept and IsEnabled returns the first: "Caption,0" followed by "Caption,1"
        /// gives false.
        /// </summary>
        public PropertyPeriods(ElementLabelType type , string []entries)
        {
            // Set before parsing. If an entry then throws, the constructor fails, so no half-built
            // table reaches the caller.
            option = type;
            // An empty array gives an empty table, where every IsEnabled call returns false. A
            // null array throws NullReferenceException when Length is read.
            for (int i = 0; i < entries.Length ; i++ )
            {
                // "Eddy,1" splits into "Eddy" and "1". Fields after the flag are ignored, and the
                // name keeps any spaces, so " Eddy" would not match "Eddy".
                string[] parts=entries[i].Split(new char[]{','});
                // Only an exact "1" counts; " 1" or "true" gives false.
                bool enabled = parts[1] == "1";
                // Example: "Height,1" adds a PropertyPeriod with Caption "Height" and Isuse true,
                // while "Height,0" or "Height,yes" add it with Isuse false.
                AddPropertyPeriod(enabled , parts[0]);
            }

        }
        /// <summary>
        /// Creates one pair and appends it. It does not reject empty, repeated or null names;
        /// whatever the split produced is stored as given.
        /// </summary>
        private void AddPropertyPeriod(bool isuse, string caption)
        {
            // A new PropertyPeriod starts with its field defaults, and both properties are then
            // assigned before the object joins the list.
            PropertyPeriod item = new PropertyPeriod();
            item.Caption = caption;
            item.Isuse = isuse;
            // Appending keeps the table in the same order as the entry strings, and IsEnabled's
            // first-match rule depends on that order.
            Add(item);
        }

        /// <summary>
        /// Returns the flag of the first entry with this exact, case-sensitive name. A name absent
        /// from the table returns false, the same as a disabled one.
        /// </summary>
        public bool IsEnabled(string value)
        {
            // Linear scan in entry order over about 30 pairs per table. The first matching Caption
            // decides the result, and any later duplicates are never consulted.
            for (int i = 0; i < this.Count;i++)
            {
                // Example for the eltBarcode table: IsEnabled("Eddy") matches the seventh entry
                // and returns true, while IsEnabled("Fonttype") matches its entry and returns that
                // entry's false.
                if (this[i].Caption == value)
                    return this[i].Isuse;
            }
            // Also the result for a null query, because every Caption built by the constructor
            // comes from Split and is never null.
            return false;
        }
    }


    /// <summary>
    /// 0 no，1 Yes
    /// </summary>
    public class PropertyGridBoolItem : ComboboxItemTypeConvert
    {
        /// <summary>
        /// Fills the inherited _hash with two keys, 0 and then 1. The stored keys stay 0 and 1,
        /// while the texts paired with them come from the language message lookup at the time this
        /// runs, so they follow whichever language is active then.
        /// </summary>
        public override void GetConvertHash()
        {
            // Key 0 maps to No and 1 to Yes, with the texts taken from the language messages
            // "olNo" and "olYes".
            _hash.Add(0, PublicDefine.translatelanguage1.GetMsg("olNo", "No"));
            _hash.Add(1, PublicDefine.translatelanguage1.GetMsg("olYes", "Yes"));
        }
    }
}
