/*
 * Holds the editable settings of one scale, with attributes that tell a property grid how to
 * group, name and convert each one. Values arrive through the setters, which trim and check format
 * or range as each value is set and throw to refuse a bad one. CheckDataValid then tests only
 * whether the required settings are present, picking the network fields or the serial fields from
 * Mode. Settings without a check, including every auto-property, accept any value of their type.
 * Clone copies the field values into a new object of the same class.
 */
using System;
using System.Data;
using System.ComponentModel;

namespace velveRex.Class
{
    /// <summary>
    /// Settings for one scale, shown in a property grid. Setters that check input throw on a bad
    /// value, so the grid rejects the edit and keeps the old value. Setters that trim turn
    /// surrounding whitespace into nothing before storing.
    /// </summary>
    [global::System.ComponentModel.DefaultProperty("DeviceMessage")]
    public class EDeviceInfo : DataBag, ICloneable
    {
        /// <summary>
        /// Backing fields for the properties with written-out accessors. Because the string ones
        /// start as "", calling Equals("") on a fresh object works and reports the setting as
        /// missing instead of throwing.
        /// </summary>
        string _BaudRate = "";
        string _ComName = "";
        string _DefaultLabel = "";
        string _DeviceIP = "";
        string _DeviceName = "";
        string _Gateway = "";
        string _MACAddress = "";
        /// <summary>
        /// _Mcvalid backs the property shown as "MachineNo."; nothing checks or trims it.
        /// </summary>
        string _Mcvalid = "";
        string _Memo = "";
        string _Mode = "";
        /// <summary>
        /// _OldDeviceIP is written only through OldDeviceIP, which applies the same address check
        /// as DeviceIP.
        /// </summary>
        string _OldDeviceIP = "";
        string _PaperType = "";
        string _PreprintLen = "";
        /// <summary>
        /// _PricePercent and _WeightPercent start at 0, which already lies inside the 0 to 100
        /// range their setters enforce.
        /// </summary>
        int _PricePercent = 0;
        /// <summary>
        /// _PrintSpeed backs the property PrinterSpeed, whose name differs from the field's.
        /// </summary>
        string _PrintSpeed = "";
        string _ScaleNo = "";
        string _SubMask = "";
        string _Type = "";
        int _WeightPercent = 0;
        /// <summary>
        /// Stops at the first missing setting, so strErrMessage names only one problem. The checks
        /// run in this order: identity and mode first, then the link fields for the chosen mode,
        /// then the printer and other settings. Returns true only when every required setting has a
        /// value.
        /// </summary>
        public bool CheckDataValid(out string strErrMessage)
        {
            // Clearing the message first means a true result always comes with "" in
            // strErrMessage, and each false result overwrites it with one message.
            strErrMessage = "";
            // DeviceName's setter trims, so a name of only spaces is stored as "" and fails here.
            // Type and Mode are stored as given, so a value of only spaces passes their tests.
            if (DeviceName.Equals(""))
            {
                strErrMessage = "Device's Name not null!";
                return false;
            }
            else if (Type.Equals(""))
            {
                strErrMessage = "Device's Type not null!";
                return false;
            }
            else if (Mode.Equals(""))
            {
                strErrMessage = "Comm Mode not null!";
                return false;
            }

            // Only the exact text "Ethernet" needs IP, mask and gateway. Any other non-empty mode
            // counts as serial and needs a port name and a baud rate instead.
            if (Mode.Equals("Ethernet"))
            {
                // The setters have already checked the format of these three values, so only
                // presence matters here. A blank entry was stored as "" and is caught.
                if (DeviceIP.Equals(""))
                {
                    strErrMessage = "Device's IP not null!";
                    return false;
                }
                if (SubMask.Equals(""))
                {
                    strErrMessage = "Device's SubMask not null";
                    return false;
                }
                if (Gateway.Equals(""))
                {
                    strErrMessage = "Device's Gateway not null";
                    return false;
                }

            }
            else
            {
                // ComName and BaudRate are stored without trimming, so text of only whitespace
                // counts as present here.
                if (ComName.Equals(""))
                {
                    strErrMessage = "SerialName not null!";
                    return false;
                }
                if (BaudRate.Equals(""))
                {
                    strErrMessage = "BaudRate not null!";
                    return false;
                }

            }
            // These auto-properties start as null, not "", so IsNullOrEmpty is used here while the
            // fields above, which start as "", are compared to "".
            if (String.IsNullOrEmpty(PreprintMode))
            {
                strErrMessage = "PrintMode not null!";
                return false;
            }
            else if (String.IsNullOrEmpty(PLUNameFA))
            {
                strErrMessage = "Plu Name Force Align not null!";
                return false;
            }
            else if (String.IsNullOrEmpty(WeiUnit))
            {
                strErrMessage = "WeightUnit not null";
                return false;
            }
            else if (String.IsNullOrEmpty(RoundType))
            {
                strErrMessage = "RoundType not null";
                return false;
            }
            else if (String.IsNullOrEmpty(LabelAjust))
            {
                strErrMessage = "LabelAjust not null!";
                return false;
            }
            else if (String.IsNullOrEmpty(IsZeroPrint))
            {
                strErrMessage = "IsZeroPrint not null";
                return false;
            }
            else if (String.IsNullOrEmpty(MinWeightAllow))
            {
                // The message uses the display name IsBoundaryPrint, not the property name
                // MinWeightAllow.
                strErrMessage = "IsBoundaryPrint not null";
                return false;
            }
            else if (String.IsNullOrEmpty(TakePaperAlert))
            {
                strErrMessage = "TakePaperAlert not null";
                return false;
            }
            else if (String.IsNullOrEmpty(IsContinueTare))
            {
                strErrMessage = "IsContinueTare not null";
                return false;
            }
            else if (String.IsNullOrEmpty(_DefaultLabel))
            {
                strErrMessage = "DefaultLabel not null";
                return false;
            }
            // Settings not tested above, such as MACAddress, OldDeviceIP, ScaleNo, PreprintLen,
            // PrinterSpeed, PaperType, Memo, Mcvalid and every int property, are never required by
            // this method.
            return true;

        }


        #region ICloneable 成员

        /// <summary>
        /// A shallow copy. All fields are strings or ints, so a change made to the clone through a
        /// setter does not reach the original. Anything held by the DataBag base is shared between
        /// the two.
        /// </summary>
        public object Clone()
        {

            return this.MemberwiseClone();
        }

        #endregion


        /// <summary>
        /// The number at the front of each Category name makes the grid's alphabetical category
        /// sort list the groups from 01 to 05. AmountDot is an int auto-property whose setter
        /// accepts any int.
        /// </summary>
        [Description("AmountDotBits")]
        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(AmountDotConverter))]
        [DisplayName("AmountDotBits")]
        [Category("05.Device's Other Info")]
        public int AmountDot
        {
            get;
            set;
        }

        /// <summary>
        /// The setter stores any text unchanged. CheckDataValid requires a baud rate only when Mode
        /// is not exactly "Ethernet".
        /// </summary>
        [Browsable(true)]
        [Category("03.Device's SerialInfo")]
        [TypeConverter(typeof(BaudRateConverter))]
        [DisplayName("BaudRate")]
        [Description("BaudRate")]
        [ReadOnly(true)]
        public string BaudRate
        {
            get
            {
                return _BaudRate;
            }
            set
            {
                _BaudRate = value;
            }
        }

        /// <summary>
        /// Stored unchanged, like BaudRate, and required only for a non-Ethernet Mode.
        /// </summary>
        [Category("03.Device's SerialInfo")]
        [TypeConverter(typeof(ComNameConverter))]
        [DisplayName("Serial's Name")]
        [Description("Serial's Name")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string ComName
        {
            get
            {
                return _ComName;
            }
            set
            {
                _ComName = value;
            }
        }

        [DisplayName("Default Label")]
        [Category("04.Device's PrinterInfo")]
        [Description("Default Label")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string DefaultLabel
        {
            get
            {
                return _DefaultLabel;
            }
            set
            {
                // A null value throws here. An empty or blank entry is stored as "" and skips the
                // range check. A non-numeric entry, or one outside the Int16 range, throws from
                // Convert.ToInt16 before the range check runs.
                string tmp = value.Trim();
                // Allowed range is 1 to 32. For example, "0" and "33" are rejected and "32" is
                // accepted.
                if (tmp.Length > 0)
                    if ((Convert.ToInt16(tmp) > 32) || Convert.ToInt16(tmp) < 1)
                        throw (new Exception("Default Label Between 1  and 32"));
                // The trimmed text is stored, so an entry of " 5 " is kept as "5".
                _DefaultLabel = tmp;
            }
        }

        /// <summary>
        /// Required by CheckDataValid only when Mode is exactly "Ethernet"; for any other mode a
        /// blank address is accepted.
        /// </summary>
        [Browsable(true)]
        [Category("02.IP Info")]
        [DisplayName("Device's IPAddress")]
        [Description("Device's IPAddress")]
        [ReadOnly(true)]
        public string DeviceIP
        {
            get
            {
                return _DeviceIP;
            }
            set
            {
                string tmp = value.Trim();
                // Blank clears the address. A non-blank value must pass Functions.IsCorrectIP.
                if (tmp.Length > 0)
                    if (Functions.IsCorrectIP(tmp) == false)
                        throw (new Exception("Device's IPAddress value is not valid!"));
                _DeviceIP = tmp;
            }
        }

        /// <summary>
        /// Always held trimmed. A null value throws from Trim before anything is stored, so the old
        /// name stays.
        /// </summary>
        [Description("Name")]
        [Category("01.Basic Info")]
        [DisplayName("Name")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string DeviceName
        {
            get
            {
                return _DeviceName;
            }
            set
            {
                string tmp = value.Trim();
                if (tmp.Length > 0)
                {
                    // The limit counts bytes in the system default ANSI code page, not characters.
                    // Double-byte characters therefore use up the 60 faster.
                    if (System.Text.Encoding.Default.GetBytes(tmp).Length > 60)
                        throw (new Exception("Max Name's Length was 60 !"));

                }

                _DeviceName = tmp;
            }
        }

        /// <summary>
        /// Shown in the grid as StandbyTime. It has no converter or range check and accepts any
        /// int.
        /// </summary>
        [Category("05.Device's Other Info")]
        [Description("StandbyTime")]
        [ReadOnly(true)]
        [DisplayName("StandbyTime")]
        [Browsable(true)]
        public int DisPlayTimeOut
        {
            get;
            set;
        }



        /// <summary>
        /// Follows the same pattern as DeviceIP: blank clears it, and a non-blank value must pass
        /// Functions.IsCorrectIP. It is required only for Ethernet mode.
        /// </summary>
        [ReadOnly(true)]
        [Category("02.IP Info")]
        [DisplayName("Device's GateWay")]
        [Description("Device's GateWay")]
        [Browsable(true)]
        public string Gateway
        {
            get
            {
                return _Gateway;
            }
            set
            {
                string tmp = value.Trim();
                if (tmp.Length > 0)
                    if (Functions.IsCorrectIP(tmp) == false)
                        throw (new Exception("Device's GateWay value is not valid!"));
                _Gateway = tmp;
            }
        }

        /// <summary>
        /// Browsable(false) hides ID from the grid, so only code sets it. The setter accepts any
        /// int.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("ID")]
        [Category("01.Basic Info")]
        [TypeConverter(typeof(MachineTypeConverter))]
        [DisplayName("ID")]
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Shown as UnitDotBits. Any int is accepted.
        /// </summary>
        [Category("05.Device's Other Info")]
        [DisplayName("UnitDotBits")]
        [Browsable(true)]
        [Description("UnitDotBits")]
        [ReadOnly(true)]
        [TypeConverter(typeof(InputDotConverter))]
        public int InputDot
        {
            get;
            set;
        }

        /// <summary>
        /// Like the other string auto-properties (IsZeroPrint, LabelAjust, MinWeightAllow,
        /// PLUNameFA, PreprintMode, RoundType, TakePaperAlert, WeiUnit), this starts as null and is
        /// required by CheckDataValid. A new object therefore fails validation until each of them
        /// is given a non-empty value.
        /// </summary>
        [Description("IsContinueTare")]
        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EContinueTareConverter))]
        [DisplayName("IsContinueTare")]
        [Category("05.Device's Other Info")]
        public string IsContinueTare
        {
            get;
            set;
        }

        /// <summary>
        /// The setter stores any string, including one of only spaces, which CheckDataValid then
        /// treats as present.
        /// </summary>
        [Description("IsZeroPrint")]
        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EIsZeroPrintConverter))]
        [DisplayName("IsZeroPrint")]
        [Category("04.Device's PrinterInfo")]
        public string IsZeroPrint
        {
            get;
            set;
        }

        [Description("LabelAjust")]
        [Category("04.Device's PrinterInfo")]
        [Browsable(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(LabelAjustConverter))]
        [DisplayName("LabelAjust")]
        public string LabelAjust
        {
            get;
            set;
        }

        /// <summary>
        /// Shown as LCDContrast under the printer category. Any int is accepted.
        /// </summary>
        [DisplayName("LCDContrast")]
        [Category("04.Device's PrinterInfo")]
        [TypeConverter(typeof(LcddensityConverter))]
        [Browsable(true)]
        [Description("LCDContrast")]
        [ReadOnly(true)]
        public int Lcddensity
        {
            get;
            set;
        }

        /// <summary>
        /// Optional: CheckDataValid never asks for it, and a blank entry clears it.
        /// </summary>
        [ReadOnly(true)]
        [DisplayName("Device's MacAddress")]
        [Description("Device's MacAddress")]
        [Category("02.IP Info")]
        [Browsable(true)]
        public string MACAddress
        {
            get
            {
                return _MACAddress;
            }
            set
            {
                string tmp = value.Trim();
                // Blank clears the value. The example in the message uses colon-separated hex
                // pairs.
                if (tmp.Length > 0)
                    if (Functions.IsMacAddress(tmp) == false)
                        throw (new Exception("Device's MacAddress value is not valid!(Sample：1E:30:6C:00:0d:01)"));
                _MACAddress = tmp;
            }
        }

        /// <summary>
        /// Stored exactly as given, without trimming or a check, and not required by
        /// CheckDataValid.
        /// </summary>
        [Browsable(true)]
        [Category("01.Basic Info")]
        [DisplayName("MachineNo.")]
        [Description("MachineNo.")]
        [ReadOnly(true)]
        public string Mcvalid
        {
            get
            {
                return _Mcvalid;
            }
            set
            {
                _Mcvalid = value;
            }
        }

        /// <summary>
        /// Free text with no length or content check. CheckDataValid does not require it.
        /// </summary>
        [DisplayName("Device's Memo")]
        [Category("01.Basic Info")]
        [Description("Device's Memo")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string Memo
        {
            get
            {
                return _Memo;
            }
            set
            {
                _Memo = value;
            }
        }

        [Description("IsBoundaryPrint")]
        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EMinWeightAllowConverter))]
        [DisplayName("IsBoundaryPrint")]
        [Category("04.Device's PrinterInfo")]
        public string MinWeightAllow
        {
            get;
            set;
        }



        /// <summary>
        /// The comparison in CheckDataValid is case-sensitive and untrimmed, so "ethernet" or
        /// "Ethernet " leads to the serial checks for ComName and BaudRate.
        /// </summary>
        [Category("01.Basic Info")]
        [Browsable(true)]
        [TypeConverter(typeof(EModeConverter))]
        [DisplayName("Comm Mode")]
        [Description("Comm Mode")]
        [ReadOnly(true)]
        public string Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                _Mode = value;
            }
        }

        /// <summary>
        /// Optional, with the same address rule as DeviceIP. CheckDataValid never reads it.
        /// </summary>
        [DisplayName("Device's OldIPAddress")]
        [Category("02.IP Info")]
        [Browsable(true)]
        [Description("Device's OldIPAddress")]
        [ReadOnly(true)]
        public string OldDeviceIP
        {
            get
            {
                return _OldDeviceIP;
            }
            set
            {
                string tmp = value.Trim();
                if (tmp.Length > 0)
                    if (Functions.IsCorrectIP(tmp) == false)
                        throw (new Exception("Device's OldIPAddress value is not valid!"));
                _OldDeviceIP = tmp;
            }
        }

        /// <summary>
        /// Stored as given and not required by CheckDataValid.
        /// </summary>
        [Category("04.Device's PrinterInfo")]
        [TypeConverter(typeof(EPaperTypeConverter))]
        [DisplayName("Paper Type")]
        [Description("Paper Type")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string PaperType
        {
            get
            {
                return _PaperType;
            }
            set
            {
                _PaperType = value;
            }
        }

        [Description("Plu name Force Align")]
        [Category("05.Device's Other Info")]
        [Browsable(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(PLUNameFAConverter))]
        [DisplayName("Plu name Force Align")]
        public string PLUNameFA
        {
            get;
            set;
        }

        /// <summary>
        /// "0" bypasses the range check and is stored. "00" does not equal "0", so it parses to 0
        /// and is rejected. "50" is stored, and "100" throws the range message.
        /// </summary>
        [DisplayName("PrePrinter Length")]
        [Browsable(true)]
        [Description("PrePrinter Length")]
        [ReadOnly(true)]
        [Category("04.Device's PrinterInfo")]
        public string PreprintLen
        {
            get
            {
                return _PreprintLen;
            }
            set
            {
                string tmp = value.Trim();
                if (tmp.Length > 0)
                    if (tmp != "0")
                        if ((Convert.ToInt16(tmp) > 99) || Convert.ToInt16(tmp) < 1)
                            throw (new Exception("PrePrinter Length Between 1 and 99"));
                _PreprintLen = tmp;
            }
        }

        [Browsable(true)]
        [Category("04.Device's PrinterInfo")]
        [TypeConverter(typeof(EPreprintModeConverter))]
        [DisplayName("Printer Mode")]
        [Description("Printer Mode")]
        [ReadOnly(true)]
        public string PreprintMode
        {
            get;
            set;
        }

        /// <summary>
        /// The value arrives already typed as int, so there is no parsing step. For example, 101
        /// throws and the previous percent stays.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(true)]
        [Category("05.Device's Other Info")]
        [DisplayName("PackagePricePercent")]
        [Description("PackagePricePercent")]

        public int PricePercent
        {
            get
            {
                return _PricePercent;
            }
            set
            {
                // Both ends are allowed, so 0 and 100 are valid values.
                if ((value > 100) || (value < 0))
                    throw (new Exception("Percent between 0 and 100!"));
                _PricePercent = value;
            }
        }

        /// <summary>
        /// Any int is accepted; there is no range check in the setter.
        /// </summary>
        [Description("Print Density")]
        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(PrinterDesityConverter))]
        [DisplayName("Print Density")]
        [Category("04.Device's PrinterInfo")]
        public int PrinterDesity
        {
            get;
            set;
        }



        /// <summary>
        /// Not required by CheckDataValid, so "" is a valid stored state. For example, "59" is
        /// rejected and "60" is stored.
        /// </summary>
        [Category("04.Device's PrinterInfo")]
        [Description("Print Speed")]
        [ReadOnly(true)]
        [Browsable(true)]
        [DisplayName("Print Speed")]
        public string PrinterSpeed
        {
            get
            {
                return _PrintSpeed;
            }
            set
            {
                string tmp = value.Trim();
                // Allowed range is 60 to 100. A blank value clears the speed. Text that is not a
                // number throws a format error, not the range message.
                if (tmp.Length > 0)
                    if ((Convert.ToInt16(tmp) > 100) || Convert.ToInt16(tmp) < 60)
                        throw (new Exception("Print Speed Between 60 and 100"));
                _PrintSpeed = tmp;
            }
        }

        /// <summary>
        /// Shown as RoundBits. Any int is accepted.
        /// </summary>
        [Category("05.Device's Other Info")]
        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(RoundBitConverter))]
        [DisplayName("RoundBits")]
        [Description("RoundBits")]
        public int RoundBit
        {
            get;
            set;
        }

        [Description("RoundType")]
        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(ERoundTypeConverter))]
        [DisplayName("RoundType")]
        [Category("05.Device's Other Info")]
        public string RoundType
        {
            get;
            set;
        }

        /// <summary>
        /// Optional for CheckDataValid. "0" and "9999" are stored, and "10000" fits in Int16 but
        /// throws the range message.
        /// </summary>
        [Description("ScaleNo.")]
        [Category("01.Basic Info")]
        [DisplayName("ScaleNo.")]
        [ReadOnly(true)]
        [Browsable(true)]
        public string ScaleNo
        {
            get
            {
                return _ScaleNo;
            }
            set
            {
                string tmp = value.Trim();
                // Int16 tops out at 32767, so "40000" throws an overflow error from
                // Convert.ToInt16 rather than the range message.
                if (tmp.Length > 0)
                    if ((Convert.ToInt16(tmp) > 9999) || Convert.ToInt16(tmp) < 0)
                        throw (new Exception("Device's ScaleNo between 0 and 9999!"));
                _ScaleNo = tmp;
            }
        }

        /// <summary>
        /// Required by CheckDataValid only when Mode is exactly "Ethernet".
        /// </summary>
        [Category("02.IP Info")]
        [Browsable(true)]
        [DisplayName("SubMask")]
        [Description("Device's SubMask")]
        [ReadOnly(true)]
        public string SubMask
        {
            get
            {
                return _SubMask;
            }
            set
            {
                string tmp = value.Trim();
                // Masks are checked by Functions.IsCorrectMask, not by the IP check used for
                // addresses.
                if (tmp.Length > 0)
                    if (Functions.IsCorrectMask(tmp) == false)
                        throw (new Exception("Device's SubMask value is not valid!"));
                _SubMask = tmp;
            }
        }

        [Category("04.Device's PrinterInfo")]
        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(ETakePaperAlertConverter))]
        [DisplayName("TakePaperAlert")]
        [Description("TakePaperAlert")]
        public string TakePaperAlert
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same MachineTypeConverter as the hidden ID property. It is stored without a
        /// check but must be non-empty for CheckDataValid.
        /// </summary>
        [Category("01.Basic Info")]
        [Browsable(true)]
        [TypeConverter(typeof(MachineTypeConverter))]
        [DisplayName("Type")]
        [Description("Type")]
        [ReadOnly(true)]
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        [DisplayName("PackageWeightPercent")]
        [Browsable(true)]
        [Category("05.Device's Other Info")]
        [Description("PackageWeightPercent")]
        [ReadOnly(true)]
        public int WeightPercent
        {
            get
            {
                return _WeightPercent;
            }
            set
            {
                // Same 0 to 100 rule as PricePercent.
                if ((value > 100) || (value < 0))
                    throw (new Exception("Percent between 0 and 100!"));
                _WeightPercent = value;
            }
        }

        [ReadOnly(true)]
        [TypeConverter(typeof(WeiUnitConverter))]
        [Browsable(true)]
        [DisplayName("WeightUnit")]
        [Description("WeightUnit")]
        [Category("05.Device's Other Info")]
        public string WeiUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Shown as YearBits. Like the other bit and dot counts, it accepts any int.
        /// </summary>
        [ReadOnly(true)]
        [Category("05.Device's Other Info")]
        [Browsable(true)]
        [TypeConverter(typeof(YearBitConverter))]
        [DisplayName("YearBits")]
        [Description("YearBits")]
        public int YearBit
        {
            get;
            set;
        }
    }
}
