/*
 * Draws and prints a grid of two-part keys, each with its own captions, codes, prices, fonts and
 * colors. PanelLayout builds one ButtonLayout per cell in row-major order from its row, column,
 * size and spacing settings, and any change to these rebuilds all keys. LoadFromDb then fills the
 * keys in order from the rows of a table. Dragging with the left mouse button sets start and end
 * points, and each change of the end point reselects the keys the drag rectangle touches and
 * repaints. OnPaint draws the keys with row and column numbers in the margin, and Preprint draws
 * them at millimetre positions for printing on one sheet or split over two.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.IO;
using velveRex.Class;

namespace velveRex.Controls
{
    public struct ButtonLayoutData
    {
        string lfcode;
        string name;
        double price;

        public string LfCode
        {
            get { return this.lfcode; }
            set { this.lfcode = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public Double Price
        {
            get { return this.price; }
            set { this.price = value; }
        }

        public ButtonLayoutData(string lfcode, string name, double price)
        {
            this.lfcode = lfcode;
            this.name = name;
            this.price = price;
        }


    }

    /// <summary>
    /// One key. When IsLine is set it is split into an upper and a lower half, each drawn with its
    /// own caption, font and colors; otherwise only the upper caption or a picture is shown.
    /// </summary>
    public class ButtonLayout
    {
        /// <summary>
        /// Path of a picture file. It is null by default, which File.Exists treats as missing, so a
        /// key with no picture set shows its caption.
        /// </summary>
        string backBmp;
        Rectangle bounds;
        int columnIndex;
        double downprice;
        string downcaption;
        string downcode;
        Color downbackcolor = Color.White;
        Color downfontcolor = Color.Black;
        Font downfont = new Font("Arial", 12, FontStyle.Regular);
        int index;
        int rowIndex;
        bool selected;
        string upcaption;
        string upcode;
        double upprice;
       
        Color upbackcolor = Color.White;
        Color upfontcolor = Color.Black;
        Font upfont = new Font("Arial", 12, FontStyle.Regular);

        int uptypeindex = 0;
        int downtypeindex = 0;
        bool isLine = false;

       
        /// <summary>
        /// Paints the key at its own Bounds for the on-screen grid. A selected key is filled wholly
        /// with light steel blue, which hides both half colors. For a split key of height 50, each
        /// half is 25 high and the orange divider is drawn at Top + 25.
        /// </summary>
        public void Paint(Graphics graphics)
        {
            Rectangle rectBounds = Bounds;
            Point s = new Point(rectBounds.Left, ((rectBounds.Bottom - rectBounds.Top) / 2 + rectBounds.Top));
            Point p = new Point(rectBounds.Right, ((rectBounds.Bottom - rectBounds.Top) / 2 + rectBounds.Top));
            Brush upBackForeBrush = new SolidBrush(UpBackColor);
            Brush downBackForeBrush = new SolidBrush(DownBackColor);
            Brush upFontBrush = new SolidBrush(UpFontColor);
            Brush downFontBrush = new SolidBrush(DownFontColor);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            if (isLine)
            {
                Rectangle upRect = new Rectangle(rectBounds.X, rectBounds.Y, rectBounds.Width, rectBounds.Height / 2);
                Rectangle downRect = new Rectangle(upRect.X, upRect.Bottom, upRect.Width, upRect.Height);
                if (Selected == true)
                {
                    graphics.FillRectangle(Brushes.LightSteelBlue, rectBounds);
                }
                else
                {
                    graphics.FillRectangle(upBackForeBrush, upRect);
                    graphics.FillRectangle(downBackForeBrush, downRect);
                }
                Pen pen = new Pen(Color.DarkOrange, 1);
                graphics.DrawLine(pen, s, p);
                pen.Dispose();
                graphics.DrawString(upcaption, upfont, upFontBrush, upRect, stringFormat);
                graphics.DrawString(downcaption, downfont, downFontBrush, downRect, stringFormat);
            }
            else
            {
                if (Selected == true)
                {
                    graphics.FillRectangle(Brushes.LightSteelBlue, rectBounds);
                }
                else
                {
                    graphics.FillRectangle(upBackForeBrush, rectBounds);
                }
                // A picture replaces the upper caption only on keys that are not split. It is used
                // only when the file exists at paint time, and is released after drawing.
                if (backBmp != "" && File.Exists(backBmp))
                {
                    using (Bitmap objBmp = new Bitmap(backBmp))
                        graphics.DrawImage(objBmp, rectBounds);
                }
                else
                {
                    graphics.DrawString(upcaption, upfont, upFontBrush, rectBounds, stringFormat);
                }
            }
            upBackForeBrush.Dispose();
            downBackForeBrush.Dispose();
            upFontBrush.Dispose();
            downFontBrush.Dispose();
            stringFormat.Dispose();

            // The frame starts one pixel inside the key's top-left corner.
            Rectangle rect = new Rectangle(rectBounds.X + 1, rectBounds.Y + 1, rectBounds.Width - 1, rectBounds.Height - 1);
            graphics.DrawRectangle(Pens.Goldenrod, rect);
        }

        /// <summary>
        /// Paints the key into a given rectangle; Preprint calls it with isPrint true. Unlike the
        /// screen overload, a key is drawn split only when DownCaption is not null, the divider is
        /// black, and the goldenrod frame is left out when printing.
        /// </summary>
        public void Paint(Graphics graphics,Rectangle rectBounds,bool isPrint=false)
        {
            Point s = new Point(rectBounds.Left, ((rectBounds.Bottom - rectBounds.Top) / 2 + rectBounds.Top));
            Point p = new Point(rectBounds.Right, ((rectBounds.Bottom - rectBounds.Top) / 2 + rectBounds.Top));
            Brush upBackForeBrush = new SolidBrush(UpBackColor);
            Brush downBackForeBrush = new SolidBrush(DownBackColor);
            Brush upFontBrush = new SolidBrush(UpFontColor);
            Brush downFontBrush = new SolidBrush(DownFontColor);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            if (isLine && downcaption!=null)
            {
                Rectangle upRect = new Rectangle(rectBounds.X, rectBounds.Y, rectBounds.Width, rectBounds.Height / 2);
                Rectangle downRect = new Rectangle(upRect.X, upRect.Bottom, upRect.Width, upRect.Height);
                if (Selected == true)
                {
                    graphics.FillRectangle(Brushes.LightSteelBlue, rectBounds);
                }
                else
                {
                    graphics.FillRectangle(upBackForeBrush, upRect);
                    graphics.FillRectangle(downBackForeBrush, downRect);
                }
                Pen pen = new Pen(Color.Black, 1);
                graphics.DrawLine(pen, s, p);
                pen.Dispose();
                graphics.DrawString(upcaption, upfont, upFontBrush, upRect, stringFormat);
                graphics.DrawString(downcaption, downfont, downFontBrush, downRect, stringFormat);
            }
            else
            {
                if (Selected == true)
                {
                    graphics.FillRectangle(Brushes.LightSteelBlue, rectBounds);
                }
                else
                {
                    graphics.FillRectangle(upBackForeBrush, rectBounds);
                }
                if (backBmp != "" && File.Exists(backBmp))
                {
                    using (Bitmap objBmp = new Bitmap(backBmp))
                        graphics.DrawImage(objBmp, rectBounds);
                }
                else
                {
                    graphics.DrawString(upcaption, upfont, upFontBrush, rectBounds, stringFormat);
                }
            }
            upBackForeBrush.Dispose();
            downBackForeBrush.Dispose();
            upFontBrush.Dispose();
            downFontBrush.Dispose();
            stringFormat.Dispose();
            
            if (isPrint == false)
            {
                graphics.DrawRectangle(Pens.Goldenrod, rectBounds);
            }
        }

        public string BackBmp
        {
            get { return backBmp; }
            set { backBmp = value; }
        }


        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public int ColumnIndex
        {
            get { return columnIndex; }
            set { columnIndex = value; }
        }

        public Color DownBackColor
        {
            get { return downbackcolor; }
            set { downbackcolor = value; }
        }

        public string DownCaption
        {
            get { return downcaption; }
            set { downcaption = value; }
        }

        public string DownCode
        {
            get { return downcode; }
            set { downcode = value; }
        }

        public Font DownFont
        {
            get { return downfont; }
            set { downfont = value; }
        }

        public Color DownFontColor
        {
            get { return downfontcolor; }
            set { downfontcolor = value; }
        }

        public double DownPrice
        {
            get { return this.downprice; }
            set { this.downprice = value; }
        }

        public int DownTypeIndex
        {
            get { return this.downtypeindex; }
            set { this.downtypeindex = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public bool IsLine
        {
            get { return this.isLine; }
            set { this.isLine = value; }
        }

        public int RowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }



        public Color UpBackColor
        {
            get { return upbackcolor; }
            set { upbackcolor = value; }
        }

        public string UpCaption
        {
            get { return upcaption; }
            set { upcaption = value; }
        }

        public string UpCode
        {
            get { return upcode; }
            set { upcode = value; }
        }

        public Font UpFont
        {
            get { return upfont; }
            set { upfont = value; }
        }

        public Color UpFontColor
        {
            get { return upfontcolor; }
            set { upfontcolor = value; }
        }

        public double UpPrice
        {
            get { return this.upprice; }
            set { this.upprice = value; }
        }

        public int UpTypeIndex
        {
            get { return this.uptypeindex; }
            set { this.uptypeindex = value; }
        }
    }

    public class ButtonLayoutCollection : System.Collections.Generic.List<ButtonLayout>
    {
    }

    /// <summary>
    /// A key grid control. Keys begin kboffSet pixels from the left and the top, which leaves a
    /// margin where OnPaint writes the row and column numbers.
    /// </summary>
    public class PanelLayout : UserControl
    {
        Size buttonBounds;
        ButtonLayoutCollection buttons;
        Point endPoint;
        ButtonLayoutCollection selectedButtons;
        Point startPoint;


        int buttonHeight = 50;
        int buttonWidth = 50;
        int columnsCount = 4;
       
        /// <summary>
        /// Key indexes listed through InvalidVal; SetInvalidList fills the unused slots with 255.
        /// </summary>
        int[] InvalidList = new int[100];

        int offset = 2;
        int rowsCount = 3;

        int kboffSet = 30;
        public int KbOffSet { get { return kboffSet; } set { kboffSet = value; } }

        /// <summary>
        /// Scratch 30 by 30 rectangle that OnPaint reuses for each margin number and line; its
        /// position changes during every paint.
        /// </summary>
        Rectangle psRect = new Rectangle(0, 0, 30, 30);
        

        /// <summary>
        /// Reads a device capability of a display context; MillimetersToPixelsWidth uses it.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr DC, int Index);

        /// <summary>
        /// User painting with double buffering keeps drag repaints from flickering. The keys must
        /// exist before the first paint, since OnPaint walks the buttons list.
        /// </summary>
        public PanelLayout()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            RefreshButtons();
            // No key is invalid until InvalidVal is set.
            SetInvalidList(string.Empty);
        }

        /// <summary>
        /// Returns -1 when the index appears in the invalid list and 0 otherwise. After
        /// SetInvalidList("3,7"), keys 3 and 7 give -1; because cleared slots hold 255, index 255
        /// also gives -1.
        /// </summary>
        public int GetValidIndex(int index)
        {
            for (int i = 0; i < InvalidList.Length; i++)
                if (InvalidList[i] == index) return -1;

            return 0;
        }

        /// <summary>
        /// Row i of the table fills key i, so rows must come in the row-major key order that
        /// RefreshButtons creates, and a table with more rows than keys throws
        /// ArgumentOutOfRangeException. Each half needs all of its columns; an empty or non-numeric
        /// value makes Convert throw and stops the load part-way.
        /// </summary>
        public void LoadFromDb(DataTable tb)
        {
            for (int i = 0; i < tb.Rows.Count; i++)
            {
                DataRow row = tb.Rows[i];
                string fname = (row["UpFontName"].ToString());
                // Font style is stored as the integer value of the FontStyle flags, so 3 means
                // bold and italic.
                int fsize = Convert.ToInt32(row["UpFontSize"].ToString());
                int fstyle = Convert.ToInt32(row["UpStyle"].ToString());
                int fcolor = Convert.ToInt32(row["Upfcolor"].ToString());
                int bcolor = Convert.ToInt32(row["Upbcolor"].ToString());

                System.Drawing.Font ft = new System.Drawing.Font(fname, fsize, (FontStyle)fstyle);
                buttons[i].UpCaption = row["UpCaption"].ToString();
                buttons[i].UpCode = row["UpCode"].ToString();
                buttons[i].UpPrice = Convert.ToDouble(row["UpPrice"].ToString());
                buttons[i].UpFont = ft;
                // Colors are stored as 32-bit ARGB integers; -1 is opaque white.
                buttons[i].UpFontColor = Color.FromArgb(fcolor);
                buttons[i].UpBackColor = Color.FromArgb(bcolor);

                fname = (row["DownFontName"].ToString());
                fsize = Convert.ToInt32(row["DownFontSize"].ToString());
                fstyle = Convert.ToInt32(row["Downstyle"].ToString());
                fcolor = Convert.ToInt32(row["Downfcolor"].ToString());
                bcolor = Convert.ToInt32(row["Downbcolor"].ToString());

                ft = new System.Drawing.Font(fname, fsize, (FontStyle)fstyle);
                buttons[i].DownCaption = row["DownCaption"].ToString();
                buttons[i].DownCode = row["DownCode"].ToString();
                buttons[i].DownPrice = Convert.ToDouble(row["DownPrice"].ToString());
                buttons[i].DownFont = ft;
                buttons[i].DownFontColor = Color.FromArgb(fcolor);
                buttons[i].DownBackColor = Color.FromArgb(bcolor);

                buttons[i].UpTypeIndex = Convert.ToInt32(row["uptypeindex"].ToString());
                buttons[i].DownTypeIndex = Convert.ToInt32(row["downtypeindex"].ToString());

                // Only the exact text "1" marks a split key; any other value, including "True",
                // clears it.
                if (row["isline"].ToString() == "1")
                {
                    buttons[i].IsLine = true;
                }
                else
                {
                    buttons[i].IsLine = false;
                }
            }
        }

        

        /// <summary>
        /// Converts millimetres to hundredths of an inch: 25.4 mm gives 100, and 10 mm gives
        /// Math.Round(39.37) = 39.
        /// </summary>
        public int LogX(double x, Graphics e)
        {
            float logX = 100;
            return Convert.ToInt32(Math.Round((x / 25.4) * logX));
        }

        /// <summary>
        /// Same conversion for vertical lengths, giving the same result as LogX for the same value.
        /// </summary>
        public int LogY(double y, Graphics e)
        {
            float logY = 100;
            return Convert.ToInt32(Math.Round((y / 25.4) * logY));
        }

        /// <summary>
        /// Pixels per millimetre come from the display's width in pixels (HORZRES, index 8) over
        /// its width in millimetres (HORZSIZE, index 4). For 1920 pixels over 508 mm, 10 mm gives
        /// 1920 / 508 × 10 + 0.5 ≈ 38.3. A Panel is created only to get a window handle for the
        /// display context.
        /// </summary>
        public static double MillimetersToPixelsWidth(double length)
        {
            Panel panel = new Panel();
            Graphics graphics = Graphics.FromHwnd(panel.Handle);
            IntPtr dc = graphics.GetHdc();
            int widthMm = GetDeviceCaps(dc, 4);
            int widthPixels = GetDeviceCaps(dc, 8);
            graphics.ReleaseHdc(dc);
            return ((double)widthPixels / (double)widthMm) * length + 0.5;
        }

        /// <summary>
        /// StartPoint must be set first, because the EndPoint setter reselects using both points. A
        /// click without a drag makes a zero-size rectangle, which still selects the key it lies
        /// strictly inside, since IntersectsWith compares edges strictly. If the point equals the
        /// previous end point, the setter does nothing and the old selection stays.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
            
                StartPoint = e.Location;
                EndPoint = e.Location;
            }
           
        }

        /// <summary>
        /// Each move with the left button held resizes the drag rectangle, which reselects the keys
        /// and repaints.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                EndPoint = e.Location;
            }
          
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
            }
        }

        /// <summary>
        /// Writes a number centered in a margin cell in bold 11-point Arial.
        /// </summary>
        private void PaintStringValue(Graphics g, Rectangle rect, string text)
        {
            using (Font font = new Font("Arial", 11, FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(Color.Black))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(text, font, brush, rect, format);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            //paint buttons
            foreach (ButtonLayout button in this.buttons)
            {

                button.Paint(e.Graphics);
            }
            //painting row index
            Pen pen = new Pen(Color.FromName("AppWorkspace"), 1);

            for (int i = 0; i < this.rowsCount; i++)
            {
                this.psRect.X = 0;
                // Each row number is a 30-pixel box centered on its row. With the defaults (height
                // 50, offset 2, kboffSet 30), row 1 spans 30 to 80, and its box starts at 30 + 25
                // − 15 = 40.
                this.psRect.Y = kboffSet+(this.buttonBounds.Height + this.offset) * i + this.buttonBounds.Height / 2 - 15;
                this.PaintStringValue(e.Graphics, this.psRect, (i + 1).ToString());


                this.psRect.X = 0;
                // A short tick marks the top of each row in the left margin; the line drawn after
                // the loop closes the last row.
                this.psRect.Y = kboffSet + (this.buttonBounds.Height + this.offset) * i;
                e.Graphics.DrawLine(pen,new Point(this.psRect.X,this.psRect.Y),new Point(kboffSet,this.psRect.Y));
                

            }
            this.psRect.X = 0;
            this.psRect.Y = kboffSet + (this.buttonBounds.Height + this.offset) * this.rowsCount;

            e.Graphics.DrawLine(pen, new Point(this.psRect.X, this.psRect.Y), new Point(kboffSet, this.psRect.Y));

            //painting col index
            for (int i = 0; i < this.columnsCount; i++)
            {
                // Column numbers follow the same rule across the top margin, with a tick at each
                // column's left edge.
                this.psRect.X = kboffSet + (this.buttonBounds.Width + this.offset) * i + this.buttonBounds.Width / 2 - 15;
                this.psRect.Y = 0;
                this.PaintStringValue(e.Graphics, this.psRect, (i + 1).ToString());

                this.psRect.X = kboffSet + (this.buttonBounds.Width + this.offset) * i;
                this.psRect.Y = 0;
                e.Graphics.DrawLine(pen, new Point(this.psRect.X, this.psRect.Y), new Point(this.psRect.X, kboffSet));
             }
            this.psRect.X = kboffSet + (this.buttonBounds.Width + this.offset) * this.columnsCount;
            this.psRect.Y = 0;

            e.Graphics.DrawLine(pen, new Point(this.psRect.X, this.psRect.Y), new Point(this.psRect.X, kboffSet));
            pen.Dispose();
        }

        /// <summary>
        /// Prints the keys for one sheet. Positions are millimetres from the sheet origin plus the
        /// icon offset, turned into hundredths of an inch by LogX and LogY. Each cell is Iconwidth
        /// by Iconheight plus one unit, so neighbouring cells overlap by one. A pageIndex of 0
        /// prints every column, 1 prints columns 0 to 4, and any other value prints columns 5 to 9.
        /// The two-page modes read key Row × 10 + col, so the list must hold at least rowsCount ×
        /// 10 keys.
        /// </summary>
        public void Preprint(Graphics e, double SheetLeft, double SheetTop, double SheetWidth, double SheetHeight, double Iconleft, double Icontop, double Iconheight, double Iconwidth,int pageIndex,bool Scale224Key=true)
        {
            double ITEMLeft = SheetLeft + Iconleft;
            double ITEMTOP = SheetTop + Icontop;

            int Row = 0;
            int col = 0;
            int index = 0;
            Pen mPen = new Pen(Color.Black, 1);

               
            int endCol = 0;
            int firstCol=0;
            // firstCol is the first column printed and endCol is one past the last.
            if(pageIndex==1)
            {
                firstCol = 0;
                endCol = 5;
            }
            else
            {
                firstCol = 5;
                endCol = 10;
            }
            for (Row = 0; Row < rowsCount; Row++)
            {
                if (pageIndex == 0)
                {
                    for (col = 0; col < columnsCount; col++)
                    {
                        // On a single page with four columns, row 1, column 2 is key 6.
                        index = Row * columnsCount + col;
                        Rectangle buttonBounds = new Rectangle(LogX(ITEMLeft + Iconwidth * col, e), LogY(ITEMTOP + Iconheight * Row, e),
                                                             LogX(Iconwidth, e) + 1, LogY(Iconheight, e) + 1);
                        buttons[index].Paint(e, buttonBounds, true);

                    }
                }
                else
                {
                    for (col = firstCol; col < endCol; col++)
                    {
                        // On page 2, endCol is 10, so both branches use row width 10. For example,
                        // row 2, column 7 gives key 27.
                        if (pageIndex == 1)
                            index = Row * 10 + col;
                        else
                            index = Row * endCol + col;
                        // Subtracting firstCol starts each half-sheet at its left edge. Column 5 on
                        // page 2 prints in the first slot.
                        Rectangle buttonBounds = new Rectangle(LogX(ITEMLeft + Iconwidth * (col-firstCol), e), LogY(ITEMTOP + Iconheight * Row, e),
                                                             LogX(Iconwidth, e) + 1, LogY(Iconheight, e) + 1);
                        buttons[index].Paint(e, buttonBounds, true);
                    }
                }
             }
            int PageLeft = LogX(SheetLeft, e);
            int PageTop = LogY(SheetTop, e);
            int PageWidth = LogX(SheetWidth, e);
            int PageHeight = LogX(SheetHeight, e);

            Rectangle r1 = new Rectangle(PageLeft, PageTop, PageWidth, PageHeight);
            // With Scale224Key set, a polyline starts 9 mm left of the top-left corner. It runs to
            // 10.5 mm left of and 5 mm below the bottom-left corner, then to 144.09 mm right of
            // the left edge and 10.5 mm below the bottom, then to 9 mm below the bottom-right
            // corner, up to the top-right corner and back to the start. Otherwise the sheet
            // rectangle is drawn.
            if (Scale224Key)
            {
                Point[] pt = new Point[6];
                pt[0].X = r1.Left - LogX(9, e);
                pt[0].Y = r1.Top;
                pt[1].X = r1.Left - LogX(10.5, e);
                pt[1].Y = r1.Bottom + LogY(5, e);
                pt[2].X = r1.Left + LogX(144.09, e);
                pt[2].Y = r1.Bottom + LogY(10.5, e);
                pt[3].X = r1.Left + PageWidth;
                pt[3].Y = r1.Top + PageHeight + LogY(9, e);
                


                pt[4].X = r1.Right;
                pt[4].Y = r1.Top;
                pt[5].X = r1.Left - LogX(9, e);
                pt[5].Y = r1.Top;
                e.DrawLines(mPen, pt);

            }
            else
            {
                e.DrawRectangle(new Pen(Color.Black, 1), r1);
            }
          
        }

        /// <summary>
        /// Rebuilds every key from scratch. Captions, prices, fonts and selection loaded earlier
        /// are lost, so LoadFromDb must run again after any change in layout.
        /// </summary>
        private void RefreshButtons()
        {
            buttonBounds = new Size(buttonWidth, buttonHeight);
            buttons = new ButtonLayoutCollection();
            selectedButtons = new ButtonLayoutCollection();

            for (int i = 0; i < rowsCount; i++)
                for (int j = 0; j < columnsCount; j++)
                {
                    ButtonLayout buttonLayout = new ButtonLayout();
                    // Positions are in the control's own coordinates, as painting and the mouse use.
                    buttonLayout.Bounds = new Rectangle(
                        kboffSet + (this.buttonBounds.Width + this.offset) * j,
                        kboffSet + (this.buttonBounds.Height + this.offset) * i,
                        this.buttonBounds.Width,
                        this.buttonBounds.Height
                        );
                    Buttons.Add(buttonLayout);
                }
        }

        /// <summary>
        /// Normalizes the two drag points so the rectangle has no negative size, whichever way the
        /// mouse moved: dragging from (100,80) to (40,20) gives left 40, top 20, width 60 and
        /// height 60. Every key is either set or cleared, and SelectedButtons is rebuilt in key
        /// order.
        /// </summary>
        private void RefreshButtonStatus()
        {
            int l = Math.Min(this.startPoint.X, this.endPoint.X);
            int t = Math.Min(this.startPoint.Y, this.endPoint.Y);
            int w = Math.Abs(this.startPoint.X - this.endPoint.X);
            int h = Math.Abs(this.startPoint.Y - this.endPoint.Y);
            Rectangle rect = new Rectangle(l, t, w, h);

            this.selectedButtons.Clear();

           
            
            foreach (ButtonLayout button in this.Buttons)
            {

                if (button.Bounds.IntersectsWith(rect))
                {
                    button.Selected = true;
                    this.selectedButtons.Add(button);

                }
                else
                    button.Selected = false;
            }
           
        }

        /// <summary>
        /// Parses a comma-separated list of key indexes such as "3,7,12". Every slot is reset to
        /// 255 first, so an empty string leaves no listed key below 255. Splitting an empty string
        /// gives one empty piece, which is why the parse is skipped for it. A non-numeric piece
        /// throws FormatException after the reset, and more than 100 pieces throw
        /// IndexOutOfRangeException.
        /// </summary>
        private void SetInvalidList(string value)
        {
            int i;


            string[] ss = value.Split(',');
            for (i = 0; i < InvalidList.Length; i++)//<---- Clear the array
                InvalidList[i] = 255;

            if (value != string.Empty)
            {
                for (i = 0; i < ss.Length; i++)
                {
                    InvalidList[i] = Convert.ToInt16(ss[i]);
                }
            }
        }

        /// <summary>
        /// Write-only. Like the other layout setters, a real change rebuilds every key, which drops
        /// loaded captions and the selection, and then repaints; an equal value does nothing.
        /// </summary>
        public int ButtonHeight
        {
            set
            {
                if (this.buttonHeight != value)
                {
                    this.buttonHeight = value;
                    RefreshButtons();
                    this.Invalidate();
                }
            }
        }

        public ButtonLayoutCollection Buttons
        {
            get { return this.buttons; }
        }

        public int ButtonWidth
        {
            get { return this.buttonWidth; }
            set
            {
                if (this.buttonWidth != value)
                {
                    this.buttonWidth = value;
                    RefreshButtons();
                    this.Invalidate();
                }
            }
        }

        public int ColumnsCount
        {
            get { return this.columnsCount; }
            set
            {
                if (this.columnsCount != value)
                {
                    this.columnsCount = value;
                    RefreshButtons();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// A new end point reselects the keys against StartPoint and repaints; setting the same
        /// point does nothing.
        /// </summary>
        public Point EndPoint
        {
            get { return this.endPoint; }
            set
            {
                if (this.endPoint != value)
                {
                    this.endPoint = value;
                    RefreshButtonStatus();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The new keyword hides Control.Height only when the control is referenced as PanelLayout.
        /// A change through that reference also rebuilds the keys, even though their positions come
        /// from the key settings and not from the control's size.
        /// </summary>
        public new int Height
        {
            get { return base.Height; }
            set
            {
                if (base.Height != value)
                {
                    base.Height = value;
                    RefreshButtons();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Write-only; the list is parsed at once, so a bad value throws here.
        /// </summary>
        public string InvalidVal
        {
            set
            {
                SetInvalidList(value);
                this.Invalidate();
            }
        }

        public int OffSet
        {
            get { return this.offset; }
            set
            {
                if (this.offset != value)
                {
                    this.offset = value;
                    RefreshButtons();
                    this.Invalidate();
                }
            }
        }

        public int RowsCount
        {
            get { return this.rowsCount; }
            set
            {
                if (this.rowsCount != value)
                {
                    this.rowsCount = value;
                    RefreshButtons();
                    this.Invalidate();
                }
            }
        }

        
        public ButtonLayoutCollection SelectedButtons
        {
            get { return this.selectedButtons; }
        }

        /// <summary>
        /// Setting the start point alone does not reselect; the selection changes only through
        /// EndPoint.
        /// </summary>
        public Point StartPoint
        {
            get { return this.startPoint; }
            set { this.startPoint = value; }
        }

        public new int Width
        {
            get { return base.Width; }
            set
            {
                if (base.Width != value)
                {
                    base.Width = value;
                    RefreshButtons();
                    this.Invalidate();
                }
            }
        }
    }
}
