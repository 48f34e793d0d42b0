/*
 * Models one element of a label layout: its position, size, text, barcode, image, frame and shape
 * settings. Display draws it on the design canvas, and DrawBarcodeImage, DisplayString,
 * DrawCaption, displayshape and drawcorner each handle one part of that drawing. execute() and
 * unexecute() write and read a comma-separated text record, and execute(ref byte[]) packs the
 * element into a fixed binary record. Most property setters call PrintRefresh, which drops the
 * cached rotated barcodes and raises OnRefresh so the canvas repaints. InitProperty fills
 * catalogue defaults by id, and PropertyConverter limits the property grid to the names that
 * Visibles enables.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Globalization;
using ThoughtWorks.QRCode.Codec;
using BarcodeLib;


using velveRex.Class;
namespace Class
{
    /// <summary>
    /// The nested PropertyConverter replaces the default property list in a property grid, so only
    /// the properties that Visibles enables appear for this element. CompareTo orders elements by
    /// Id.
    /// </summary>
    [TypeConverter(typeof(EditorItem.PropertyConverter))]
    public class EditorItem : Attribute, IComparable<EditorItem>
    {
        
        /// <summary>
        /// Raised by PrintRefresh and PrintOnRefresh with this item as sender and a null EventArgs,
        /// so handlers must not read the arguments. Any number of handlers can be attached, because
        /// it is a public delegate field.
        /// </summary>
        public EventHandler OnRefresh;
        //原始条码角度
        private EddyOption previousEddy=EddyOption.eoNull;
        
        /// <summary>
        /// One encoder is shared by every paint of this element. Display sets RawData to the
        /// caption just before each linear barcode is generated, and it also builds QR bitmaps
        /// through the encoder's QR overload.
        /// </summary>
        BarcodeLib.Barcode barcodeEncoder = new Barcode();
        BarcodeSizeOption barcodesize = BarcodeSizeOption.WidthInt;
        BarcodeTypeOption barcodetype = BarcodeTypeOption.Default;
        string caption = "";
        int coefficient = 1;
        DateFormatOption dateformat = DateFormatOption.YYYYMMDD;
        int dateformatchar = 0;
        DesignOption designoption = DesignOption.doDesign;
        String displayname = "";
        EddyOption eddy = EddyOption.eo0;
        [RefreshProperties(RefreshProperties.All)]
        private Element catalogue = new Element();
        QuanotraEncoding encoding = new QuanotraEncoding();
        FillOption fill = FillOption.None;
        /// <summary>
        /// Starts with bit 7 set, which agrees with isprint starting true. The Print setter and
        /// unexecute keep the two in step, and execute(ref byte[]) rewrites the low four bits from
        /// the alignment settings.
        /// </summary>
        int alignPrintFlags = (0x80);
        /// <summary>
        /// Only round-trips through the text record as field 13. No other member reads or writes
        /// it.
        /// </summary>
        int flag2 = 0;
        /// <summary>
        /// Supplies the style, size and name saved in fields 27-29 of the text record. DrawCaption
        /// passes it to CreatetagLogFont.Createlogfont to build the font it draws with.
        /// </summary>
        Font font = new Font("Arial", 9);
        /// <summary>
        /// Saved and restored as field 6 of the text record and copied by Assign. The drawing code
        /// takes its glyph sizes from the font table and from Font, not from this value.
        /// </summary>
        int fontsize = 0;
        FontOption fonttype = FontOption.Font3;
        FrameOption frame = FrameOption.foNULL;
        int height = 0;
        HorizontalOption horizontalAlign = HorizontalOption.hoLeft;
        int horizontalCnt = 0;
        HoursClockFormatOption hoursclock = HoursClockFormatOption.hcf24;
        int id = 0;
        int customerid = 0;
        String imagefile = "";
        /// <summary>
        /// Loaded by the Imagefile setter and by SetImageData. Display draws it scaled into Rect
        /// for image elements. While it is null, image elements fall back to text drawing.
        /// </summary>
        Bitmap imagemap = null;
        bool islabelcorneritemuse = true;
        bool isprint = true;
        /// <summary>
        /// Holds the eight resize handles. drawcorner positions and draws them, and GetLabelCorner
        /// hit-tests a point against them.
        /// </summary>
        labelcorneritems labelcorner = new labelcorneritems();
        /// <summary>
        /// Device font table. GetFontInfo reads glyph metrics from it, and AdjustFont can resize
        /// width and height to fit the chosen font.
        /// </summary>
        LabelFontDef fontTable = new LabelFontDef();
        LabelDataOption labeloption = LabelDataOption.ldoNULL;
        int linesize = 1;
        MonthFormatOption monthformat = MonthFormatOption.Number;
        string name = "";
        SelectOption option = SelectOption.soNULL;
        PackageDataOption pdataoption = PackageDataOption.pdoNULL;
        bool printunit = false;
        int property = 0;
        int property2 = 0;
        BarcodeHeightSize barcodeheight = BarcodeHeightSize.barcode_height0;
        /// <summary>
        /// Set by the BarcodeHeight setter from the chosen option. Display declares a local with
        /// the same name set to 55, and that local is the value it passes to DrawBarcodeImage.
        /// </summary>
        int barcode_height = 40;
        string weightstr = string.Empty, countstr = string.Empty;
        ShapeOption shape = ShapeOption.Rectangle;
        LabelEddy shapeeddy = LabelEddy.Eddy0;
        bool strikeout = false;
        int textsplitchar = 0;
        TimeFormatOption timeformat = TimeFormatOption.NULL;
        /// <summary>
        /// Scales the QR module size in Display: twodimensioncode * size option / 3, using integer
        /// division. It is saved as the last field of the text record.
        /// </summary>
        int twodimensioncode = 2;
        int type = 0;
        VerticalOption verticalAlign = VerticalOption.hoTop;
        int verticalCnt = 0;
        /// <summary>
        /// PropertyConverter calls IsEnabled on this for every property name. It must therefore be
        /// assigned, by InitProperty or Assign, before the element is shown in a property grid, or
        /// the call throws NullReferenceException.
        /// </summary>
        public PropertyPeriods Visibles = null;
        int width = 0;
        int x = 0;
        XGCodeSizeOption xgtwodimensioncodesize = XGCodeSizeOption.xgsoSize3;
        XGCodeVerOption xgtwodimensioncodever = XGCodeVerOption.xgvoVer1;
        int y = 0;

        /// <summary>
        /// Rendered barcode bitmaps cached per rotation. The 90 and 270 bitmaps are built once and
        /// reused until a property changes.
        /// </summary>
        Bitmap barcode0 = null, barcode90 = null, barcode270 = null, qrcode = null;
        /// <summary>
        /// Each element owns its own catalogue, and the constructor loads its language data so that
        /// later InitProperty lookups return captions in the current language.
        /// </summary>
        public EditorItem()
        {
            catalogue.LoadLanguage();
        }

        /// <summary>
        /// Switches the element into package mode without raising OnRefresh. Display then skips the
        /// barcode branch, DisplayString draws no name tag, DrawCaption draws only ldoText
        /// elements, and the pen becomes white because the design option is doNULL.
        /// </summary>
        public void PackageMap()
        {
            pdataoption = PackageDataOption.pdoPackage;
            designoption = DesignOption.doNULL;
        }

        /// <summary>
        /// 面积
        /// </summary>
        public int RectArea
        {
            get
            {
                // Plain int product with no check. For example, 80 x 20 gives 1600, and a zero or
                // negative side gives 0 or a negative area.
                return width * height;
            }
        }
        /// <summary>
        /// Reshapes a box that currently sits at 0 degrees for the target rotation. For 90 it swaps
        /// width and height in place. For 180 it moves x left by the width. For 270 it swaps width
        /// and height and moves y up by the new height. Example: x=100, y=50, w=80, h=20 turned to
        /// 270 gives w=20, h=80, y=50-80=-30.
        /// </summary>
        void AdjustShapeEddy0(LabelEddy e)
        {
            int oldx = x, oldy = y, oldwidth = width, oldheight = height;
            PointF old = new PointF((float)(x + width / 2), (float)(y + height / 2));
            switch (e)
            {
                case LabelEddy.Eddy90:
                    width = oldheight;
                    height = oldwidth;
                    break;
                case LabelEddy.Eddy180:
                    x = oldx - oldwidth;
                    break;
                case LabelEddy.Eddy270:
                    width = oldheight;
                    height = oldwidth;
                    y -= height;
                    break;
            }
        }

        /// <summary>
        /// Reverses the 180-degree placement. Going back to 0 moves x right by the old width. Going
        /// to 90 or 270 also swaps the sides, and 270 additionally moves y up by the old width.
        /// Example: x=20, w=80 turned to 0 gives x=100.
        /// </summary>
        void AdjustShapeEddy180(LabelEddy e)
        {
            int oldx = x, oldy = y, oldwidth = width, oldheight = height;
            switch (e)
            {
                case LabelEddy.Eddy0:
                    x = oldx + oldwidth;
                    break;
                case LabelEddy.Eddy90:
                    x = oldx + oldwidth;
                    width = oldheight;
                    height = oldwidth;
                    break;
                case LabelEddy.Eddy270:
                    y = oldy - oldwidth;
                    x = oldx + oldwidth;
                    width = oldheight;
                    height = oldwidth;
                    break;
            }
        }
        /// <summary>
        /// Undoes the upward shift that the 270 case applied. Each target moves y down by the old
        /// height. Going to 0 also swaps the sides, and going to 180 swaps them and moves x left by
        /// the old height. Example: y=-30, h=80 turned to 90 gives y=50.
        /// </summary>
        void AdjustShapeEddy270(LabelEddy e)
        {
            int oldx = x, oldy = y, oldwidth = width, oldheight = height;
            switch (e)
            {
                case LabelEddy.Eddy0:
                    y = oldy + oldheight;
                    width = oldheight;
                    height = oldwidth;
                    break;
                case LabelEddy.Eddy90:
                    y = oldy + oldheight;
                    break;
                case LabelEddy.Eddy180:
                    y = oldy + oldheight;
                    x = oldx - oldheight;
                    width = oldheight;
                    height = oldwidth;

                    break;
            }
        }
        /// <summary>
        /// From 90 degrees: going to 0 swaps width and height, going to 180 swaps them and moves x
        /// left by the old height, and going to 270 keeps the sides and moves y up by the current
        /// height.
        /// </summary>
        void AdjustShapeEddy90(LabelEddy e)
        {
            int oldx = x, oldy = y, oldwidth = width, oldheight = height;
            switch (e)
            {
                case LabelEddy.Eddy0:
                    width = oldheight;
                    height = oldwidth;
                    break;
                case LabelEddy.Eddy180:
                    x = oldx - oldheight;
                    width = oldheight;
                    height = oldwidth;
                    break;
                case LabelEddy.Eddy270:
                    y -= height;
                    break;
            }
        }

        /// <summary>
        /// Setting the weight text also replaces the caption, so the canvas shows it. The text
        /// record saves it separately as field 37. For ids 90001, 90008 and 90009 the binary record
        /// puts up to 8 bytes of it at bytes 17-24.
        /// </summary>
        [Class.SRDescription("EditorItemWeightStr")]
        [SRDisplayName("EditorItemWeightStr")]
        public string WeightStr
        {
            get { return weightstr; }
            set
            {
                weightstr = value;
                caption = value;
                PrintRefresh();
            }
        }

        /// <summary>
        /// Works like WeightStr. It is saved as field 36 and goes into binary bytes 25-31, up to 7
        /// bytes, for the same three ids.
        /// </summary>
        [Class.SRDescription("EditorItemCountStr")]
        [SRDisplayName("EditorItemCountStr")]
        public string CountStr
        {
            get { return countstr; }
            set
            {
                countstr = value;
                caption = value;
                PrintRefresh();
            }
        }
        /// <summary>
        /// Copies settings field by field rather than through the setters. So OnRefresh is not
        /// raised, the cached barcodes stay as they are, and imagefile is copied without reloading
        /// imagemap. The selection is reset to soNULL. coefficient, designoption, pdataoption,
        /// fill, flag2, barcodeheight, hoursclock, textsplitchar and customerid are not copied.
        /// </summary>
        public void Assign(EditorItem item)
        {
            horizontalAlign = (HorizontalOption)item.HorizontalAlign;
            verticalAlign = (VerticalOption)item.VerticalAlign;
            frame = (FrameOption)item.Frame;
            option = SelectOption.soNULL;
            x = item.X;
            y = item.Y;
            fontsize = item.FontSize;
            type = item.Type;
            property = item.Property;
            property2 = item.Property2;
            fonttype = (FontOption)item.Fonttype;
            horizontalCnt = item.HorizontalCnt;
            verticalCnt = item.VerticalCnt;
            // Reads the source through its Print property, where 1 means printed. Any other value
            // clears the flag.
            isprint = item.Print == 1;
            // alignPrintFlags goes to the device as is, so its print bit comes along with the print flag.
            alignPrintFlags = item.alignPrintFlags;
            caption = item.Caption;
            id = item.Id;
            width = item.Width;
            height = item.Height;
            eddy = (EddyOption)item.Eddy;

            // Copying the source's last rotation lets Display's width/height swap continue from
            // where the source element left off, instead of swapping again.
            previousEddy = (EddyOption)item.PreviousEddy;
            labeloption = item.Labeloption;
            displayname = item.DisplayName;
            name = item.Name;
            imagefile = item.Imagefile;
            strikeout = item.StrikeOut == 1;
            barcodesize = (BarcodeSizeOption)item.BarcodeSize;
            timeformat = item.TimeFormat;
            dateformat = item.DateFormat;
            dateformatchar = item.DateFormatChar;
            printunit = item.PrintUnit == 1;
            // For id 100 with no image file, the caption is encoded as a QR bitmap and written to
            // temp\Eq.bmp under the startup folder. Any exception, such as a missing temp folder,
            // is swallowed so that the rest of the copy still runs.
            try
            {
                if (item.id == 100 && string.IsNullOrEmpty(item.imagefile))
                {
                    // A QR bitmap already built on this element is reused. Its caption is
                    // therefore not re-encoded from the source.
                    if (qrcode == null)
                    {
                        int qrVersion = 0;
                        qrcode = (System.Drawing.Bitmap)barcodeEncoder.Encode(item.Caption, ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE, 4, qrVersion, QRCodeEncoder.ERROR_CORRECTION.L);
                    }
                    qrcode.Save(System.Windows.Forms.Application.StartupPath + "\\temp\\Eq.bmp");
                }
            }
            catch { }
            barcodetype = item.BarcodeType;
            linesize = item.LineSize;
            Visibles = item.Visibles;
            islabelcorneritemuse = item.IslabelcorneritemUse;

            // System.Drawing.Font is a reference type, so after this line both elements hold the
            // same Font object.
            font = item.Font;
            shape = (ShapeOption)item.Shape;
            twodimensioncode = item.Twodimensioncode;
            xgtwodimensioncodever = (XGCodeVerOption)item.Xgtwodimensioncodever;
            xgtwodimensioncodesize = (XGCodeSizeOption)item.Xgtwodimensioncodesize;
            shapeeddy = (LabelEddy)item.ShapeEddy;
            monthformat = (MonthFormatOption)item.Monthformat;

            weightstr = item.WeightStr;
            countstr = item.CountStr;
        }

        /// <summary>
        /// 处理选板器超过选板区域的情况，变红
        /// Judge the labelItem whether out of paper
        /// </summary>
        public Color CheckPenColor(Color c, labeleditor editors, ref Rectangle Rect)
        {
            Color re = c;
            if (Rect.X == 0 && Rect.Y == 0 && Rect.Width == 0 && Rect.Height == 0) { }
            else
            {
                if (Rect.X < 0 || Rect.Y < 0)
                {
                    Rect.X = System.Math.Max(0, Rect.X);
                    Rect.Y = System.Math.Max(0, Rect.Y);
                    re = Color.Red;
                }
                if (Rect.X + Rect.Width > editors.Width || Rect.Y + Rect.Height > editors.Height)
                {
                    // Min keeps X unchanged when only the bottom edge overflowed. In that case the
                    // subtracted excess is zero or negative, so the left-hand term is at least X.
                    Rect.X = System.Math.Min(Rect.X - (Rect.X + Rect.Width - editors.Width), Rect.X);
                    Rect.Y = System.Math.Min(Rect.Y - (Rect.Y + Rect.Height - editors.Height), Rect.Y);
                    re = Color.Red;
                }
            }
            return re;
        }
        /// <summary>
        /// Works on a copy of Rect and then writes the corrected X and Y straight into the fields,
        /// without raising OnRefresh. Every paint that calls this therefore also moves an
        /// out-of-bounds element back inside the editor. Width and height are never changed.
        /// </summary>
        public Color CheckPenColor(Color c, labeleditor editors)
        {
            Rectangle r = Rect;
            Color re = CheckPenColor(c, editors, ref r);
            x = r.X;
            y = r.Y;
            return re;
        }
        /// <summary>
        /// Sorting by this comparison orders elements by their catalogue id. Equal ids compare as
        /// 0, so their order in a sort is not fixed.
        /// </summary>
        public int CompareTo(EditorItem other)
        {
            return id.CompareTo(other.Id);
        }
        /// <summary>
        /// Chooses the pen, then draws either a barcode (Type 1 outside package mode) or an image
        /// or text, and finally adds resize handles when the element is selected. Each
        /// CheckPenColor call can also pull the element back inside the editor.
        /// </summary>
        public void Display(Graphics e, labeleditor editors)
        {
            // The pen width follows Coefficient. The colour starts black, or red when the element
            // lies outside the editor.
            Pen blackPen = new Pen(CheckPenColor(Color.Black, editors), coefficient);

            if (Option == SelectOption.soSelected)
            {
                blackPen.Color = CheckPenColor(Color.FromName("Gray"), editors);
                blackPen.DashStyle = DashStyle.DashDot;
            }
            else
            {
                // doNULL gives a white pen and doDesign a gray one. Any other design value keeps
                // the black or red pen chosen above. The dash-dot style is set in both branches.
                switch (designoption)
                {
                    case DesignOption.doNULL:
                        blackPen.Color = CheckPenColor(Color.White, editors);
                        break;
                    case DesignOption.doDesign:
                        blackPen.Color = CheckPenColor(Color.FromName("Gray"), editors);
                        break;
                }
                blackPen.DashStyle = DashStyle.DashDot;
            }
            // Barcodes are drawn only for Type 1 outside package mode. Everything else, including
            // barcodes in package mode, goes through the image/text branch below.
            if ((Type == 1) && (pdataoption == PackageDataOption.pdoNULL))
            {
                int barcode_height = 55;
                Bitmap bitmap = null;
                #region 需要对XG码进行特殊处理
                // Property2 7 overwrites the barcode type field directly, without PrintRefresh, so
                // the type the user picked is replaced on the first paint.
                if (Property2 == 7)  //如果是XG码，强制将类型定为XG码
                {
                    barcodetype = BarcodeTypeOption.XG;
                }
                #endregion
                // Only rotations 0, 90 and 270 draw a barcode. Any other value draws nothing
                // inside the switch, although the frame rectangle below is still drawn.
                switch (Eddy)
                {
                    case (int)LabelEddy.Eddy0:
                        switch (BarcodeType)
                        {
                            case BarcodeTypeOption.Default:
                            case BarcodeTypeOption.EAN13:
                            case BarcodeTypeOption.EAN128:
                            case BarcodeTypeOption.EN8:
                            case BarcodeTypeOption.INT25:
                            case BarcodeTypeOption.GS1128:
                            case BarcodeTypeOption.GS1DATABAR:
                            case BarcodeTypeOption.GS1MATRIX:
                                #region

                                // The height is kept, unless the rotation changed from a known
                                // earlier rotation; then the old width becomes the height.
                                // Example: at 90 degrees with width 55 and height 288, switching
                                // to 0 gives height 55 and a fixed width of 288, or 226 for EAN13
                                // and EN8.
                                int h0 = height;
                                if (eddy != previousEddy && previousEddy != EddyOption.eoNull) h0 = width;
                                if (BarcodeType == BarcodeTypeOption.EAN13 || BarcodeType == BarcodeTypeOption.EN8)
                                    width = 226;
                                else
                                    width = 288;
                                height = h0;

                                // Every linear type listed above is rendered on screen as CODE128
                                // from the caption. A new bitmap is generated on each paint at
                                // this rotation.
                                barcodeEncoder.RawData = Caption;
                                barcode0 = (Bitmap)barcodeEncoder.Generate_Labels(barcodeEncoder.Encode(BarcodeLib.TYPE.CODE128, Color.Black, Color.White));
                                // Recording the current rotation here makes the swap at the top of
                                // this case happen only once after a rotation change.
                                previousEddy = eddy;
                                DrawBarcodeImage(e, barcode0, Rect, this, barcode_height);
                                #endregion
                                break;
                            case BarcodeTypeOption.PlanarCode:
                            case BarcodeTypeOption.GS1QR:
                                // Example: with twodimensioncode 2 and a size option whose value
                                // is 3, the module size is 2*3/3 = 2. The Max keeps a size value
                                // of 0 from becoming 0 here, although 2*1/3 still gives 0 after
                                // integer division.
                                int codeSize = (int)xgtwodimensioncodesize;
                                codeSize = System.Math.Max(codeSize, 1);
                                qrcode = (System.Drawing.Bitmap)barcodeEncoder.Encode(Caption, QRCodeEncoder.ENCODE_MODE.BYTE, twodimensioncode * codeSize / 3, 7, QRCodeEncoder.ERROR_CORRECTION.L);
                                DrawBarcodeImage(e, qrcode, Rect, this, barcode_height);
                                break;
                            case BarcodeTypeOption.XG:
                                // XG codes get a square box sized by GetXGCodeWidth, and their
                                // caption is drawn as text through DisplayString instead of as a
                                // barcode bitmap.
                                int xgwh = GetXGCodeWidth();
                                SetRect(xgwh, xgwh);
                                DisplayString(e, editors, blackPen);
                                break;
                        }
                        break;
                    case (int)LabelEddy.Eddy90:
                        switch (BarcodeType)
                        {
                            case BarcodeTypeOption.Default:
                            case BarcodeTypeOption.EAN13:
                            case BarcodeTypeOption.EAN128:
                            case BarcodeTypeOption.EN8:
                            case BarcodeTypeOption.INT25:
                            case BarcodeTypeOption.GS1128:
                            case BarcodeTypeOption.GS1DATABAR:
                            case BarcodeTypeOption.GS1MATRIX:
                                // h1 caps the side that holds the barcode length: 226 for EAN13
                                // and EN8, 288 for the other listed types.
                                int h1 = 0;
                                if (BarcodeType == BarcodeTypeOption.EAN13 || BarcodeType == BarcodeTypeOption.EN8)
                                    h1 = 226;
                                else
                                    h1 = 288;

                                barcodeEncoder.RawData = Caption;
                                // The rotated bitmap is built once and then cached until a
                                // property change (PrintRefresh) drops it.
                                if (barcode90 == null)
                                {

                                    barcode90 = (Bitmap)barcodeEncoder.Generate_Labels(barcodeEncoder.Encode(BarcodeLib.TYPE.CODE128, Color.Black, Color.White));
                                }
                                // On the first paint after turning from 0 degrees, width and
                                // height swap and the new width is capped at h1. Example: 288 x 55
                                // becomes 55 x 288. previousEddy then equals eddy, so later paints
                                // take the else branch and only cap the height.
                                if (this.previousEddy == EddyOption.eo0)
                                {
                                    this.previousEddy = this.eddy;
                                    SetRect(System.Math.Min(Height, h1), Width);
                                }
                                else
                                {
                                    SetRect(Width, System.Math.Min(Height, h1));
                                }

                                DrawBarcodeImage(e, barcode90, Rect, this, barcode_height);
                                break;
                            // Same QR construction as at 0 degrees. The QR bitmap is rebuilt on
                            // every paint rather than cached.
                            case BarcodeTypeOption.PlanarCode:
                            case BarcodeTypeOption.GS1QR:
                                int codeSize = (int)xgtwodimensioncodesize;
                                qrcode = (System.Drawing.Bitmap)barcodeEncoder.Encode(Caption, QRCodeEncoder.ENCODE_MODE.BYTE, twodimensioncode * codeSize / 3, 7, QRCodeEncoder.ERROR_CORRECTION.L);
                                codeSize = System.Math.Max(codeSize, 1);

                                DrawBarcodeImage(e, qrcode, Rect, this, barcode_height);
                                break;
                            case BarcodeTypeOption.XG:
                                int xgwh = GetXGCodeWidth();
                                SetRect(xgwh, xgwh);
                                DisplayString(e, editors, blackPen);

                                break;
                        }
                        break;
                    case (int)LabelEddy.Eddy270:
                        switch (BarcodeType)
                        {
                            case BarcodeTypeOption.Default:
                            case BarcodeTypeOption.EAN13:
                            case BarcodeTypeOption.EAN128:
                            case BarcodeTypeOption.EN8:
                            case BarcodeTypeOption.INT25:
                            case BarcodeTypeOption.GS1128:
                            case BarcodeTypeOption.GS1DATABAR:
                            case BarcodeTypeOption.GS1MATRIX:
                                // Mirrors the 90-degree case: the length cap is h3, the cached
                                // bitmap is barcode270, and the sides swap once after turning from
                                // 0 degrees.
                                int h3 = 0;
                                if (BarcodeType == BarcodeTypeOption.EAN13 || BarcodeType == BarcodeTypeOption.EN8)
                                    h3 = 226;
                                else
                                    h3 = 288;
                                barcodeEncoder.RawData = Caption;
                                if (barcode270 == null)
                                {
                                    barcode270 = (Bitmap)barcodeEncoder.Generate_Labels(barcodeEncoder.Encode(BarcodeLib.TYPE.CODE128, Color.Black, Color.White));
                                }

                                if (this.previousEddy == EddyOption.eo0)
                                {
                                    this.previousEddy = this.eddy;
                                    SetRect(System.Math.Min(Height, h3), Width);
                                }
                                else
                                {
                                    SetRect(Width, System.Math.Min(Height, h3));
                                }
                                DrawBarcodeImage(e, barcode270, Rect, this, barcode_height);
                                break;
                            case BarcodeTypeOption.PlanarCode:
                            case BarcodeTypeOption.GS1QR:
                                int codeSize = (int)xgtwodimensioncodesize;
                                qrcode = (System.Drawing.Bitmap)barcodeEncoder.Encode(Caption, QRCodeEncoder.ENCODE_MODE.BYTE, twodimensioncode * codeSize / 3, 7, QRCodeEncoder.ERROR_CORRECTION.L);
                                codeSize = System.Math.Max(codeSize, 1);

                                DrawBarcodeImage(e, qrcode, Rect, this, barcode_height);
                                break;
                            case BarcodeTypeOption.XG:
                                int xgwh = GetXGCodeWidth();
                                SetRect(xgwh, xgwh);
                                DisplayString(e, editors, blackPen);
                                break;
                        }
                        break;
                }
                // The dashed frame is drawn over the barcode after the switch, so it appears even
                // when no barcode was drawn.
                e.DrawRectangle(blackPen, Rect);
            }
            else
            {
                // Image elements draw their bitmap stretched to Rect, with a frame outside package
                // mode. Without a loaded bitmap, and for every other data option, the element is
                // drawn as text.
                switch (labeloption)
                {
                    case LabelDataOption.ldoImage:
                        if (imagemap != null)
                        {
                            e.DrawImage(imagemap, Rect);

                            if (pdataoption == PackageDataOption.pdoNULL)
                            {
                                e.DrawRectangle(blackPen, Rect);

                            }
                        }
                        else
                        {
                            DisplayString(e, editors, blackPen);
                        }
                        break;
                    
                    default:
                        {
                            DisplayString(e, editors, blackPen);
                        }
                        break;
                }
            }
            // Handles are drawn last so they sit on top of the element.
            if (Option == SelectOption.soSelected)
            {
                drawcorner(e);
            }
        }
        /// <summary>
        /// With fill None the shape is outlined with the given pen. With Fill it is filled solid
        /// black and the pen is not used. Any other Shape or fill value draws nothing.
        /// </summary>
        private void displayshape(Graphics e, Pen pen)
        {
            switch (fill)
            {
                case FillOption.None:
                    {
                        switch (Shape)
                        {
                            case (int)ShapeOption.Rectangle:
                                e.DrawRectangle(pen, Rect);
                                break;
                            case (int)ShapeOption.Ellipse:
                                e.DrawEllipse(pen, Rect);
                                break;
                        }
                    }
                    break;
                case FillOption.Fill:
                    {
                        Brush brush = new SolidBrush(Color.Black);
                        switch (Shape)
                        {
                            case (int)ShapeOption.Rectangle:
                                e.FillRectangle(brush, Rect);
                                break;
                            case (int)ShapeOption.Ellipse:
                                e.FillEllipse(brush, Rect);
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws onto the Graphics of DisplayString's offscreen bitmap, so coordinates start at
        /// (0,0) and the box is Width x Height. Alignment uses a StringFormat when unrotated, and a
        /// translate-then-rotate transform when ShapeEddy is 90, 180 or 270.
        /// </summary>
        private void DrawCaption(Graphics e, labeleditor editors, Pen blackPen)
        {
            Rectangle rect1 = new Rectangle(0, 0, Width, Height);
            // The device font record supplies the glyph cell width and height, and the bold flag
            // chooses weight 700 instead of 400. Createlogfont combines these with Font to build
            // the font used for rotated and package text.
            fontRecord fr = GetFontInfo((FontOption)Fonttype);
            int bold = 400;
            if (fr.bold) bold = 700;
            Font fontword = CreatetagLogFont.Createlogfont(fr.width, fr.height, bold, font);
            Brush brush1 = new SolidBrush(Color.Black);
            // NoClip lets text that is larger than the box spill over instead of being cut off at
            // the box edge.
            StringFormat stringFormat1 = new StringFormat(StringFormatFlags.NoClip);
            switch (HorizontalAlign)
            {
                case (int)HorizontalOption.hoLeft: stringFormat1.Alignment = StringAlignment.Near; break;
                case (int)HorizontalOption.hoCenter: stringFormat1.Alignment = StringAlignment.Center; break;
                case (int)HorizontalOption.hoRight: stringFormat1.Alignment = StringAlignment.Far; break;
            }
            switch (VerticalAlign)
            {
                case (int)VerticalOption.hoTop: stringFormat1.LineAlignment = StringAlignment.Near; break;
                case (int)VerticalOption.hoCenter: stringFormat1.LineAlignment = StringAlignment.Center; break;
                case (int)VerticalOption.hoBottom: stringFormat1.LineAlignment = StringAlignment.Far; break;
            }

            #region mirror
            // Each rotation translates the origin to the corner from which the rotated text will
            // run, using the measured text size, and then rotates. Without the translation,
            // rotated text would be drawn outside the bitmap.
            switch (shapeeddy)
            {
                case LabelEddy.Eddy90:
                    {
                        // At 90 degrees the text runs downward from the origin, and its height
                        // extends to the left. Example: Width 100, text height 20, centered gives
                        // Xpix = (100+20)/2 = 60, so the text covers x 40-60. Height 200, text
                        // width 80, centered gives Ypix = 60, so it covers y 60-140.
                        float Xpix = 0, Ypix = 0;
                        SizeF size = e.MeasureString(Caption, fontword);
                        switch (HorizontalAlign)
                        {
                            case (int)HorizontalOption.hoLeft:
                                Xpix = Width;
                                break;
                            case (int)HorizontalOption.hoCenter:
                                Xpix = (Width + size.Height) / 2;
                                break;
                            case (int)HorizontalOption.hoRight:
                                Xpix = size.Height;
                                break;
                        }
                        switch (VerticalAlign)
                        {
                            case (int)VerticalOption.hoTop:
                                Ypix = 0;
                                break;
                            case (int)VerticalOption.hoCenter:
                                Ypix = (height - size.Width) / 2;
                                break;
                            case (int)VerticalOption.hoBottom:
                                Ypix = height - size.Width;
                                break;
                        }
                        e.TranslateTransform(Xpix, Ypix, MatrixOrder.Prepend);
                        e.RotateTransform(90);
                    }
                    break;
                case LabelEddy.Eddy180:
                    {
                        // At 180 degrees the text runs left and up from the origin, so the offsets
                        // add the text size. Example: Width 100, text width 40, centered gives
                        // Xpix = 70, so the text covers x 30-70.
                        float Xpix = 0, Ypix = 0;
                        SizeF size = e.MeasureString(Caption, fontword);
                        switch (HorizontalAlign)
                        {
                            case (int)HorizontalOption.hoLeft:
                                Xpix = Width;
                                break;
                            case (int)HorizontalOption.hoCenter:
                                Xpix = (Width + size.Width) / 2;
                                break;
                            case (int)HorizontalOption.hoRight:
                                Xpix = size.Width;
                                break;
                        }
                        switch (VerticalAlign)
                        {
                            case (int)VerticalOption.hoTop:
                                Ypix = Height;
                                break;
                            case (int)VerticalOption.hoCenter:
                                Ypix = (height + size.Height) / 2;
                                break;
                            case (int)VerticalOption.hoBottom:
                                Ypix = size.Height;
                                break;
                        }
                        e.TranslateTransform(Xpix, Ypix, MatrixOrder.Prepend);
                        e.RotateTransform(180);
                    }
                    break;
                case LabelEddy.Eddy270:
                    {
                        // At 270 degrees the text runs upward from the origin, and its height
                        // extends to the right. Example: Height 200, text width 80, centered gives
                        // Ypix = (200+80)/2 = 140, so the text covers y 60-140. Top alignment
                        // starts at Height.
                        float Xpix = 0, Ypix = 0;
                        SizeF size = e.MeasureString(Caption, fontword);
                        switch (HorizontalAlign)
                        {
                            case (int)HorizontalOption.hoLeft:
                                Xpix = 0;
                                break;
                            case (int)HorizontalOption.hoCenter:
                                Xpix = (Width - size.Height) / 2;
                                break;
                            case (int)HorizontalOption.hoRight:
                                Xpix = Width - size.Height;
                                break;
                        }
                        switch (VerticalAlign)
                        {
                            case (int)VerticalOption.hoTop:
                                Ypix = Height;
                                break;
                            case (int)VerticalOption.hoCenter:
                                Ypix = (height + size.Width) / 2;
                                break;
                            case (int)VerticalOption.hoBottom:
                                Ypix = size.Width;
                                break;
                        }
                        e.TranslateTransform(Xpix, Ypix, MatrixOrder.Prepend);
                        e.RotateTransform(270);
                    }
                    break;
            }
            #endregion mirror

            // Outside package mode, unrotated text is drawn with a fixed 20-point bold font named
            // in the code, aligned by stringFormat1. Rotated text uses the font-table font at the
            // transformed origin, so only the transform places it. In package mode only ldoText
            // elements draw their caption.
            switch (pdataoption)
            {
                case PackageDataOption.pdoNULL:
                    {
                        if (shapeeddy == LabelEddy.Eddy0)
                            e.DrawString(Caption, new System.Drawing.Font("幼圆", 20, FontStyle.Bold), brush1, rect1, stringFormat1);
                        else
                            e.DrawString(Caption, fontword, brush1, new Point(rect1.X, rect1.Y));
                    }
                    break;
                case PackageDataOption.pdoPackage:
                    {
                        if (Labeloption == LabelDataOption.ldoText)
                        {
                            if (shapeeddy == LabelEddy.Eddy0)
                                e.DrawString(Caption, fontword, brush1, rect1, stringFormat1);
                            else
                                e.DrawString(Caption, fontword, brush1, new Point(rect1.X, rect1.Y));
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Renders the caption into a bitmap the size of the element and draws it at Rect. Then it
        /// adds the name tag in design mode and the frame or shape outline. A Width or Height of 0
        /// makes the Bitmap constructor throw ArgumentException.
        /// </summary>
        private void DisplayString(Graphics e, labeleditor editors, Pen blackPen)
        {
            using (Bitmap map = new Bitmap(Width, Height))
            {
                Graphics g = System.Drawing.Graphics.FromImage(map);
                DrawCaption(g, editors, blackPen);
                e.DrawImage(map, Rect);
            }
            // In design mode, outside package mode, the element's name is written in small gray
            // text at its top-left corner, on top of the caption. The other package modes draw no
            // tag.
            if (designoption == DesignOption.doDesign)
            {
                switch (pdataoption)
                {
                    case PackageDataOption.pdoHEAD:

                        break;
                    case PackageDataOption.pdoDET:

                        break;
                    case PackageDataOption.pdoNULL:
                        {
                            StringFormat stringFormat1 = new StringFormat();
                            stringFormat1.Alignment = StringAlignment.Near;
                            stringFormat1.LineAlignment = StringAlignment.Center;
                            Font fontword = new Font("Arial", 8);
                            Brush brush = new SolidBrush(Color.Gray);
                            e.DrawString(name, fontword, brush, new Point(Rect.X, Rect.Y), stringFormat1);
                        }
                        break;
                    case PackageDataOption.pdoPackage:

                        break;
                }
            }
            Brush brush1 = new SolidBrush(Color.Black);

            // Non-printing elements are covered by a ButtonFace fill, drawn after the caption, so
            // they appear as a blank box without an outline.
            if (Print == 0)
            {
                brush1 = new SolidBrush(Color.FromName("Silver"));
                Brush brush2 = new SolidBrush(Color.FromName("ButtonFace"));
                e.FillRectangle(brush2, Rect);
            }
            else
            {
                #region 形状处理
                // A line frame draws the shape with a solid pen LineSize wide, whose colour is
                // checked against the editor bounds. Without a frame, only non-package elements
                // get the dashed outline.
                if (Frame == (int)FrameOption.foLine)
                {
                    Pen blackPen1 = new Pen(CheckPenColor(Color.Black, editors), LineSize);
                    Rectangle Rect1 = new Rectangle(Rect.X - LineSize, Rect.Y - LineSize, Rect.Width + LineSize, Rect.Height + LineSize);
                    displayshape(e, blackPen1);
                }
                else if (pdataoption == PackageDataOption.pdoNULL)
                {
                    displayshape(e, blackPen);
                }
                #endregion

                // Package elements always get the dashed shape as well. With a line frame they
                // therefore get both outlines.
                if (pdataoption == PackageDataOption.pdoPackage)
                {
                    displayshape(e, blackPen);
                }
            }
        }
        /// <summary>
        /// Places eight 5-pixel handles: the four corners and the four edge midpoints. The -2
        /// centres a handle on a midpoint, and the -5 keeps the right and bottom handles inside the
        /// box. Example: a Rect at (10,10) with width 100 puts the top-middle handle at x = 10+50-2
        /// = 58.
        /// </summary>
        private void drawcorner(Graphics e)
        {
            labelcorner.Items(0).Draw(Rect.Left, Rect.Top, 5, e);
            labelcorner.Items(1).Draw(Rect.Left + Rect.Width / 2 - 2, Rect.Top, 5, e);
            labelcorner.Items(2).Draw(Rect.Left + Rect.Width - 5, Rect.Top, 5, e);

            labelcorner.Items(3).Draw(Rect.Left, Rect.Top + Rect.Height / 2 - 2, 5, e);
            labelcorner.Items(4).Draw(Rect.Left + Width - 5, Rect.Top + Rect.Height / 2 - 2, 5, e);

            labelcorner.Items(5).Draw(Rect.Left, Rect.Bottom - 5, 5, e);
            labelcorner.Items(6).Draw(Rect.Left + Rect.Width / 2 - 2, Rect.Bottom - 5, 5, e);
            labelcorner.Items(7).Draw(Rect.Left + Rect.Width - 5, Rect.Bottom - 5, 5, e);

        }

        /// <summary>
        /// Draws the barcode strip into a 600 x 600 scratch bitmap, rotated for Eddy, and copies a
        /// region of it to the canvas. Content beyond 600 pixels in the scratch image is lost. QR
        /// codes skip the scratch bitmap and are copied from the source.
        /// </summary>
        private void DrawBarcodeImage(Graphics e, Bitmap map, Rectangle Rect, EditorItem item, int barcode_height)
        {
            int cropX = 0, cropY = 0, srcX = 0, srcY = 0, srcWidth = 0, srcHeight = 0;
            using (Bitmap rotated = new Bitmap(600, 600))
            {
                Rectangle desRect = Rect;
                Graphics rotatedGraphics = Graphics.FromImage(rotated);
                Rectangle srcRect2 = new Rectangle(0, 0, Rect.Width, Rect.Height);

                switch (item.Eddy)
                {
                    case (int)LabelEddy.Eddy0://显示0度
                        srcX = 0;
                        srcY = 0;
                        cropX = 0;
                        // cropY skips the top rows so that only the bottom barcode_height rows are
                        // kept. Example: a 100-row bitmap with height 55 starts at row 45.
                        // Math.Abs keeps cropY positive when the bitmap is shorter than the crop
                        // height.
                        cropY = Math.Abs(map.Height - barcode_height);
                        srcWidth = map.Width;
                        // At 0 degrees, Rect.Height rows starting at cropY are scaled into a
                        // Rect-sized area of the scratch image. The canvas destination is then
                        // resized to map.Width x Rect.Height.
                        srcHeight = Rect.Height;
                        rotatedGraphics.TranslateTransform(0, 0);
                        rotatedGraphics.RotateTransform(0);
                        rotatedGraphics.DrawImage(map/*源图象*/, srcRect2, cropX/*X*/, cropY/*Y*/, map.Width/*宽*/, Rect.Height/*高*/, GraphicsUnit.Pixel);
                        desRect.Width = srcWidth;
                        desRect.Height = srcHeight;
                        break;
                    case (int)LabelEddy.Eddy90://显示90度
                        srcX = 0;
                        srcY = 0;
                        cropX = 0;
                        cropY = Math.Abs(map.Height - barcode_height);
                        // At 90 and 270 degrees only the bottom strip of map.Height - cropY rows
                        // is drawn and rotated, so the copied region is the strip height wide and
                        // map.Width tall. Example: a 300 x 100 bitmap with height 55 gives cropY
                        // 45, so the region is 55 x 300, scaled into Rect, which is unchanged
                        // here.
                        rotatedGraphics.TranslateTransform(map.Height / 2 - 10, 0);
                        rotatedGraphics.RotateTransform(90);
                        rotatedGraphics.DrawImage(map/*源图象*/, new Rectangle(0, 0, map.Width, map.Height - cropY), cropX/*X*/, cropY/*Y*/, map.Width/*宽*/, map.Height - cropY/*高*/, GraphicsUnit.Pixel);

                        srcWidth = map.Height - cropY;
                        srcHeight = map.Width;
                        break;
                    case (int)LabelEddy.Eddy270://显示270度
                        srcX = 0;
                        srcY = 0;
                        cropX = 0;
                        cropY = Math.Abs(map.Height - barcode_height);
                        // Translating by map.Width before the 270-degree turn keeps the rotated
                        // strip at non-negative y inside the scratch image.
                        rotatedGraphics.TranslateTransform(0, map.Width);
                        rotatedGraphics.RotateTransform(270);
                        rotatedGraphics.DrawImage(map/*源图象*/, new Rectangle(0, 0, map.Width, map.Height - cropY), cropX/*X*/, cropY/*Y*/, map.Width/*宽*/, map.Height - cropY/*高*/, GraphicsUnit.Pixel);
                        srcWidth = map.Height - cropY;
                        srcHeight = map.Width;
                        break;
                }

                // QR codes (PlanarCode and GS1QR) draw the unrotated source directly, while every
                // other type uses the rotated scratch image.
                if (item.BarcodeType == BarcodeTypeOption.PlanarCode || item.BarcodeType == BarcodeTypeOption.GS1QR)
                {
                    e.DrawImage(map, desRect, srcX, srcY, srcWidth, srcHeight, GraphicsUnit.Pixel);
                }
                else
                {
                    e.DrawImage(rotated, desRect, srcX, srcY, srcWidth, srcHeight, GraphicsUnit.Pixel);
                }
            }
        }

        public void execute(XmlDataWRer node, XmlDataWRer xml)
        {

        }
        /// <summary>
        /// Saves the element as a comma-separated record of 39 positional fields; unexecute reads
        /// the fields back by the same index. Caption (14), count (36) and weight (37) are written
        /// with each comma as the unit separator \x1F, which unexecute turns back; the image (25)
        /// is Base64, the font size (28) is written with a '.' whatever the culture, and the font
        /// name (29) must hold no comma. The last field is Twodimensioncode.
        /// </summary>
        public string execute()
        {
            // Enum values are written as their integers. The selection state is written too, but
            // unexecute ignores it and always clears the selection.
            string val = ((int)horizontalAlign).ToString() + "," + ((int)verticalAlign).ToString() + "," + ((int)frame).ToString() + ",";
            val += ((int)option).ToString() + "," + x.ToString() + "," + y.ToString() + "," + fontsize.ToString() + "," + type.ToString() + "," + property.ToString() + ",";
            // alignPrintFlags is written exactly as held. Its alignment bits are refreshed only
            // when execute(ref byte[]) runs, so a text record written before any binary export
            // keeps the earlier alignment bits.
            val += ((int)fonttype).ToString() + "," + horizontalCnt.ToString() + "," + verticalCnt.ToString() + "," + this.alignPrintFlags.ToString() + "," + this.flag2.ToString() + "," + caption.Replace(',', '\x1F') + "," + Width.ToString() + "," + Height.ToString() + "," + id.ToString() + "," + ((int)Labeloption).ToString() + ",";
            if (strikeout)
                val += "1,";
            else
                val += "0,";
            val += ((int)barcodesize).ToString() + "," + ((int)timeformat).ToString() + ",";
            val += ((int)dateformat).ToString() + "," + dateformatchar.ToString() + ",";
            if (printunit)
            {
                val += "1,";
            }
            else
            {
                val += "0,";
            }
            // The image file's bytes are Base64-encoded, and a missing file gives an empty field.
            // Base64 contains no comma, so the field boundaries stay intact.
            val += GetImageData(imagefile) + ",";
            if (islabelcorneritemuse)
            {
                val += "1,";
            }
            else
            {
                val += "0,";
            }
            val += ((int)font.Style).ToString() + "," + font.Size.ToString(CultureInfo.InvariantCulture) + "," + font.Name + "," + linesize.ToString() + "," + ((int)fill).ToString() + "," + ((int)shapeeddy).ToString() + "," + ((int)barcodetype).ToString() + "," + ((int)shape).ToString() + "," + ((int)eddy).ToString() + "," + countstr.Replace(',', '\x1F') + "," + weightstr.Replace(',', '\x1F') + ",";
            val += Twodimensioncode.ToString(); //给二维码抹黑的宽度px
            return val;
        }

        /// <summary>
        /// Packs this element into the device's binary record. Bytes 0-3 hold type, property2,
        /// barcode type and font type; bytes 4-11 hold x, y, width and height as two bytes each,
        /// high byte first. Byte 12 is alignPrintFlags, byte 13 the rotations, byte 14 the strike-out bit and
        /// byte 15 the date format. Text goes from byte 17, so buf must hold at least 32 bytes for
        /// the ids that write text.
        /// </summary>
        public void execute(ref byte[] buf)
        {
            int index = 0;
            buf[index] = encoding.Lo(type); index++;
            buf[index] = encoding.Lo(property2); index++;
            buf[index] = encoding.Lo((int)barcodetype); index++;
            buf[index] = encoding.Lo((int)fonttype); index++;
            buf[index] = encoding.Hi(x); index++;
            buf[index] = encoding.Lo(x); index++;
            buf[index] = encoding.Hi(y); index++;
            buf[index] = encoding.Lo(y); index++;
            buf[index] = encoding.Hi(Width); index++;
            buf[index] = encoding.Lo(Width); index++;
            buf[index] = encoding.Hi(Height); index++;
            buf[index] = encoding.Lo(Height); index++;
            // Bits 0-1 of alignPrintFlags carry horizontal alignment and bits 2-3 vertical alignment. Each
            // case clears its own two bits before setting them, so bit 7 (print) and the other
            // bits keep their value. Example: alignPrintFlags 0x80 with center and bottom gives 0x80|0x01 =
            // 0x81, then 0x81&0xF3|0x08 = 0x89.
            switch (horizontalAlign)
            {
                case HorizontalOption.hoLeft:
                    alignPrintFlags = alignPrintFlags & (0xFC);
                    break;
                case HorizontalOption.hoCenter:
                    alignPrintFlags = alignPrintFlags & (0xFC); alignPrintFlags = alignPrintFlags | (0x01);
                    break;
                case HorizontalOption.hoRight:
                    alignPrintFlags = alignPrintFlags & (0xFC); alignPrintFlags = alignPrintFlags | (0x02);
                    break;
            }
            switch (verticalAlign)
            {
                case VerticalOption.hoTop:
                    alignPrintFlags = alignPrintFlags & (0xF3);
                    break;
                case VerticalOption.hoCenter:
                    alignPrintFlags = alignPrintFlags & (0xF3); alignPrintFlags = alignPrintFlags | (0x04);
                    break;
                case VerticalOption.hoBottom:
                    alignPrintFlags = alignPrintFlags & (0xF3); alignPrintFlags = alignPrintFlags | (0x08);
                    break;
            }
            // Written after the alignment bits are updated. The updated value also stays in the
            // field and so reaches later text records.
            buf[index] = encoding.Lo(alignPrintFlags); index++;
            // Both rotation values are merged into one byte with OR. If one of them is 0, the byte
            // is simply the other value.
            buf[index] = (byte)(encoding.Lo((int)eddy) | encoding.Lo((int)shapeeddy)); index++;
            // Strike-out sets bit 7 of byte 14 on top of whatever the caller's buffer held there.
            // When strike-out is off, byte 14 is left untouched and only the index advances.
            if (strikeout)
            {
                buf[index] = (byte)(buf[index] | (0x80)); index++;
            }
            else
            {
                index++;
            }
            buf[index] = encoding.Lo((int)dateformat); index++;
            // Text is converted with the system default code page. Lengths count bytes, so a
            // multi-byte character at the limit can be cut in half. Bytes after a shorter text
            // keep whatever the buffer already held.
            if (id == 90001 || id == 90008 || id == 90009)
            {
                byte[] countbyte = System.Text.Encoding.Default.GetBytes(countstr);
                byte[] byteweight = System.Text.Encoding.Default.GetBytes(weightstr);
                if (byteweight.Length > 8)
                {
                    Array.Copy(byteweight, 0, buf, 17, 8);
                }
                else
                {
                    Array.Copy(byteweight, 0, buf, 17, byteweight.Length);
                }

                if (countbyte.Length > 7)
                {
                    Array.Copy(countbyte, 0, buf, 25, 7);
                }
                else
                {
                    Array.Copy(countbyte, 0, buf, 25, countbyte.Length);
                }
            }

            // These ids put up to 15 caption bytes at bytes 17-31. The two id sets share no value,
            // so only one kind of text is written for any element.
            if (id == 90002 || id == 90003 || id == 90004 || id == 90005 || id == 90006 || id == 90007 || id == 90010)
            {
                byte[] captionbyte = System.Text.Encoding.Default.GetBytes(Caption);
                if (captionbyte.Length > 15)
                {
                    Array.Copy(captionbyte, 0, buf, 17, 15);
                }
                else
                {
                    Array.Copy(captionbyte, 0, buf, 17, captionbyte.Length);
                }
            }
        }

        public fontRecord GetFontInfo(FontOption fonttype)
        {
            return fontTable.GetFont(fonttype);
        }

        /// <summary>
        /// Reads the whole file into one buffer and returns it as Base64, or an empty string when
        /// the path does not exist. The file length is cast to int.
        /// </summary>
        public string GetImageData(String imgfilename)
        {
            string base64 = "";
            if (System.IO.File.Exists(imgfilename))
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(imgfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    int count = (int)fs.Length;
                    byte[] bytes = new byte[count];
                    fs.Read(bytes, 0, count);
                    base64 = Convert.ToBase64String(bytes, 0, count);
                }
            }
            return base64.Trim();
        }
        /// <summary>
        /// Returns whatever InRect finds among the eight handles for the point. The editor can use
        /// it to tell which handle a mouse press hit.
        /// </summary>
        public labelcorneritem GetLabelCorner(Point p)
        {
            return labelcorner.InRect(p);
        }
        /// <summary>
        /// Side length of the square XG box: (2*version + 1) * 6 * size. Example: with a version
        /// option value of 1 and a size value of 3, this gives 3*6*3 = 54.
        /// </summary>
        private int GetXGCodeWidth()
        {
            int version = (int)xgtwodimensioncodever;
            int size = (int)xgtwodimensioncodesize;
            return (version * 2 + 1) * 6 * size;
        }
        /// <summary>
        /// Copies the catalogue defaults for the id. An unknown id leaves every field as it was.
        /// Name and DisplayName are always replaced with the catalogue caption. The caption is
        /// filled only while it is empty, so a caption already loaded by unexecute is kept.
        /// </summary>
        public void InitProperty(int id)
        {
            ElementItem item = catalogue.IndexOf(id);
            if (item != null)
            {
                type = item.Type;
                labeloption = item.LabelOption;
                islabelcorneritemuse = item.IslabelcorneritemUse;
                property = item.Value;
                printunit = item.PrintUnit;
                dateformat = item.DateFormat;
                timeformat = item.TimeFormat;
                displayname = item.Caption;
                name = item.Caption;
                if (caption == "")
                {
                    caption = item.DisplayName;
                }
                property2 = item.PropertyId;
                Visibles = item.Visibles;
            }
        }
        /// <summary>
        /// Raises OnRefresh with a null EventArgs when a handler is attached, as PrintRefresh does,
        /// but keeps the cached barcodes.
        /// </summary>
        private void PrintOnRefresh()
        {
            if (OnRefresh != null)
            {
                OnRefresh(this, null);
            }
        }
        /// <summary>
        /// Each setter that calls this notifies the canvas to repaint. Setters without it, such as
        /// Id and Name, change state silently. The cached rotated barcodes are dropped, so the
        /// next paint builds them from the changed caption.
        /// </summary>
        private void PrintRefresh()
        {
            barcode90 = barcode270 = null;
            if (OnRefresh != null)
            {
                OnRefresh(this, null);
            }
        }
        /// <summary>
        /// Half-open test: the left and top edges count as inside, and the right and bottom edges
        /// do not. Example: for Rect(10,10,20,20), the point (30,15) is outside.
        /// </summary>
        public bool PtInRect(Point P)
        {
            return ((P.X >= Rect.Left) && (P.X < Rect.Right) && (P.Y >= Rect.Top) && (P.Y < Rect.Bottom));
        }
        /// <summary>
        /// Decodes the Base64 into a new file in the temp folder under the startup path. The name
        /// is imagename plus a timestamp, a random number and "~tmp", so repeated loads do not
        /// collide. The file is then loaded as the element's bitmap. Unlike the Imagefile setter,
        /// the element's size is left unchanged. Invalid Base64 throws FormatException.
        /// </summary>
        public string SetImageData(String value, String imagename)
        {
            Random rd = new Random();
            int suffix = rd.Next(99999999);
            string path = Application.StartupPath + "\\temp\\" + imagename + DateTime.Now.ToString("yyyyMMddHHmmss") + suffix.ToString() + "~tmp";
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                byte[] b = Convert.FromBase64String(value);
                fs.Write(b, 0, b.Length);
            }
            if (System.IO.File.Exists(path))
            {
                imagefile = path;
                imagemap = new Bitmap(imagefile);
            }
            return path;
        }

        /// <summary>
        /// Moves the element without raising OnRefresh and without the bounds check that Display
        /// applies.
        /// </summary>
        public void SetPoint(int xx, int yy)
        {
            x = xx;
            y = yy;
        }
        /// <summary>
        /// Sets the size only, without font adjustment or OnRefresh. Display uses this while
        /// painting so that it does not trigger a repaint from inside a paint.
        /// </summary>
        public void SetRect(int w, int h)
        {
            width = w;
            height = h;
        }

        /// <summary>
        /// After the box is stored, AdjustFont may change width and height through ref to fit the
        /// current font type. The final size can therefore differ from w and h.
        /// </summary>
        public void SetRect(int xx, int yy, int w, int h)
        {
            x = xx;
            y = yy;
            width = w;
            height = h;
            fontTable.AdjustFont((FontOption)Fonttype, ref width, ref height);
        }

        /// <summary>
        /// Reads the 39 fields written by execute(), by position, each integer in base 10.
        /// Everything runs inside one try with an empty catch. A bad or missing field ends parsing
        /// silently: fields read before it keep their new values, and the rest keep their old ones.
        /// </summary>
        public void unexecute(string val)
        {
            try
            {
                int value = 0;
                string[] str = val.Split(',');
                value = Convert.ToInt32(str[0], 10); horizontalAlign = (HorizontalOption)value;
                value = Convert.ToInt32(str[1], 10); verticalAlign = (VerticalOption)value;
                value = Convert.ToInt32(str[2], 10); frame = (FrameOption)value;
                // The saved selection state is parsed only to check its format. The element is
                // always loaded unselected.
                value = Convert.ToInt32(str[3], 10); option = SelectOption.soNULL;
                x = Convert.ToInt32(str[4], 10);
                y = Convert.ToInt32(str[5], 10);
                fontsize = Convert.ToInt32(str[6], 10);
                type = Convert.ToInt32(str[7], 10);
                property = Convert.ToInt32(str[8], 10);
                fonttype = (FontOption)Convert.ToInt32(str[9], 10);
                horizontalCnt = Convert.ToInt32(str[10], 10);
                verticalCnt = Convert.ToInt32(str[11], 10);
                alignPrintFlags = Convert.ToInt32(str[12], 10);
                // Bit 7 of alignPrintFlags is the print flag, as the Print setter keeps it.
                isprint = (alignPrintFlags & 0x80) != 0;
                flag2 = Convert.ToInt32(str[13], 10);
                caption = str[14].Replace('\x1F', ',');
                width = Convert.ToInt32(str[15], 10);
                height = Convert.ToInt32(str[16], 10);
                id = Convert.ToInt32(str[17], 10);
                // Called as soon as the id is known. The type and property read above are replaced
                // with the catalogue values and not restored, while the label option, print unit,
                // date and time formats and handle flag read after this line override the
                // catalogue values.
                InitProperty(id);
                value = Convert.ToInt32(str[18], 10); labeloption = (LabelDataOption)value;
                value = Convert.ToInt32(str[19], 10); strikeout = (value == 1);
                value = Convert.ToInt32(str[20], 10); barcodesize = (BarcodeSizeOption)value;
                value = Convert.ToInt32(str[21], 10); timeformat = (TimeFormatOption)value;
                value = Convert.ToInt32(str[22], 10); dateformat = (DateFormatOption)value;
                dateformatchar = Convert.ToInt32(str[23], 10);
                value = Convert.ToInt32(str[24], 10); printunit = (value == 1);
                string img = str[25];
                if (img.Trim() != "")
                {
                    // The temp file name starts with the x and y digits run together. Example:
                    // x=12 and y=5 give "125".
                    SetImageData(img, "" + x.ToString() + y.ToString());
                }
                value = Convert.ToInt32(str[26], 10); islabelcorneritemuse = (value == 1);
                // Fields 27-29 rebuild the font from style, size and name. A font name that holds
                // a comma would shift every later field by one.
                value = Convert.ToInt32(str[27], 10);
                double d = Convert.ToDouble(str[28], CultureInfo.InvariantCulture);
                string fontname = str[29];
                font = new Font(fontname, (float)d, (FontStyle)value);
                linesize = Convert.ToInt32(str[30], 10);
                value = Convert.ToInt32(str[31], 10); fill = (FillOption)value;
                value = Convert.ToInt32(str[32], 10); shapeeddy = (LabelEddy)value;
                value = Convert.ToInt32(str[33], 10); barcodetype = (BarcodeTypeOption)value;
                value = Convert.ToInt32(str[34], 10); shape = (ShapeOption)value;
                value = Convert.ToInt32(str[35], 10); eddy = (EddyOption)value;
                // previousEddy is reset so the first paint after loading does not treat the saved
                // rotation as a change and swap width and height.
                previousEddy = EddyOption.eoNull;
                countstr = str[36].Replace('\x1F', ',');
                weightstr = str[37].Replace('\x1F', ',');
                value = Convert.ToInt32(str[38], 10); Twodimensioncode = (value);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Exposes the last rotation as an int so that Assign can copy it. The setter raises no
        /// refresh.
        /// </summary>
        public int PreviousEddy
        {
            get { return (int)previousEddy; }
            set { previousEddy = (EddyOption)value; }
        }
        [Class.SRDescription("EditorItemBarcodeSizeDesc")]
        [SRDisplayName("EditorItemBarcodeSize")]
        [TypeConverter(typeof(PropertyGridComboxItemBarcodeSize))]
        public int BarcodeSize
        {
            get { return (int)barcodesize; }
            set
            {
                barcodesize = (BarcodeSizeOption)value;
                PrintRefresh();
            }
        }
        /// <summary>
        /// Fills the grid's choice list with the two barcode size options. Each label is looked up
        /// in the translation table, with the key itself as the fallback text.
        /// </summary>
        public class PropertyGridComboxItemBarcodeSize : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)BarcodeSizeOption.WidthInt, PublicDefine.translatelanguage1.GetMsg("WidthInt", "WidthInt"));
                _hash.Add((int)BarcodeSizeOption.NarrowInt, PublicDefine.translatelanguage1.GetMsg("NarrowInt", "NarrowInt"));
            }
        }

        [Class.SRDescription("EditorItemBarcodeTypeDesc")]
        [SRDisplayName("EditorItemBarcodeType")]
        public BarcodeTypeOption BarcodeType
        {
            get { return barcodetype; }
            set
            {
                barcodetype = value;
                PrintRefresh();
            }
        }

        [Class.SRDescription("EditorItemCaptionDesc")]
        [SRDisplayName("EditorItemCaption")]
        public String Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                PrintRefresh();
            }
        }
        public int Coefficient
        {
            get { return coefficient; }
            set
            {
                coefficient = value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemDateFormatDesc")]
        [SRDisplayName("EditorItemDateFormat")]
        public DateFormatOption DateFormat
        {
            get { return dateformat; }
            set
            {
                // A change of format replaces the caption with the format's enum name, so the
                // canvas shows which format was chosen. Setting the same value keeps the caption.
                // Example: going from YYYYMMDD to another format replaces the caption with the new
                // name.
                if (dateformat != value) caption = value.ToString();
                dateformat = value;
                PrintRefresh();
            }
        }

        [Class.SRDescription("EditorItemDateFormatCharDesc")]
        [SRDisplayName("EditorItemDateFormatChar")]
        [TypeConverter(typeof(PropertyGridComboxItemDateFormatChar))]
        public int DateFormatChar
        {
            get { return dateformatchar; }
            set
            {
                dateformatchar = value;
                PrintRefresh();
            }
        }

        /// <summary>
        /// Offers four date separators for keys 0-3. The chosen key is saved in text field 23 and
        /// is not part of the binary record.
        /// </summary>
        public class PropertyGridComboxItemDateFormatChar : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add(0, ".");   //Ver6.13
                _hash.Add(1, "/");   //Ver6.13
                _hash.Add(2, "-");   //Ver6.13
                _hash.Add(3, " ");   //Ver6.13
            }
        }

        public DesignOption Design
        {
            get { return designoption; }
            set
            {
                designoption = value;
                PrintRefresh();
            }
        }
        public String DisplayName
        {
            get { return displayname; }
            set
            {
                displayname = value;
                PrintRefresh();
            }
        }

        /// <summary>
        /// The setter records the previous value in previousEddy before changing it. Display compares the
        /// two to decide whether width and height should be swapped.
        /// </summary>
        [Class.SRDescription("EditorItemEddyDesc")]
        [SRDisplayName("EditorItemEddy")]
        [TypeConverter(typeof(PropertyGridComboxItemBarcodeEddy))]
        public int Eddy
        {
            get { return (int)eddy; }
            // Setting the current value again makes previousEddy equal to eddy. Example: setting
            // 90 while already at 90 means Display does not treat the next paint as a turn from 0,
            // and does not swap the sides.
            set
            {
                previousEddy = eddy;
                eddy = (EddyOption)value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemFillDesc")]
        [SRDisplayName("EditorItemFill")]
        [TypeConverter(typeof(PropertyGridComboxItemFill))]
        public int Fill
        {
            get { return (int)fill; }
            set
            {
                fill = (FillOption)value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemFontDesc")]
        [SRDisplayName("EditorItemFont")]
        public Font Font
        {
            get { return font; }
            set
            {
                font = value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemFontSizeSize")]
        [SRDisplayName("EditorItemFontSize")]
        public int FontSize
        {
            get { return fontsize; }
            set
            {
                fontsize = value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemFonttypeDesc")]
        [SRDisplayName("EditorItemFonttype")]
        [TypeConverter(typeof(PropertyGridComboxItemFonttype))]
        public int Fonttype
        {
            get { return (int)fonttype; }
            // The font table may resize the element through ref to fit the new font type before
            // the repaint is raised.
            set
            {
                fonttype = (FontOption)value;//f6.13
                
                fontTable.AdjustFont(fonttype, ref width, ref height);
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemFrameDesc")]
        [SRDisplayName("EditorItemFrame")]
        [TypeConverter(typeof(PropertyGridComboxItemFrame))]
        public int Frame
        {
            get { return (int)frame; }
            set
            {
                frame = (FrameOption)value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemHeightDesc")]
        [SRDisplayName("EditorItemHeight")]
        public int Height
        {
            get { return height; }
            set
            {
                height = value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemHorizontalAlignDesc")]
        [SRDisplayName("EditorItemHorizontalAlign")]
        [TypeConverter(typeof(PropertyGridComboxItemHorizontalAlign))]
        public int HorizontalAlign
        {
            get { return (int)horizontalAlign; }
            set
            {
                horizontalAlign = (HorizontalOption)value;
                PrintRefresh();
            }
        }
        /// <summary>
        /// Saved as text field 10 and copied by Assign. The setter raises no refresh.
        /// </summary>
        public int HorizontalCnt
        {
            get { return horizontalCnt; }
            set
            {
                horizontalCnt = value;
            }
        }
        /// <summary>
        /// Shown in the grid, but not copied by Assign and not written to either record, so the
        /// value lasts only as long as this element.
        /// </summary>
        [Class.SRDescription("HoursClock")]
        [SRDisplayName("HoursClock")]
        [TypeConverter(typeof(PropertyGridComboxItemHoursClock))]
        public int HoursClock
        {
            get { return (int)hoursclock; }
            set
            {
                hoursclock = (HoursClockFormatOption)value;
            }
        }
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public int CustomerId
        {
            get { return customerid; }
            set { customerid = value; }
        }
        /// <summary>
        /// Loading an existing file also resizes the element to the bitmap's pixel size. A missing
        /// path only stores the string and keeps the previous bitmap. The setter raises no refresh.
        /// </summary>
        public string Imagefile
        {
            get { return imagefile; }
            set
            {
                imagefile = value;
                if (System.IO.File.Exists(imagefile))
                {
                    imagemap = new Bitmap(imagefile);
                    width = imagemap.Width;
                    height = imagemap.Height;
                }
            }
        }
        public System.Drawing.Bitmap Imagemap
        {
            get
            {
                return imagemap;
            }
        }

        public bool IslabelcorneritemUse
        {
            get { return islabelcorneritemuse; }
            set
            {
                islabelcorneritemuse = value;
                PrintRefresh();
            }
        }
        public labelcorneritems Labelcorner
        {
            get { return labelcorner; }
        }
        /// <summary>
        /// Read-only view of the element's name, listed first in the grid.
        /// </summary>
        [Class.SRDescription("EditorItemLabelNameDesc")]
        [SRDisplayName("EditorItemLabelName")]
        [SRCategory("PersonalDetails")]
        [velveRex.Class.PropertyOrder(0)] 
        public String LabelName
        {
            get { return name; }
        }
        public LabelDataOption Labeloption
        {
            get { return labeloption; }
            set
            {
                labeloption = value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemLineSizeDesc")]
        [SRDisplayName("EditorItemLineSize")]
        public int LineSize
        {
            get { return linesize; }
            set
            {
                linesize = value;
                PrintRefresh();
            }
        }
        /// <summary>
        /// Maps option index 0-6 to a strip height: 40, 56, 80, 104, 120, 144, 90. An index outside
        /// that range stores the option but keeps the previous height.
        /// </summary>
        [Class.SRDescription("BarcodeHeight")]
        [SRDisplayName("BarcodeHeight")]
        [TypeConverter(typeof(PropertyGridComboxItemBarcodeHeight))]
        public int BarcodeHeight
        {
            get { return (int)barcodeheight; }
            set
            {
                barcodeheight = (BarcodeHeightSize)value;
                switch (value)
                {
                    case 0: barcode_height = 40; break;
                    case 1: barcode_height = 56; break;
                    case 2: barcode_height = 80; break;
                    case 3: barcode_height = 104; break;
                    case 4: barcode_height = 120; break;
                    case 5: barcode_height = 144; break;
                    case 6: barcode_height = 90; break;
                }
                PrintRefresh();
            }
        }
        public class PropertyGridComboxItemBarcodeHeight : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)BarcodeHeightSize.barcode_height0, PublicDefine.translatelanguage1.GetMsg("Height1", "Height1"));
                _hash.Add((int)BarcodeHeightSize.barcode_height1, PublicDefine.translatelanguage1.GetMsg("Height2", "Height2"));
                _hash.Add((int)BarcodeHeightSize.barcode_height2, PublicDefine.translatelanguage1.GetMsg("Height3", "Height3"));
                _hash.Add((int)BarcodeHeightSize.barcode_height3, PublicDefine.translatelanguage1.GetMsg("Height4", "Height4"));
                _hash.Add((int)BarcodeHeightSize.barcode_height4, PublicDefine.translatelanguage1.GetMsg("Height5", "Height5"));
                _hash.Add((int)BarcodeHeightSize.barcode_height5, PublicDefine.translatelanguage1.GetMsg("Height6", "Height6"));
                _hash.Add((int)BarcodeHeightSize.barcode_height6, PublicDefine.translatelanguage1.GetMsg("Height7", "Height7"));
            }
        }

        /// <summary>
        /// Copied by Assign but not written to either record. The setter raises no refresh.
        /// </summary>
        [Class.SRDescription("Monthformat")]
        [SRDisplayName("Monthformat")]
        [TypeConverter(typeof(PropertyGridComboxItemMonthformat))]
        public int Monthformat
        {
            get { return (int)monthformat; }
            set
            {
                monthformat = (MonthFormatOption)value;
            }
        }
        public class PropertyGridComboxItemMonthformat : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)MonthFormatOption.Number, PublicDefine.translatelanguage1.GetMsg("Monthformat1", "Monthformat1"));
                _hash.Add((int)MonthFormatOption.Number1, PublicDefine.translatelanguage1.GetMsg("Monthformat2", "Monthformat2"));
                _hash.Add((int)MonthFormatOption.English, PublicDefine.translatelanguage1.GetMsg("Monthformat3", "Monthformat3"));
                _hash.Add((int)MonthFormatOption.English2, PublicDefine.translatelanguage1.GetMsg("Monthformat4", "Monthformat4"));
            }
        }
        /// <summary>
        /// No refresh is raised. InitProperty overwrites this with the catalogue caption, and
        /// design mode draws it as the gray name tag.
        /// </summary>
        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Selecting an element makes Display use the gray pen and draw the resize handles.
        /// </summary>
        public SelectOption Option
        {
            get { return option; }
            set
            {
                option = value;
                PrintRefresh();
            }
        }
        /// <summary>
        /// PackageMap sets this together with the design option. Setting it alone keeps the current
        /// design option.
        /// </summary>
        public PackageDataOption PdataOption
        {
            get { return pdataoption; }
            set
            {
                pdataoption = value;
                PrintRefresh();
            }
        }

        [Class.SRDescription("EditorItemPrintDesc")]
        [SRDisplayName("EditorItemPrint")]
        [TypeConverter(typeof(PropertyGridBoolItem))]
        public int Print
        {
            get { return (isprint ? 1 : 0); }
            // Keeps bit 7 of alignPrintFlags in step with the print flag, because alignPrintFlags is sent to the
            // device as is. Any value other than 1 means not printed.
            set
            {
                isprint = (value == 1);
                if (isprint)
                {
                    alignPrintFlags = (alignPrintFlags | 0x80);
                }
                else
                {
                    alignPrintFlags = alignPrintFlags & 0x7F;
                }
                PrintRefresh();
            }
        }

        [Class.SRDescription("EditorItemPrintUnitDesc")]
        [SRDisplayName("EditorItemPrintUnit")]
        [TypeConverter(typeof(PropertyGridBoolItem))]
        public int PrintUnit
        {
            // Only 1 counts as on, and any other value stores false. It is saved as text field 24.
            get { return (printunit ? 1 : 0); }
            set
            {
                printunit = (value == 1);
                PrintRefresh();
            }
        }
        public int Property
        {
            get { return property; }
            set
            {
                property = value;
                PrintRefresh();
            }
        }
        /// <summary>
        /// Filled from the catalogue by InitProperty. A value of 7 makes Display force the XG
        /// barcode type. No refresh is raised.
        /// </summary>
        public int Property2
        {
            get { return property2; }
            set { property2 = value; }
        }
        /// <summary>
        /// Built fresh from the fields on every read, so changing the returned rectangle does not
        /// move the element.
        /// </summary>
        public Rectangle Rect
        {
            get { return new Rectangle(x, y, Width, Height); }
        }
        [Class.SRDescription("EditorItemShapeDesc")]
        [SRDisplayName("EditorItemShape")]
        [TypeConverter(typeof(PropertyGridComboxItemShape))]
        public int Shape
        {
            get { return (int)shape; }
            set
            {
                shape = (ShapeOption)value;
                PrintRefresh();
            }
        }
        public class PropertyGridComboxItemShape : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)ShapeOption.Rectangle, PublicDefine.translatelanguage1.GetMsg("Rectangle", "Rectangle"));
                _hash.Add((int)ShapeOption.Ellipse, PublicDefine.translatelanguage1.GetMsg("Ellipse", "Ellipse"));
            }
        }
        /// <summary>
        /// Rotates the caption text in DrawCaption. Its grid list offers all four angles, while the
        /// barcode rotation list below leaves out 180, because Display draws no barcode at 180.
        /// </summary>
        [Class.SRDescription("EditorItemShapeEddyDesc")]
        [SRDisplayName("EditorItemShapeEddy")]
        [TypeConverter(typeof(PropertyGridComboxItemEddy))]
        public int ShapeEddy
        {
            get { return (int)shapeeddy; }
            set
            {
                shapeeddy = (LabelEddy)value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemStrikeOutDesc")]
        [SRDisplayName("EditorItemStrikeOut")]
        [TypeConverter(typeof(PropertyGridBoolItem))]
        public int StrikeOut
        {
            get { return (strikeout ? 1 : 0); }
            set
            {
                strikeout = (value == 1);
                PrintRefresh();
            }
        }
        /// <summary>
        /// Neither record saves this, and Assign does not copy it. No refresh is raised.
        /// </summary>
        [Class.SRDescription("EditorItemTextSplitCharDesc")]
        [SRDisplayName("EditorItemTextSplitChar")]
        [TypeConverter(typeof(PropertyGridComboxItemTextSplitChar))]
        public int TextSplitChar
        {
            get { return textsplitchar; }
            set { textsplitchar = value; }
        }
        public class PropertyGridComboxItemTextSplitChar : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)TextSplitCharOption.tscNULL, PublicDefine.translatelanguage1.GetMsg("foNULL", "foNULL"));
                _hash.Add((int)TextSplitCharOption.tscSPACE, " ");
                _hash.Add((int)TextSplitCharOption.tscJOIN, "-");
                _hash.Add((int)TextSplitCharOption.tscSLASH, "/");
            }
        }
        [Class.SRDescription("EditorItemTimeFormatDesc")]
        [SRDisplayName("EditorItemTimeFormat")]
        public TimeFormatOption TimeFormat
        {
            get { return timeformat; }
            set
            {
                timeformat = value;
                PrintRefresh();
            }
        }
        /// <summary>
        /// The QR size factor used by Display. It is written as the last text field, so unexecute
        /// reads it last.
        /// </summary>
        [Class.SRDescription("Twodimensioncodedes")]
        [SRDisplayName("Twodimensioncode")]
        public int Twodimensioncode
        {
            get { return twodimensioncode; }
            set { twodimensioncode = value; PrintRefresh(); }
        }
        /// <summary>
        /// Type 1 makes Display draw the element as a barcode outside package mode.
        /// </summary>
        public int Type
        {
            get { return type; }
            set
            {
                type = value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemVerticalAlignDesc")]
        [SRDisplayName("EditorItemVerticalAlign")]
        [TypeConverter(typeof(PropertyGridComboxItemVerticalAlign))]
        public int VerticalAlign
        {
            get { return (int)verticalAlign; }
            set
            {
                verticalAlign = (VerticalOption)value;
                PrintRefresh();
            }
        }
        /// <summary>
        /// Saved as text field 11 and copied by Assign. The setter raises no refresh.
        /// </summary>
        public int VerticalCnt
        {
            get { return verticalCnt; }
            set
            {
                verticalCnt = value;
            }
        }
        [Class.SRDescription("EditorItemWidthDesc")]
        [SRDisplayName("EditorItemWidth")]
        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemXDesc")]
        [SRDisplayName("EditorItemX")]
        public int X
        {
            get { return x; }
            set
            {
                x = value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("Xgtwodimensioncodesize")]
        [SRDisplayName("Xgtwodimensioncodesize")]
        [TypeConverter(typeof(PropertyGridComboxItemXgtwodimensioncodesize))]
        public int Xgtwodimensioncodesize
        {
            get { return (int)xgtwodimensioncodesize; }
            set
            {
                xgtwodimensioncodesize = (XGCodeSizeOption)value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("Xgtwodimensioncodever")]
        [SRDisplayName("Xgtwodimensioncodever")]
        [TypeConverter(typeof(PropertyGridComboxItemXgtwodimensioncodever))]
        public int Xgtwodimensioncodever
        {
            get { return (int)xgtwodimensioncodever; }
            set
            {
                xgtwodimensioncodever = (XGCodeVerOption)value;
                PrintRefresh();
            }
        }
        [Class.SRDescription("EditorItemYDesc")]
        [SRDisplayName("EditorItemY")]
        public int Y
        {
            get { return y; }
            set
            {
                y = value;
                PrintRefresh();
            }
        }
        public class PropertyGridComboxItemEddy : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)LabelEddy.Eddy0, PublicDefine.translatelanguage1.GetMsg("Eddy0", "Eddy0"));
                _hash.Add((int)LabelEddy.Eddy90, PublicDefine.translatelanguage1.GetMsg("Eddy90", "Eddy90"));
                _hash.Add((int)LabelEddy.Eddy180, PublicDefine.translatelanguage1.GetMsg("Eddy180", "Eddy180"));
                _hash.Add((int)LabelEddy.Eddy270, PublicDefine.translatelanguage1.GetMsg("Eddy270", "Eddy270"));
            }
        }
        public class PropertyGridComboxItemBarcodeEddy : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)LabelEddy.Eddy0, PublicDefine.translatelanguage1.GetMsg("Eddy0", "Eddy0"));
                _hash.Add((int)LabelEddy.Eddy90, PublicDefine.translatelanguage1.GetMsg("Eddy90", "Eddy90"));
                _hash.Add((int)LabelEddy.Eddy270, PublicDefine.translatelanguage1.GetMsg("Eddy270", "Eddy270"));
            }
        }
        public class PropertyGridComboxItemFill : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)FillOption.None, PublicDefine.translatelanguage1.GetMsg("None", "None"));
                _hash.Add((int)FillOption.Fill, PublicDefine.translatelanguage1.GetMsg("Fill", "Fill"));
            }
        }
        /// <summary>
        /// Lists 21 device font types for keys 0-20. The key is stored as Fonttype and looked up in
        /// the font table.
        /// </summary>
        public class PropertyGridComboxItemFonttype : ComboboxItemTypeConvert    //f6.13
        {
            public override void GetConvertHash()
            {
                _hash.Add(0, "FONT(8X16L)");
                _hash.Add(1, "FONT(12X24L)");
                _hash.Add(2, "FONT(16X32L)");
                _hash.Add(3, "FONT(8X16)");
                _hash.Add(4, "FONT(12X24)");
                _hash.Add(5, "FONT(16X32)");
                _hash.Add(6, "FONT(16X16CHS)");
                _hash.Add(7, "FONT(24X24CHS)");
                _hash.Add(8, "FONT(32X32CHS)");
                _hash.Add(9, "FONT(24X48L)");
                _hash.Add(10, "FONT(32X64L)");
                _hash.Add(11, "FONT(36X72L)");
                _hash.Add(12, "FONT(40X80L)");
                _hash.Add(13, "FONT(24X48)");
                _hash.Add(14, "FONT(32X64)");
                _hash.Add(15, "FONT(36X72)");
                _hash.Add(16, "FONT(40X80)");
                _hash.Add(17, "FONT(48X48CHS)");
                _hash.Add(18, "FONT(64X64CHS)");
                _hash.Add(19, "FONT(72X72CHS)");
                _hash.Add(20, "FONT(80X80CHS)");
            }
        }
        public class PropertyGridComboxItemFrame : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)FrameOption.foNULL, PublicDefine.translatelanguage1.GetMsg("foNULL", "foNULL"));
                _hash.Add((int)FrameOption.foLine, PublicDefine.translatelanguage1.GetMsg("foLine", "foLine"));
            }
        }
        public class PropertyGridComboxItemHorizontalAlign : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)HorizontalOption.hoLeft, PublicDefine.translatelanguage1.GetMsg("hoLeft", "hoLeft"));
                _hash.Add((int)HorizontalOption.hoCenter, PublicDefine.translatelanguage1.GetMsg("hoCenter", "hoCenter"));
                _hash.Add((int)HorizontalOption.hoRight, PublicDefine.translatelanguage1.GetMsg("hoRight", "hoRight"));
            }
        }
        public class PropertyGridComboxItemHoursClock : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)HoursClockFormatOption.hcf24, "24");
                _hash.Add((int)HoursClockFormatOption.hcf12, "12");
            }
        }
        public class PropertyGridComboxItemVerticalAlign : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)VerticalOption.hoTop, PublicDefine.translatelanguage1.GetMsg("hoTop", "hoTop"));
                _hash.Add((int)VerticalOption.hoCenter, PublicDefine.translatelanguage1.GetMsg("hoCenter", "hoCenter"));
                _hash.Add((int)VerticalOption.hoBottom, PublicDefine.translatelanguage1.GetMsg("hoBottom", "hoBottom"));
            }
        }
        /// <summary>
        /// Offers sizes 1-8, which feed GetXGCodeWidth and the QR module size.
        /// </summary>
        public class PropertyGridComboxItemXgtwodimensioncodesize : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add(1, "1");
                _hash.Add(2, "2");
                _hash.Add(3, "3");
                _hash.Add(4, "4");
                _hash.Add(5, "5");
                _hash.Add(6, "6");
                _hash.Add(7, "7");
                _hash.Add(8, "8");
            }
        }
        /// <summary>
        /// Offers versions 1-13. GetXGCodeWidth turns each step into 12 more pixels per size unit.
        /// </summary>
        public class PropertyGridComboxItemXgtwodimensioncodever : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add(1, "1");
                _hash.Add(2, "2");
                _hash.Add(3, "3");
                _hash.Add(4, "4");
                _hash.Add(5, "5");
                _hash.Add(6, "6");
                _hash.Add(7, "7");
                _hash.Add(8, "8");
                _hash.Add(9, "9");
                _hash.Add(10, "10");
                _hash.Add(11, "11");
                _hash.Add(12, "12");
                _hash.Add(13, "13");
            }
        }
        /// <summary>
        /// Builds a new descriptor collection from this element's own properties, keeping only the
        /// names that Visibles enables, in the fixed order written here. The attributes filter
        /// passed in is not used. A null Visibles throws.
        /// </summary>
        private class PropertyConverter : ExpandableObjectConverter
        {
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, true);
                List<PropertyDescriptor> shown = new List<PropertyDescriptor>();
                EditorItem item = value as EditorItem;
                #region
                if (item.Visibles.IsEnabled("LabelName"))
                {
                    shown.Add(pdc["LabelName"]);
                }
                if (item.Visibles.IsEnabled("PrintUnit"))
                {
                    shown.Add(pdc["PrintUnit"]);
                }
                if (item.Visibles.IsEnabled("DateFormatChar"))
                {
                    shown.Add(pdc["DateFormatChar"]);
                }
                if (item.Visibles.IsEnabled("DateFormat"))
                {
                    shown.Add(pdc["DateFormat"]);
                }
                if (item.Visibles.IsEnabled("TimeFormat"))
                {
                    shown.Add(pdc["TimeFormat"]);
                }
                if (item.Visibles.IsEnabled("BarcodeSize"))
                {
                    shown.Add(pdc["BarcodeSize"]);
                }
                if (item.Visibles.IsEnabled("LineSize"))
                {
                    shown.Add(pdc["LineSize"]);
                }
                if (item.Visibles.IsEnabled("Eddy"))
                {
                    shown.Add(pdc["Eddy"]);
                }
                if (item.Visibles.IsEnabled("CountStr"))
                {
                    shown.Add(pdc["CountStr"]);
                }
                if (item.Visibles.IsEnabled("WeightStr"))
                {
                    shown.Add(pdc["WeightStr"]);
                }
                if (item.Visibles.IsEnabled("Print"))
                {
                    shown.Add(pdc["Print"]);
                }
                if (item.Visibles.IsEnabled("Height"))
                {
                    shown.Add(pdc["Height"]);
                }
                if (item.Visibles.IsEnabled("Width"))
                {
                    shown.Add(pdc["Width"]);
                }
                if (item.Visibles.IsEnabled("X"))
                {
                    shown.Add(pdc["X"]);
                }
                if (item.Visibles.IsEnabled("Y"))
                {
                    shown.Add(pdc["Y"]);
                }
                if (item.Visibles.IsEnabled("Caption"))
                {
                    shown.Add(pdc["Caption"]);
                }
                if (item.Visibles.IsEnabled("Fonttype"))
                {
                    shown.Add(pdc["Fonttype"]);
                }
                if (item.Visibles.IsEnabled("HorizontalAlign"))
                {
                    shown.Add(pdc["HorizontalAlign"]);
                }
                if (item.Visibles.IsEnabled("VerticalAlign"))
                {
                    shown.Add(pdc["VerticalAlign"]);
                }
                if (item.Visibles.IsEnabled("Frame"))
                {
                    shown.Add(pdc["Frame"]);
                }
                if (item.Visibles.IsEnabled("FontSize"))
                {
                    shown.Add(pdc["FontSize"]);
                }
                if (item.Visibles.IsEnabled("BarcodeType"))
                {
                    shown.Add(pdc["BarcodeType"]);
                }
                if (item.Visibles.IsEnabled("Shape"))
                {
                    shown.Add(pdc["Shape"]);
                }
                if (item.Visibles.IsEnabled("StrikeOut"))
                {
                    shown.Add(pdc["StrikeOut"]);
                }
                if (item.Visibles.IsEnabled("Font"))
                {
                    shown.Add(pdc["Font"]);
                }
                if (item.Visibles.IsEnabled("Fill"))
                {
                    shown.Add(pdc["Fill"]);
                }
                if (item.Visibles.IsEnabled("ShapeEddy"))
                {
                    shown.Add(pdc["ShapeEddy"]);
                }
                if (item.Visibles.IsEnabled("Twodimensioncode"))
                {
                    shown.Add(pdc["Twodimensioncode"]);
                }
                if (item.Visibles.IsEnabled("Xgtwodimensioncodever"))
                {
                    shown.Add(pdc["Xgtwodimensioncodever"]);
                }
                if (item.Visibles.IsEnabled("Xgtwodimensioncodesize"))
                {
                    shown.Add(pdc["Xgtwodimensioncodesize"]);
                }
                if (item.Visibles.IsEnabled("Monthformat"))
                {
                    shown.Add(pdc["Monthformat"]);
                }
                if (item.Visibles.IsEnabled("HoursClock"))
                {
                    shown.Add(pdc["HoursClock"]);
                }
                if (item.Visibles.IsEnabled("TextSplitChar"))
                {
                    shown.Add(pdc["TextSplitChar"]);
                }
                if (item.Visibles.IsEnabled("BarcodeHeight"))
                    shown.Add(pdc["BarcodeHeight"]);
                #endregion
                return new PropertyDescriptorCollection(shown.ToArray());
            }
        }

        /// <summary>
        /// Looks up the grid description in the current language's ini file, under section "SR"
        /// with the given key. When the key is missing, it falls back to the base description,
        /// which this constructor leaves empty.
        /// </summary>
        public class SRDescriptionAttribute : DescriptionAttribute
        {
            private string DescriptionKey = "";
            velveRex.Class.inifiles languageFile = null;
            public SRDescriptionAttribute(string descriptionKey)
            {
                DescriptionKey = descriptionKey;
                // The language file is chosen when the attribute is constructed, from the current
                // language setting at that moment.
                languageFile = new velveRex.Class.inifiles(velveRex.Class.PublicDefine.CurrentlyLanguage);
            }
            public override string Description
            {
                get
                {
                    return languageFile.IniReadValue("SR", DescriptionKey, base.Description);
                }
            }
        }

    }
}
