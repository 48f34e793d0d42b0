/*
 * A Windows Forms control for laying out label elements (EditorItem objects held in an EditorItems
 * list) on a canvas, where the user selects them with the mouse, moves them, resizes them by their
 * corner handles, nudges them with the arrow keys and aligns them. The mouse handlers share a set
 * of fields: OnMouseDown picks curItem and sets startPoint, OnMouseMove records endPoint and sets
 * isMove and isAdjust, OnPaint draws previews from those fields, and OnMouseUp commits the move or
 * resize and resets the flags. Every layout change made through the keyboard, Delete or a drag
 * calls SaveUndoState first, so UndoManager can step back to the state just before it. Layouts are
 * saved either as text (a comma-separated header line, then one line per element) or as a binary
 * package. The package holds a version block, a header, 32-byte records padded to 1024 bytes, a
 * one-bit-per-pixel bitmap padded to 65536 bytes, the same text lines and a final zero padding.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using velveRex.Class;
using Environment = System.Environment;
using Lyquidity.UtilityLibrary.Controls;
using Point = System.Drawing.Point;



namespace Class
{
    /// <summary>
    /// Raised by OnDoubleClick with this control as sender and the first element of the current
    /// selection.
    /// </summary>
    public delegate void PrintOnDoubleClick(object sender, EditorItem item);

    /// <summary>
    /// labelitems holds every element on the label and selectitems holds the selected subset; both
    /// are changed only by the public methods and the mouse and key handlers below.
    /// </summary>
    public class labeleditor : UserControl
    {
        #region Event definition
        /// <summary>
        /// 对齐触发事件
        /// </summary>
        public EventHandler OnAlign;
        /// <summary>
        /// 复制标签触发事件
        /// </summary>
        public EventHandler OnCopyElement;
        /// <summary>
        /// 删除对象触发事件
        /// </summary>
        public EventHandler OnDelete;
        /// <summary>
        /// 对象Edit触发事件
        /// </summary>
        public EventHandler OnEditElement;
        /// <summary>
        /// 鼠标移到空白处触发事件
        /// </summary>
        public EventHandler Onemptyclick;
        /// <summary>
        /// 对象刷新触发事件
        /// </summary>
        public EventHandler OnLabelRefresh;
        /// <summary>
        /// 新增标签触发事件
        /// </summary>
        public EventHandler OnNewElement;
        /// <summary>
        /// 粘贴标签触发事件
        /// </summary>
        public EventHandler OnPasteElement;
        /// <summary>
        /// Called on every mouse move with the pointer position in control coordinates, whether or
        /// not a button is held.
        /// </summary>
        public PrintOnPoint OnPoint;
        /// <summary>
        /// Called after a drag ends with the rectangle spanned by the drag, and after Delete with a
        /// null sender and an all-zero rectangle.
        /// </summary>
        public PrintOnSelectCtl OnSelectCtl;
        /// <summary>
        /// Called with the element hit by a left press, or with the element made the sole selection
        /// by SetLabelItem.
        /// </summary>
        public EventHandler OnSelectLabel;
        /// <summary>
        /// Receives the undo manager's Onundo calls through undoManager_Onundo, and one uoNULL call
        /// from InitLabel.
        /// </summary>
        public UndoEvent Onundo;
        public PrintOnDoubleClick PrDoubleClick;
        #endregion

        /// <summary>
        /// XML数据包
        /// </summary>
        private XmlDataWRer xmlwr = new XmlDataWRer();

        #region variant
        /// <summary>
        /// 标签底图
        /// </summary>
        private string backgroundfile="";
        /// <summary>
        /// Elements put here by CopyLabel and read back by PasteLabel.
        /// </summary>
        private EditorItems clipboard = new EditorItems();
        /// <summary>
        /// Current coordinate scale; the Coefficient setter divides by it, so it must never be set
        /// to 0.
        /// </summary>
        private int coefficient = 1;
        /// <summary>
        /// Element hit by the last left press, or null when that press hit empty space, which turns
        /// the drag into a rubber-band selection in OnMouseUp. OnMouseUp does not reset it, so its
        /// resize handles stay active for hovering after the release.
        /// </summary>
        private EditorItem curItem = null;
        /// <summary>
        /// Resize handle under the pointer, found in OnMouseMove while no element press is in
        /// progress; its Index selects the branch in DrawVirtualRect and it is reset on every mouse
        /// up.
        /// </summary>
        private labelcorneritem curlabelcorner = null;
        /// <summary>
        /// Last pointer position while inside the control, used for the crosshair lines drawn by
        /// DrawMoveLine.
        /// </summary>
        private Point CurPoint = new Point(0, 0);
        private Element elelabels = new Element();
        private QuanotraEncoding encoding = new QuanotraEncoding();
        /// <summary>
        /// Current drag position, updated only while the left button is held; the drag offset is
        /// endPoint minus startPoint.
        /// </summary>
        private Point endPoint = new Point(0, 0);
        private RulerControl vRule = null;
        private RulerControl hRule = null;
        /// <summary>
        /// Set when a left-button drag moves while the cursor is one of the sizing cursors, meaning
        /// the press landed on a resize handle; OnMouseUp then resizes curItem instead of moving
        /// the selection.
        /// </summary>
        private bool isAdjust = false;
        /// <summary>
        /// Set by the Control key going down and cleared when it goes up; while set, a left press
        /// keeps the existing selection and the arrow keys change size instead of position.
        /// </summary>
        private bool isCtrl = false;
        /// <summary>
        /// True only while the pointer is inside the control; it gates both the crosshair drawing
        /// and the CurPoint updates.
        /// </summary>
        private bool IsDraw = false;
        /// <summary>
        /// Set only by a left press on an element and cleared on release; while set, OnMouseMove
        /// leaves the cursor unchanged, so a sizing cursor chosen before the press still marks the
        /// drag as a resize.
        /// </summary>
        private bool isMousedown = false;
        /// <summary>
        /// Set by any mouse move with the left button held; OnPaint uses it to draw previews and
        /// OnMouseUp uses it to commit the drag.
        /// </summary>
        private bool isMove = false;
        private bool isAppend = false;
        private EditorItems labelitems = new EditorItems();
        private LEContextMenuStrip leContextMenuStrip = null;
        /// <summary>
        /// Size in bytes of the binary header block and of each element record in the package.
        /// </summary>
        private int package_db_len = 0x20;
        private EditorItems selectitems = new EditorItems();
        /// <summary>
        /// Point of the last left press; both the preview offsets and the final offsets are
        /// measured from it.
        /// </summary>
        private Point startPoint = new Point(0, 0);
        public UndoManager undoManager = new UndoManager();
        #endregion

        /// <summary>
        /// Off-screen bitmap that each paint draws into; it is kept across paints and made again
        /// only when the control size changes.
        /// </summary>
        Bitmap backBuffer = null;
        #region public method
        /// <summary>
        /// Connects the element list's refresh to a repaint and routes the undo manager's and
        /// context menu's callbacks to this control's handlers. It calls Execute on the menu
        /// wrapper before its Menu is taken as the control's context menu.
        /// </summary>
        public labeleditor()
        {
            DoubleBuffered = true;
            elelabels.LoadLanguage();
            labelitems.OnRefresh+=new EventHandler(labelitems_OnRefresh);
            undoManager.Onundo = new UndoEvent(undoManager_Onundo);
            leContextMenuStrip = new LEContextMenuStrip();
            leContextMenuStrip.OnNewElement = new EventHandler(leContextMenuStrip_OnNewElement);
            leContextMenuStrip.OnEditElement = new EventHandler(leContextMenuStrip_OnEditElement);
            leContextMenuStrip.OnCopyElement = new EventHandler(leContextMenuStrip_OnCopyElement);
            leContextMenuStrip.OnPasteElement = new EventHandler(leContextMenuStrip_OnPasteElement);
            leContextMenuStrip.OnDelete = new EventHandler(leContextMenuStrip_OnDelete);
            leContextMenuStrip.Execute();
            ContextMenuStrip = leContextMenuStrip.Menu;
        }

        public void SetAppend(bool f)
        {
            isAppend = f;
        }
        /// <summary>
        /// 增加
        /// </summary>
        public EditorItem Add()
        {
            // Each new element starts at position and size zero and is hooked to repaint the
            // control; callers then either set its fields, as AddLabel does, or fill it from a
            // text line with unexecute.
            EditorItem item= labelitems.AddItem(0, 0, 0, 0, 0);
            item.OnRefresh+=new EventHandler(labelitems_OnRefresh);
            return item;
        }
        /// <summary>
        /// 从文件在载入
        /// </summary>
        /// <param name="filename">SD卡文件名</param>
        public void UnPackageM3Data(string filename, LoadDataOption Mode)
        {
            
            // The list is emptied before the file is opened, so a file that cannot be opened
            // leaves the editor with no elements.
            labelitems.Clear();
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                {
                    bool headerRead = false;
                    // The first 0x10000 characters, the binary part, are skipped. The rest is
                    // split on CR, LF and NUL with empty pieces dropped, so the zero padding
                    // yields no lines.
                    string text = sr.ReadToEnd().Substring(0x10000);
                    // Any exception while reading the elements ends the load silently and keeps
                    // the elements read up to that point.
                    try
                    {
                        string[] lines = text.Split(new char[] { '\x000d', '\x000a', '\0' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lines.Length; i++)
                        {
                            string line = lines[i];
                            if (line.Length > 0)
                            {
                                // The first non-empty line is the header written by
                                // packageheaddata; it sets the control size, the print settings
                                // and the background image.
                                if (!headerRead)
                                {
                                    unpackageheaddata(line);
                                    headerRead = true;
                                }
                                else
                                {
                                    // In loHEAD mode loading stops at the first element line, so
                                    // only the header is applied and the list stays empty.
                                    if (Mode == LoadDataOption.loHEAD)
                                    {
                                        return;
                                    }
                                    Add().unexecute(line);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// 增加标签
        /// </summary>
        /// <param name="id">标签ID</param>
        /// <param name="propertyId">二次额外增加ID</param>
        /// <param name="type">标签所在区域</param>
        /// <param name="x">标签出现的横坐标位置</param>
        /// <param name="y">标签出现的纵坐标位置</param>
        /// <param name="width">标签宽度(条码有效)</param>
        /// <param name="height">标签高度(条码有效)</param>
        /// <param name="Visibles">标签属性</param>
        /// <param name="DisplayName">标签前缀显示文字</param>
        /// <param name="Caption">标签显示文字</param>
        /// <param name="LabelOption">标签存储数据类型</param>
        public EditorItem AddLabel(int id,int propertyId,int type, int x, int y, int width, int height, PropertyPeriods Visibles, string DisplayName, string Caption,LabelDataOption LabelOption)
        {
            // An id that already exists is returned unchanged, except id 7031, for which a new
            // element is always added, so any number of elements with that id can exist.
            EditorItem eitem = labelitems.IndexOf(id);
            if (eitem == null)
            {
                eitem = Add();
                eitem.Id = id;
                eitem.Property2 = propertyId;
                // Elements with id 7031 always get width 200, whatever width is passed.
                if (eitem.Id == 7031)
                {
                    eitem.SetRect(x, y, 200, height);
                }
                else
                eitem.SetRect(x, y, width, height);                
                eitem.Visibles = Visibles;
                // The parameters are stored crosswise: DisplayName goes to Caption, and Caption
                // goes to both DisplayName and Name.
                eitem.Caption = DisplayName;
                eitem.Labeloption = LabelOption;
                eitem.DisplayName = Caption;
                eitem.Name = Caption;
                eitem.Type = type;
            }
            else
            if (eitem.Id == 7031)
            {
                eitem = Add();
                eitem.Id = id;
                eitem.Property2 = propertyId;
                eitem.SetRect(x, y, 200, height);
                eitem.Visibles = Visibles;
                eitem.Caption = DisplayName;
                eitem.Labeloption = LabelOption;
                eitem.DisplayName = Caption;
                eitem.Name = Caption;
                eitem.Type = type;
            }
            return eitem;
        }
        /// <summary>
        /// Applies one step to every selected element. Left and Right change X, or Width while Ctrl
        /// is held, and Up and Down change Y, or Height. Callers pass a negative step for Left and
        /// Up, so Ctrl+Right with step 1 widens each selected element by one pixel. Any other key
        /// changes nothing.
        /// </summary>
        private void AdjustItemWithKey(int step, KeyEventArgs key)
        {
            for (int i = 0; i < selectitems.Count; i++)
            {
                switch (key.KeyCode)
                {
                    case Keys.Left:
                    case Keys.Right:
                        if (isCtrl)
                        {
                            selectitems[i].Width += step;
                        }
                        else
                        {
                            selectitems[i].X += step;
                        }
                        break;
                    case Keys.Up:
                    case Keys.Down:
                        if (isCtrl)
                        {
                            selectitems[i].Height += step;
                        }
                        else
                        {
                            selectitems[i].Y += step;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 记录当前状态,供撤销
        /// </summary>
        public void SaveUndoState()
        {
            // Called before a change is made, so that Undo returns to the layout as it was at this
            // point.
            undoManager.Record(labelitems);
        }
        /// <summary>
        /// 清除所有
        /// </summary>
        public void Clear()
        {
            // Also clears the undo history and all drag state, so no earlier curItem or handle
            // carries over into the next layout; selectitems and the clipboard are left as they
            // are.
            undoManager.Clear();
            labelitems.Clear();
            isMove = false;
            isMousedown = false;
            isAdjust = false;
            curItem = null;
            curlabelcorner = null;
        }
        /// <summary>
        /// 复制标签
        /// </summary>
        public void CopyLabel()
        {
            // The clipboard is emptied even when nothing is selected, so copying with an empty
            // selection makes the next paste add nothing.
            clipboard.Clear();
            if (selectitems.Count > 0)
            {
                for (int i = 0; i < selectitems.Count; i++)
                {
                    clipboard.Add(selectitems[i]);
                }
            }
        }
        private void DrawMoveLine(Graphics e)
        {
            // Draws the dashed crosshair through CurPoint only while the pointer is inside and the
            // label's IsShowLine setting is nonzero; OnPaint calls it after the grid and before
            // the elements.
            if ((labelitems.IsShowLine != 0) && IsDraw)
            {
                Pen p = new Pen(System.Drawing.Color.Black, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                p.Color = System.Drawing.Color.FromName("Gray");
                e.DrawLine(p, new Point(CurPoint.X, 0), new Point(CurPoint.X, Height));
                e.DrawLine(p, new Point(0, CurPoint.Y), new Point(Width, CurPoint.Y));
                Invalidate();
            }
        }

        /// <summary>
        /// Works out the rectangle the element would have if the handle in curlabelcorner were
        /// dragged to endPoint, with one case for each handle Index from 1 to 8; any other Index
        /// gives an empty rectangle at 0,0. It needs curlabelcorner to be set, which the sizing
        /// cursor that enables isAdjust guarantees.
        /// </summary>
        private Rectangle DrawVirtualRect(EditorItem item, bool commit)
        {
            int ax=0, ay=0, aw=0, ah=0;
            switch (curlabelcorner.Index)
            {
                // Handle 1 moves the top-left corner. For an item at (10,10) of size 50x20 and
                // endPoint (4,6), the width is 6+50=56 and the height 4+20=24; at endPoint (14,12)
                // they become 50-4=46 and 20-2=18.
                case 1:
                    ax=endPoint.X;
                    ay=endPoint.Y;
                    aw = Math.Abs(ax - item.X) + item.Width;
                    ah = Math.Abs(ay - item.Y) + item.Height;
                    if (ax > item.X)
                    {
                        aw = item.Width - Math.Abs(ax - item.X);
                    }
                    if (ay > item.Y)
                    {
                        ah= item.Height - Math.Abs(ay - item.Y);
                    }
                    break;
                // Handle 2 is the top edge: X and width stay, Y follows the pointer, and the
                // height shrinks or grows by the vertical distance moved.
                case 2:
                    ax = item.X;
                    ay = endPoint.Y;
                    aw = item.Width;
                    ah = item.Height- Math.Abs(ay - item.Y);
                    if (ay < item.Y) ah = Math.Abs(ay - item.Y) + item.Height;
                    break;
                // Handle 3 takes Y from the pointer and keeps X, so the width becomes the distance
                // from the left edge to the pointer; the height changes as for handle 1.
                case 3:
                    ax = item.X;
                    ay = endPoint.Y;
                    aw = Math.Abs(endPoint.X - ax);
                    ah = Math.Abs(ay - item.Y) + item.Height;
                    if (ax > item.X)
                        {
                            aw = item.Width - Math.Abs(ax - item.X);
                        }
                        if (ay > item.Y)
                        {
                            ah = item.Height - Math.Abs(ay - item.Y);
                        }
                    break;
                // Handle 4 is the left edge: X follows the pointer and the width grows when the
                // pointer is left of the item and shrinks when it is right of it.
                case 4:
                    ax = endPoint.X;
                    ay = item.Y;
                    ah = item.Height;
                    aw = Math.Abs(ax - item.X) + item.Width;
                    if (ax > item.X)
                    {
                        aw = item.Width - Math.Abs(ax - item.X);
                    }
                    break;
                // Handle 5 is the right edge. The width is the absolute distance from the left
                // edge to the pointer, so dragging past the left edge gives a positive width while
                // X stays: item X 10 with pointer X 4 gives width 6 at X 10.
                case 5:
                    ax = item.X;
                    ay = item.Y;
                    ah = item.Height;
                    aw = Math.Abs(ax - endPoint.X);
                    break;
                // Handle 6 takes X from the pointer and keeps the right edge where it was; the
                // height is the distance from the top edge to the pointer.
                case 6:
                    ay = item.Y;
                    ax = endPoint.X;
                    aw =item.X- endPoint.X + item.Width;
                    ah=Math.Abs(endPoint.Y - item.Y);
                    break;
                // Handle 7 is the bottom edge: only the height changes, to the distance from the
                // top edge to the pointer.
                case 7:
                    ax = item.X;
                    ay = item.Y;
                    aw = item.Width;
                    ah = Math.Abs(ay - endPoint.Y);
                    break;
                // Handle 8 is the bottom-right corner: with the item at (10,10) and the pointer at
                // (70,40), the result is 60 by 30.
                case 8:
                    ax = item.X;
                    ay = item.Y;
                    aw = Math.Abs(endPoint.X - ax);
                    ah =Math.Abs(endPoint.Y - ay);
                    break;
            }
            if (commit)
            {
                // With commit set, the dragged rectangle is committed to the element. Without it,
                // the rectangle is only returned for preview drawing.
                item.SetRect(ax, ay, aw, ah);
            }
            return new Rectangle(ax,ay,aw,ah);
        }
        /// <summary>
        /// Counts the elements whose Labeloption is ldoNULL, which are the ones that get binary
        /// records; the header's record count and the size check in PackageM3Data both use it.
        /// </summary>
        private int DataElementCount()
        {
            int count = 0;
            for (int i = 0; i < labelitems.Count; i++)
            {
                if (labelitems[i].Labeloption == LabelDataOption.ldoNULL)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Fills the header block in a cleared buffer. Bytes 0 to 2 take the element type, Pty and
        /// record count, bytes 3, 4, 6 and 12 are set to zero, and bytes 5 and 7 are skipped by the
        /// bare increments and keep their cleared zero. Bytes 8 to 11 take width then height, each
        /// high byte first, and byte 13 takes Eddy; the rest of the 32 bytes stay zero.
        /// </summary>
        private void WriteHeader(ref byte[] buf)
        {
            int index = 0;
            buf[index] = encoding.Lo(labelitems.Elementtype);
            index++;
            buf[index] = encoding.Lo(labelitems.Pty);
            index++;
            buf[index] = encoding.Lo(DataElementCount());
            index++;
            buf[index] = 0;
            index++;
            buf[index] = 0;
            index++;
            index++;
            buf[index] = 0;
            index++;
            index++;
            buf[index] = encoding.Hi(Width);
            index++;
            buf[index] = encoding.Lo(Width);
            index++;
            buf[index] = encoding.Hi(Height);
            index++;
            buf[index] = encoding.Lo(Height);
            index++;
            buf[index] = 0;
            index++;
            buf[index] = encoding.Lo(labelitems.Eddy);
            index++;
        }

        /// <summary>
        /// Writes two fixed bytes at the start of the 16-byte version block; the remaining 14 bytes
        /// keep the zeros the caller cleared.
        /// </summary>
        private void WriteVersion(ref byte[] buf)
        {
            int index = 0;
            buf[index] = 86;
            index++;
            buf[index] = 49;
            index++;
        }
        /// <summary>
        /// Writes the same 32-byte record once for each id from lastid up to but not including
        /// curid, and nothing when curid is not greater than lastid.
        /// </summary>
        private void FillEmptyDb(FileStream fs, byte[] buf, int lastid, int curid)
        {
            for (int i = lastid; i < curid; i++)
            {
                fs.Write(buf, 0, package_db_len);
            }
        }
        /// <summary>
        /// Renders the label into a new bitmap of the control's size, and the caller owns the
        /// returned bitmap. The order is white fill and border, optional background image, elements
        /// without an image file, then image elements; the bitmap is saved only when mapfile is not
        /// blank.
        /// </summary>
        public Bitmap Getmap(string mapfile="")
        {
            // Elements without an image file are drawn from packaged, which Assign fills from
            // labelitems before PackageMap is called on it, rather than from labelitems itself.
            EditorItems packaged = new EditorItems();
            packaged.Assign(labelitems);
            packaged.PackageMap();
                SolidBrush br = new SolidBrush(Color.White);
                Pen p = new Pen(Color.White, 1);
                Bitmap bmp = new Bitmap(Width, Height);
                Graphics gra = Graphics.FromImage(bmp);
                gra.FillRectangle(br, 0, 0, Width, Height);
                gra.DrawRectangle(p, new Rectangle(0, 0, Width, Height));
                if (File.Exists(backgroundfile))
                {
                    using (Bitmap abmp = new Bitmap(backgroundfile))
                    {
                        // The background image, read from (1,1) at its full size, is scaled over
                        // the whole label area.
                        gra.DrawImage(abmp, new Rectangle(0, 0, Width, Height), new Rectangle(1, 1, abmp.Width, abmp.Height), GraphicsUnit.Pixel);
                    }
                }
                int i;
                for (i = 0; i < packaged.Count; i++)
                {
                    if (string.IsNullOrEmpty(packaged[i].Imagefile))
                        packaged[i].Display(gra, this);
                }
                for (i = 0; i < labelitems.Count; i++)
                {
                    if (!string.IsNullOrEmpty(labelitems[i].Imagefile))
                    {
                        labelitems[i].Display(gra, this);
                        // Image elements are drawn from the live list, and each one's Design is
                        // set to doNULL after it is drawn.
                        labelitems[i].Design = DesignOption.doNULL;
                    }
                }
                // A name made only of spaces counts as blank, so nothing is written; the default
                // empty name also skips the save.
                if (mapfile.Trim() != "")
                {
                    // GDI+ takes the name as it is, so the path is written with this system's separator
                    bmp.Save(mapfile.Replace('\\', Path.DirectorySeparatorChar));
                }
                return bmp;
        }
        /// <summary>
        /// Draws a small dot every 20 pixels in both directions, offset by 2, when IsGridLine is
        /// nonzero; a 100x60 control gets 6 columns and 4 rows of dots.
        /// </summary>
        private void gridline(Graphics e)
        {
            if (labelitems.IsGridLine != 0)
            {
                Pen p = new Pen(System.Drawing.Color.Black, 2);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                p.Color = System.Drawing.Color.FromName("Gray");
                int spacing = 20;
                int rows = Height / spacing + 1;
                int cols = Width / spacing + 1;
                for (int i = 0; i < rows; i++)
                {
                    for (int m = 0; m < cols; m++)
                    {
                        Rectangle r = new Rectangle(m * spacing + 2, i * spacing + 2, 1, 1);
                        e.DrawEllipse(p, r);
                    }
                }
            }
        }
        /// <summary>
        /// 标签编辑器初始化
        /// </summary>
        public void InitLabel()
        {
            // Sends uoNULL to the undo listener, attaches the repaint handler to every element in
            // the list, and then reports the current selection through OnAlign.
            undoManager_Onundo(null,UndoOption.uoNULL);
            for (int i = 0; i < labelitems.Count; i++)
            {
                labelitems[i].OnRefresh +=new EventHandler(labelitems_OnRefresh);
            }
            PrintAlign();
        }
        /// <summary>
        /// 设置元素选中状态
        /// </summary>
        /// <param name="t"></param>
        public void InitLabelItem(SelectOption t)
        {
            // Only the elements' Option flags change; selectitems is untouched, so callers clear
            // or fill it alongside, as ClearLabelItems and SetLabelItem do.
            for (int i = 0; i < labelitems.Count; i++)
            {
                labelitems[i].Option = t;
            }            
        }
        /// <summary>
        /// 触发画面重画事件
        /// </summary>
        void labelitems_OnRefresh(object sender, EventArgs e)
        {
            // Shared by the element list, every element and LabelRefresh. It repaints at once with
            // Refresh and then passes the original sender to OnLabelRefresh, which is null when
            // LabelRefresh is the caller.
            Refresh();
            if (OnLabelRefresh != null)
            {
                OnLabelRefresh(sender, e);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // The undo point is taken before anything is removed, so a single Undo restores all
            // deleted elements.
            SaveUndoState();
            for (int i = 0; i < selectitems.Count; i++)
            {
                labelitems.Remove(selectitems[i]);
                if (OnDelete != null)
                {
                    // Each removed element is passed as sender once it is out of labelitems.
                    OnDelete.Invoke(selectitems[i], null);
                }
            }
            selectitems.Clear();
            if (OnSelectCtl != null)
            {
                // A null sender and a zero rectangle tell the host that the selection is now
                // empty.
                OnSelectCtl(null,0,0,0,0);
            }
            LabelRefresh();
        }
        /// <summary>
        /// 鼠标移到控件上,键盘按键事件
        /// </summary>
        /// <returns></returns>
        public void LabelKeyDown(KeyEventArgs e)
        {
            // One pixel per key event, in control coordinates.
            int step = 1;
            // Modifiers must equal Control exactly, so Ctrl+Shift+Y and Ctrl+Shift+Z fall through
            // to the switch and do nothing there.
            if (e.KeyCode == Keys.Y && e.Modifiers == Keys.Control)
            {
                Redo();
            }
            else if (e.KeyCode == Keys.Z && e.Modifiers == Keys.Control)
            {
                Undo();
            }
            else
                switch (e.KeyCode)
                {
                    // The Control key itself only switches arrow keys from moving to resizing and
                    // makes clicks keep the selection.
                    case Keys.ControlKey:
                        isCtrl = true;
                        break;
                    case Keys.Delete:
                        Delete();
                        break;
                    // Each arrow key records an undo point before moving or resizing the
                    // selection, so every key event is one undo step.
                    case Keys.Left:
                        SaveUndoState();
                        AdjustItemWithKey(-step,e);
                        LabelRefresh();
                        break;
                    case Keys.Up:
                        SaveUndoState();
                        AdjustItemWithKey(-step, e);
                        LabelRefresh();
                        break;
                    case Keys.Right:
                        SaveUndoState();
                        AdjustItemWithKey(step, e);
                        LabelRefresh();
                        break;
                    case Keys.Down:
                        SaveUndoState();
                        AdjustItemWithKey(step, e);
                        LabelRefresh();
                        break;
                }
        }

        /// <summary>
        /// Arrow keys get the same one-step change and undo point as in LabelKeyDown, so a host
        /// that forwards both key down and key up applies the step on each; releasing Control
        /// clears isCtrl.
        /// </summary>
        public void LabelKeyUp(KeyEventArgs e)
        {
            int step = 1;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    SaveUndoState();
                    AdjustItemWithKey(-step, e);
                    LabelRefresh();
                    break;
                case Keys.Up:
                    SaveUndoState();
                    AdjustItemWithKey(-step, e);
                    LabelRefresh();
                    break;
                case Keys.Right:
                    SaveUndoState();
                    AdjustItemWithKey(step, e);
                    LabelRefresh();
                    break;
                case Keys.Down:
                    SaveUndoState();
                    AdjustItemWithKey(step, e);
                    LabelRefresh();
                    break;
                case Keys.ControlKey:
                    isCtrl = false;
                    break;
            }
        }
        
        /// <summary>
        /// Passes a null sender and null arguments, so OnLabelRefresh handlers must accept nulls.
        /// </summary>
        private void LabelRefresh()
        {
            labelitems_OnRefresh(null, null);
        }
        //弹出菜单的菜单项被点击事件
        private void leContextMenuStrip_Onclick(object sender, EventArgs e)
        {
            int id = Convert.ToInt32((sender as ToolStripMenuItem).Tag.ToString(), 10);
            switch (id)
            {
                case 201:
                    break;
                default: break;
            }
        }
        /// <summary>
        /// Only forwards the menu command to the host; CopyLabel is not called from here.
        /// </summary>
        void leContextMenuStrip_OnCopyElement(object sender, EventArgs e)
        {
            if (OnCopyElement != null)
            {
                OnCopyElement.Invoke(sender, e);
            }
        }
        //弹出菜单的删除菜单项被点击事件
        void leContextMenuStrip_OnDelete(object sender, EventArgs e)
        {
            // Sends a synthetic Delete key through LabelKeyDown, so the menu and the keyboard
            // share one path, including its undo point.
            LabelKeyDown(new KeyEventArgs(Keys.Delete));
        }
        //弹出菜单的编辑菜单项被点击事件
        void leContextMenuStrip_OnEditElement(object sender, EventArgs e)
        {
            // Acts only when exactly one element is selected, passing that element as sender; with
            // none or several selected the command is ignored.
            if (selectitems.Count == 1)
            {
                EditorItem eitem = selectitems[0];
                if (OnEditElement != null)
                {
                    OnEditElement.Invoke(eitem, e);
                }
            }
        }
        void leContextMenuStrip_OnNewElement(object sender, EventArgs e)
        {
            if (OnNewElement != null)
            {
                OnNewElement.Invoke(sender, e);
            }
        }
        void leContextMenuStrip_OnPasteElement(object sender, EventArgs e)
        {
            if (OnPasteElement != null)
            {
                OnPasteElement.Invoke(sender, e);
            }
        }
        /// <summary>
        /// 从文件在载入
        /// </summary>
        /// <param name="filename">SD卡文件名</param>
        public void LoadToFile(string filename, LoadDataOption Mode)
        {

            // Reads the text format written by SaveToFile, with the header on the first line and
            // one element per line after it. Unlike UnPackageM3Data, an empty line still creates
            // an element and exceptions from unexecute reach the caller.
            labelitems.Clear();
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                {
                    bool headerRead = false;
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!headerRead)
                        {
                            unpackageheaddata(line);
                            headerRead = true;
                        }
                        else
                        {
                            if (Mode == LoadDataOption.loHEAD)
                            {
                                // In loHEAD mode reading stops at the first element line, so only
                                // the header is applied.
                                return;
                            }
                            Add().unexecute(line);
                        }
                    }
                }
            }
        }

        private void moverect(EditorItem a, Graphics g)
        {
            // The preview is shifted by the drag offset: an element at (30,40), dragged from
            // (100,100) to (110,95), is drawn at (40,35).
            int ax = a.X + endPoint.X - startPoint.X;
            int ay = a.Y + endPoint.Y - startPoint.Y;
            Rectangle r = new Rectangle(ax, ay, a.Width, a.Height);
            Pen p = new Pen(Color.DarkSlateGray, 1);
            Font f = new Font("Arial", 9);
            SolidBrush s = new SolidBrush(Color.HotPink);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            // CheckPenColor receives the preview rectangle by reference and returns the outline
            // colour; the element's LabelName is then centred inside it.
            p.Color = a.CheckPenColor(p.Color, this, ref r);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            g.DrawRectangle(p, r);
            g.DrawString(a.LabelName, f, s, r, sf); 
        }
        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // Reports only the first selected element, and nothing when the selection is empty or
            // no handler is set.
            if ((selectitems.Count > 0)&&(PrDoubleClick!=null))
            {
                PrDoubleClick(this, selectitems[0]);
            }
        }
        /// <summary>
        /// True when p lies inside any selected element according to its PtInRect; OnMouseDown uses
        /// it so that a press on the selection starts a group drag.
        /// </summary>
        private bool IsInSelection(Point p)
        {
            for (int i=0;i<selectitems.Count;i++)
            {
                if (selectitems[i].PtInRect(p))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button is handled. Without Ctrl, a press outside the selection clears
            // it and a press inside keeps it, so a group can be dragged together; with Ctrl the
            // selection is always kept and the hit element is added.
            if (e.Button==MouseButtons.Left)
            {
                // Reset first so that a press on empty space leaves it null, which OnMouseUp
                // treats as a rubber-band selection.
                curItem = null;
                if (!isCtrl)
                {
                    if (!IsInSelection(e.Location))
                        ClearLabelItems();
                }
                startPoint.X = e.X;
                startPoint.Y = e.Y;
                // Finds the element under the pointer, or null when the press is on empty space.
                EditorItem item = labelitems.IndexOf(new Point(e.X, e.Y));
                if (item != null)
                {
                    item.Option = SelectOption.soSelected;
                }
                if (item != null)
                {
                    if (OnSelectLabel != null)
                    {
                        OnSelectLabel(item, null);
                    }
                    // Set only for a press on an element, which freezes the cursor chosen during
                    // hovering for the rest of the drag.
                    isMousedown=true;
                    curItem = item;
                    // AddIfAbsent keeps the element from appearing twice when the press lands on
                    // an element that is already selected.
                    selectitems.AddIfAbsent(item);
                    PrintAlign();
                }
                else
                {
                    if (Onemptyclick != null)
                    {
                        // The sender is always null here, since item is null on this branch.
                        Onemptyclick(item, null);
                    }
                }
                LabelRefresh();
            }
        }
        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // Turns on the crosshair and CurPoint tracking for as long as the pointer stays
            // inside.
            IsDraw = true;
            base.OnMouseEnter(e);
        }
        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            IsDraw = false;
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // While the pointer is inside, the crosshair position is updated and the control
            // repainted at once on every move.
            if (IsDraw)
            {
                CurPoint.X = e.X;
                CurPoint.Y = e.Y;
                Refresh();
            }
            base.OnMouseMove(e);
            // With no element press in progress, the cursor is recomputed: the move cursor over
            // any selected element, then a handle's own cursor when the pointer is on a resize
            // handle of curItem. That handle is kept in curlabelcorner for the resize.
            if (!isMousedown)
            {
                this.Cursor = Cursors.Default;
                if(this.Cursor==Cursors.Default)
                {
                    for (int i = 0; i < selectitems.Count; i++)
                    {
                        if (selectitems[i].PtInRect(new Point(e.X, e.Y)))
                        {
                            this.Cursor = Cursors.SizeAll;
                            break;
                        }
                    }
                }
                // curItem is only set by a press on an element, so handles belong to the element
                // pressed last, even after the button was released.
                if ((curItem!=null)&&curItem.IslabelcorneritemUse)
                {
                    curlabelcorner = curItem.GetLabelCorner(new Point(e.X, e.Y));
                    if (curlabelcorner != null)
                    {
                        this.Cursor = curlabelcorner.Cursor;
                    }
                }
            }
            // Any move with the left button held counts as a drag, even one that began on empty
            // space; the cursor, frozen since the press, decides whether this drag is a resize.
            if (e.Button == MouseButtons.Left)
            {
                endPoint.X = e.X;
                endPoint.Y = e.Y;
                isMove = true;
                if ((this.Cursor == Cursors.SizeNWSE) || (this.Cursor == Cursors.SizeNS)
                    || (this.Cursor == Cursors.SizeNESW)
                    || (this.Cursor == Cursors.SizeWE)
                    || (this.Cursor == Cursors.SizeWE)
                    || (this.Cursor == Cursors.SizeNESW)
                    || (this.Cursor == Cursors.SizeNS)
                    || (this.Cursor == Cursors.SizeNWSE))
                {
                    isAdjust = true;
                }
                LabelRefresh();
            }
            // Reported after the drag handling, so the host sees the same position the preview was
            // drawn for.
            if (OnPoint != null)
            {
                OnPoint(this, e.X, e.Y);
            }
        }
        /// <summary>
        /// Deselects every element and empties selectitems; it returns false only if that throws,
        /// and OnMouseDown ignores the result.
        /// </summary>
        private bool ClearLabelItems()
        {
            try
            {
                InitLabelItem(SelectOption.soNULL);
                selectitems.Clear();
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// 鼠标释放事件
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int ax = 0;
            int ay = 0;
            int aw = 0;
            int ah = 0;
            bool f = true;
            if (Math.Abs(e.X - startPoint.X) < 2)
            {
                f = true;
            }
            else
            {
                f = false;
            }
            if (f)
            {
                if (Math.Abs(e.Y - startPoint.Y) < 2)
                {
                    f = true;
                }
                else
                {
                    f = false;
                }
            }
                // Only a drag commits anything. An undo point is recorded, then either curItem is
                // resized to the handle rectangle or each selected element is shifted by the total
                // offset from the press to the release.
                if (isMove)
                {
                    SaveUndoState();
                        if (isAdjust)
                        {
                            DrawVirtualRect(curItem, true);
                        }
                        else
                        {
                            for (int i = 0; i < selectitems.Count; i++)
                            {
                                // With a press at (50,50) and a release at (20,70), a selected
                                // element at (60,20) ends at (30,40).
                                selectitems[i].SetPoint( selectitems[i].X + e.X - startPoint.X , selectitems[i].Y + e.Y - startPoint.Y );
                            }
                        }
                    // The rectangle between the press and the last move point is normalised, so
                    // its width and height are positive whichever way the drag went.
                    ax = Math.Min(startPoint.X, endPoint.X);
                    ay = Math.Min(startPoint.Y, endPoint.Y);
                    aw = Math.Abs(startPoint.X - endPoint.X);
                    ah = Math.Abs(startPoint.Y - endPoint.Y);
                    // A drag that began on empty space passes selectitems and the rectangle to
                    // labelitems.Intersects and then reports the resulting selection through
                    // OnAlign.
                    if (curItem == null)
                    {
                        labelitems.Intersects(selectitems, new Rectangle(ax, ay, aw, ah));
                        PrintAlign();
                    }
                    isMove = false;
                    isAdjust = false;
                    if (OnSelectCtl != null)
                    {
                        OnSelectCtl(this, ax, ay, aw, ah);
                    }
                    LabelRefresh();
                }
                // These are reset on every release, drag or not; curItem is kept.
                isMousedown = false;
                curlabelcorner = null;
                this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 重画事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Drawing order is white fill and border, background image, grid dots, crosshair,
            // elements, then drag previews on top; everything goes to backBuffer and reaches the
            // screen in one DrawImage.
            base.OnPaint(e);
            // The back buffer is made at the control size and made again when zoom or loading
            // changes the size. Drawing is done on it before copying it to the screen.
            if (backBuffer == null || backBuffer.Size != Size) backBuffer = new Bitmap(Width, Height);
            Graphics g1 = Graphics.FromImage(backBuffer);
            SolidBrush br =new SolidBrush (Color.White);
            Pen p =new Pen(Color.Black,1);
            g1.FillRectangle(br, 0, 0, Width, Height);
            g1.DrawRectangle(p, new Rectangle(0, 0, Width, Height));
            if (File.Exists(backgroundfile))
            {
                using (Bitmap abmp = new Bitmap(backgroundfile))
                {
                    g1.DrawImage(abmp, new Rectangle(0, 0, Width, Height), new Rectangle(1, 1, abmp.Width, abmp.Height), GraphicsUnit.Pixel);
                }
            }
            gridline(g1);

            DrawMoveLine(g1);
            for (int i = 0; i < labelitems.Count; i++)
            {
                labelitems[i].Display(g1, this);
            }
            // Previews follow the drag state: a resize outline for a handle drag, a shifted
            // outline for each selected element during a move, or the rubber band when the drag
            // began on empty space.
            if (isMove)
            {
                if (curItem != null)
                {
                    if (isAdjust)
                    {
                        selectrectadjust(curItem, g1);
                    }
                    else
                    {                        
                        for (int j = 0; j < selectitems.Count; j++)
                        {
                            moverect(selectitems[j], g1);
                        }
                    }
                }
                else
                {
                    selectrect(g1);
                }
            }
            e.Graphics.DrawImage(backBuffer, 0, 0);
        }
        /// <summary>
        /// 格式化数据包
        /// </summary>
        /// <param name="filename">包文件名</param>
        public void Package(string filename,ref bool result)
        {
            // result is true when every data element lies inside the label as judged by
            // CheckPenColor; exceptions such as the record-count limit in PackageM3Data reach the
            // caller.
            result=PackageM3Data(filename);
        }
        private string packageheaddata()
        {
            EditorItem imageCodec = new EditorItem();
            int version = labelitems.LVersion;
            // Fields are written in the order unpackageheaddata reads them: width, height, Pty,
            // Elementtype, Eddy, LabelIndex, version, then the background image data from
            // GetImageData. A 400 by 240 label's line begins "400,240,".
            return Width +","+ Height+","+ labelitems.Pty +","+ labelitems.Elementtype +","+ labelitems.Eddy +","+ labelitems.LabelIndex +","+ version +","+ imageCodec.GetImageData(backgroundfile);
        }
        private void packageheaddatatoxml()
        {
            EditorItem imageCodec = new EditorItem();
            int version = labelitems.LVersion;
        }
        /// <summary>
        /// 标签数据打包成新数据包
        /// </summary>
        /// <param name="filename"></param>
        private bool PackageM3Data(string filename)
        {
            FileStream fs;
            bool allInside = true;
            byte[] record = new byte[package_db_len];
            // Sorting first makes the binary records and the text lines follow the same element
            // order.
            labelitems.Sort();
            int textLength = 0;
            int padding = 0;
            // The two headers (16 + 32 bytes) and the 32-byte records must fit in the 1024 bytes
            // before the bitmap, so at most 30 records; a longer label is refused before the file
            // is made.
            if (48 + DataElementCount() * package_db_len > 1024)
                throw new InvalidOperationException("A label package holds at most 30 data elements; this label has " + DataElementCount() + ".");

            //创建文件后，执行写HEAD字段
            using (fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Array.Clear(record, 0, package_db_len);
                WriteVersion(ref record);
                fs.Write(record, 0, 16);
                Array.Clear(record, 0, package_db_len);
                WriteHeader(ref record);
                fs.Write(record, 0, package_db_len);
                //执行写DB字段
                for (int i = 0; i < labelitems.Count; i++)
                {
                    // Only elements whose data option is ldoNULL get binary records. This has to
                    // match DataElementCount, which supplies the record count written in the
                    // header.
                    if (labelitems[i].Labeloption == LabelDataOption.ldoNULL)
                    {
                        // An element that CheckPenColor marks red makes the result false but is
                        // still written.
                        if (labelitems[i].CheckPenColor(System.Drawing.Color.Black, this) == System.Drawing.Color.Red)
                        {
                            allInside = false;
                        }
                        Array.Clear(record, 0, package_db_len);
                        // execute fills the record; for an element whose DisplayName contains
                        // either date word, byte 16 is then overwritten with the low byte of its
                        // DateFormat.
                        labelitems[i].execute(ref record);
                        if ((labelitems[i].DisplayName.IndexOf("日期") >= 0) || (labelitems[i].DisplayName.IndexOf("date") >= 0))
                        {
                            record[16] = (byte)(((int)labelitems[i].DateFormat) & 0xFF);
                        }
                        fs.Write(record, 0, package_db_len);
                    }
                }
                // The header and element records fill the first 1024 bytes, checked above; the
                // rest is zero padding.
                int len = (int)(1024 - fs.Length);
                byte[] b = new byte[len];
                Array.Clear(b, 0, len);
                fs.Write(b, 0, len);
                // Called with the current length, 1024, as offset, so the bitmap region is padded
                // until the file is 1024 + 65536 = 66560 bytes long.
                PackageMap(fs, (int)fs.Length);                    
                // The text form follows the bitmap; disposing this writer also closes fs before
                // the outer using ends.
                using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                {
                    sw.WriteLine(packageheaddata());
                    for (int i = 0; i < labelitems.Count; i++)
                    {
                        sw.WriteLine(labelitems[i].execute());
                    }
                }
            }
            using (fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.ASCII))
                {
                    // Everything from character 66560 on, the text part, is read as ASCII and put
                    // through StrHexAsc and HexStr2ByteArr to get its length.
                    textLength = ScaleConverter.HexStr2ByteArr(ScaleConverter.StrHexAsc(sr.ReadToEnd().Substring(66560))).Length;
                    // Pads to the next multiple of 256: a 700-byte text gives 256 - 700 % 256 = 68
                    // bytes, while a length that is already a multiple of 256 gets a full 256.
                    padding = 256 - textLength % 256;
                }
            }
            using (fs = new FileStream(filename, FileMode.Append, FileAccess.Write, FileShare.None))
            {
                byte[] b2 = new byte[padding];
                Array.Clear(b2, 0, padding);
                fs.Write(b2, 0, padding);
            }
            return allInside;
        }

        /// <summary>
        /// Writes only the bitmap region to a new file, padded to 65536 bytes since the offset is
        /// 0.
        /// </summary>
        public void PackageMap(string filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                PackageMap(fs, 0);
            }
        }

        public void PackageMap(FileStream stream,int offset)
        {
            try
            {
                // Each row takes Width/8 bytes rounded up, so width 100 gives 13 bytes and the
                // last 4 bits of every row stay 0.
                int bytesPerRow = Width / 8;
                if ((Width % 8) != 0)
                {
                    bytesPerRow = Width / 8 + 1;
                }
                byte[] rowBytes = new byte[bytesPerRow];
                // Getmap renders the label and also saves the picture as 1.bmp in the startup
                // folder.
                Bitmap bmp = Getmap(Application.StartupPath + "\\1.bmp");
                for (int j = 0; j < bmp.Height; j++)
                {
                    int ii = 0;
                    Array.Clear(rowBytes, 0, bytesPerRow);
                    for (int i = 0; i < bytesPerRow; i++)
                    {
                        byte bits = 0;
                        for (int k = 0; k < 8; k++)
                        {
                            // The byte is shifted left before each pixel, so after 8 steps column
                            // i*8 sits in the top bit and column i*8+7 in the bottom bit.
                            bits *= 2;
                            int column = i * 8 + k;
                            // Any pixel that is not pure white becomes a 1 bit, and columns past
                            // the bitmap width stay 0.
                            if (column < bmp.Width && bmp.GetPixel(column, j) != Color.FromArgb(0xff, 0xff, 0xff))
                            {
                                bits |= 1;
                            }
                        }
                        rowBytes[ii] = bits;
                        ii++;
                    }
                    stream.Write(rowBytes, 0, bytesPerRow);
                }
                // The region is padded so the stream ends at offset + 65536; if the rows alone go
                // past that, len is negative and the array allocation throws.
                int len = (int)(65536 + offset - stream.Length);
                byte[] b = new byte[len];
                Array.Clear(b, 0, len);
                stream.Write(b, 0, len);
            }
            finally
            {
                // Runs even when packaging fails: every element's PdataOption returns to pdoNULL
                // and the control is repainted.
                PdataOption = PackageDataOption.pdoNULL;
                LabelRefresh();
            }
        }

        /// <summary>
        /// 标签数据打包成旧数据包
        /// </summary>
        /// <param name="filename"></param>
        private void PackageOLDData(string filename)
        {
            // Writes a fixed 256-byte file: one 8-byte header with the label index, width, height
            // and Eddy, then 31 eight-byte slots for element types 1 to 31. Unlike WriteHeader,
            // the low byte comes before the high byte here.
            int len = 8;
            byte[] ver = new byte[len];
            labelitems.Sort();

            //创建文件后，执行写HEAD字段
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Array.Clear(ver, 0, len);
                ver[0] = encoding.Lo(labelitems.LabelIndex);
                ver[1] = encoding.Lo(Width);
                ver[2] = encoding.Hi(Width);
                ver[3] = encoding.Lo(Height);
                ver[4] = encoding.Hi(Height);
                ver[5] = encoding.Lo(labelitems.Eddy);
                fs.Write(ver, 0, len);
                //执行写DB字段
                for (int i = 1; i < 0x20; i++)
                {
                    Array.Clear(ver, 0, len);
                    // A type with no element leaves its slot all zero. Otherwise byte 0 is 1,
                    // followed by X and Y, the font type, Eddy (only for the bar code type) and
                    // the horizontal alignment.
                    EditorItem item = labelitems.IndexOfType(i);
                    if (item != null)
                    {
                        ver[0] = 1;
                        ver[1] = encoding.Lo(item.X);
                        ver[2] = encoding.Hi(item.X);
                        ver[3] = encoding.Lo(item.Y);
                        ver[4] = encoding.Hi(item.Y);
                        ver[5] = encoding.Lo(item.Fonttype);
                        ver[6] = 0;
                        if ((OldElementLabelOption)i == OldElementLabelOption.tpnBarCode)
                        {
                            ver[6] = encoding.Lo(item.Eddy);
                        }
                        ver[7] = encoding.Lo(item.HorizontalAlign);
                    }
                    fs.Write(ver, 0, len);
                }
            }
        }
        /// <summary>
        /// 粘贴标签
        /// </summary>
        public void PasteLabel()
        {
            // No undo point is recorded and no repaint is requested here.
            if (clipboard.Count > 0)
            {
                for (int i = 0; i < clipboard.Count; i++)
                {
                        // AddLabel skips ids that already exist, so pasting into the same label
                        // adds nothing except for id 7031. AddLabel's DisplayName parameter fills
                        // the element's Caption and its Caption parameter the DisplayName; a new
                        // element then takes the copied one's other properties from its record.
                        EditorItem pasted = AddLabel(clipboard[i].Id, clipboard[i].Property2, clipboard[i].Type, clipboard[i].X, clipboard[i].Y, clipboard[i].Width, clipboard[i].Height, clipboard[i].Visibles, clipboard[i].Caption, clipboard[i].DisplayName, clipboard[i].Labeloption);
                        // When AddLabel returned the copied element itself, nothing further is
                        // done to it.
                        if (pasted != clipboard[i]) pasted.unexecute(clipboard[i].execute());
                }
            }
        }

        private void PrintAlign()
        {
            if (OnAlign != null)
            {
                // The selection list itself is the sender, so the host sees the live selection.
                OnAlign(selectitems, null);
            }
        }
        /// <summary>
        /// 恢复
        /// </summary>
        public void Redo()
        {
            // Next returns null when there is nothing to redo. Otherwise Resume applies the state
            // to labelitems and the selection is dropped, so it refers to no element from before
            // the restore.
            EditorItems state = undoManager.Next();
            if (state != null)
            {
                undoManager.Resume(state, labelitems);
                selectitems.Clear();
                LabelRefresh();
            }
        }

        /// <summary>
        /// 保存文件	
        /// </summary>
        /// <param name="FileName">文件名</param>
        public void SaveToFileXml(string FileName)
        {
            labelitems.Sort();

            packageheaddatatoxml();
            xmlwr.Save(FileName);
                
        }
        /// <summary>
        /// 保存文件	
        /// </summary>
        /// <param name="FileName">文件名</param>
        public void SaveToFile(string filename)
        {
            // Writes the text format that LoadToFile reads: the header line, then one execute()
            // line per element in sorted order, using Encoding.Default as the reader does.
            labelitems.Sort();
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                {
                    sw.WriteLine(packageheaddata());
                    for (int i = 0; i < labelitems.Count; i++)
                    {
                        sw.WriteLine(labelitems[i].execute());
                    }
                }
            }
        }

        private void selectrect(Graphics g)
        {
            // The rubber band uses the same normalised rectangle that OnMouseUp passes to
            // Intersects.
            int ax = Math.Min(startPoint.X, endPoint.X);
            int ay = Math.Min(startPoint.Y, endPoint.Y);
            int aw = Math.Abs(startPoint.X - endPoint.X);
            int ah = Math.Abs(startPoint.Y - endPoint.Y);
            Rectangle r = new Rectangle(ax, ay, aw, ah);
            Pen p = new Pen(Color.DarkSlateGray, 1);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            g.DrawRectangle(p, r);
        }

        private void selectrectadjust(EditorItem a, Graphics g)
        {
            // Calls DrawVirtualRect without commit, so painting the preview never changes the
            // element.
            Rectangle r = DrawVirtualRect(a, false);
            Pen p = new Pen(Color.FromName("Control"), 1);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            g.DrawRectangle(p, r);
        }
        /// <summary>
        /// 设置排列方式
        /// </summary>
        /// <param name="align">排列方式</param>
        public void SetComponentAlign(AlignOption align)
        {
            // selectitems[0] is the reference for every option except aoCenter, and nothing is
            // recorded for undo. For aoRight, a reference at X 10 with width 50 ends at 60, so an
            // element at X 30 with width 20 moves by 10 to X 40.
            if (selectitems.Count != 0)
            {
                int ax, ay, aw, ah;
                switch (align)
                {
                    case AlignOption.aoLeft:
                        ax = selectitems[0].X;
                        for (int i = 1; i < selectitems.Count; i++)
                        {
                            selectitems[i].X = ax;
                        }
                        break;
                    case AlignOption.aoRight:
                        ax = selectitems[0].Width+selectitems[0].X;
                        for (int i = 1; i < selectitems.Count; i++)
                        {
                            aw=selectitems[i].Width+selectitems[i].X;
                            selectitems[i].X +=ax-aw;
                        }
                        break;
                    case AlignOption.aoTop:
                        ax =selectitems[0].Y;
                        for (int i = 1; i < selectitems.Count; i++)
                        {
                            selectitems[i].Y =ax;
                        }
                        break;
                    case AlignOption.aoBottom:
                        ax = selectitems[0].Height + selectitems[0].Y;
                        for (int i = 1; i < selectitems.Count; i++)
                        {
                            ay = selectitems[i].Height + selectitems[i].Y;
                            selectitems[i].Y += ax - ay;
                        }
                        break;
                    case AlignOption.aoCenter:
                        for (int i = 0; i < selectitems.Count; i++)
                        {
                            // Centres each selected element within the control: a 100-wide element
                            // in a 300-wide control gets X 100.
                            ay = (this.Width - selectitems[i].Width) / 2;
                            selectitems[i].X = ay;
                        }
                        break;
                    case AlignOption.aoHEqual:
                        // Equal spacing uses the gap between the first two elements; with one
                        // selected element there is nothing to space.
                        if (selectitems.Count < 2) break;
                        // The gap between the first two elements is reused for each next one: with
                        // the first at Y 10 and height 20 and the second at Y 40, the gap is 10,
                        // and each following element is placed 10 below the one before it in
                        // selection order.
                        ay = selectitems[1].Y - (selectitems[0].Height + selectitems[0].Y);
                        for (int i = 1; i < selectitems.Count; i++)
                        {
                            selectitems[i].Y = selectitems[i - 1].Y+selectitems[i-1].Height+ay;
                        }
                        break;
                    case AlignOption.aoVEqual:
                        if (selectitems.Count < 2) break;
                        ay = selectitems[1].X - (selectitems[0].Width + selectitems[0].X);
                        for (int i = 1; i < selectitems.Count; i++)
                        {
                            selectitems[i].X = selectitems[i - 1].X + selectitems[i - 1].Width + ay;
                        }
                        break;
                    case AlignOption.aoSamenessHeight:
                        if (selectitems.Count>0)
                        {
                            ax=selectitems[0].Height;
                            for (int i = 1; i < selectitems.Count; i++)
                            {
                                selectitems[i].Height = ax;
                            }
                        }
                        break;
                    case AlignOption.aoSamenessWidth:
                        if (selectitems.Count > 0)
                        {
                            ax = selectitems[0].Width;
                            for (int i = 1; i < selectitems.Count; i++)
                            {
                                selectitems[i].Width = ax;
                            }
                        }
                        break;
                }
                Refresh();
            }
        }
        /// <summary>
        /// 设置标签文字的水平排列
        /// </summary>
        /// <param name="option">排列方式</param>
        public void SetHorizontalAlign(HorizontalOption option)
        {
            for (int i = 0; i < selectitems.Count; i++)
            {
                // The enum value is stored as an int on each selected element.
                selectitems[i].HorizontalAlign = (int)option;
            }
            Refresh();
        }
        /// <summary>
        /// 设置元素选中状态
        /// </summary>
        public void SetLabelItem(EditorItem e)
        {
            // Acts only when e is not yet selected: every element is deselected, e becomes the
            // sole selection and the host is told. An element that is already selected leaves
            // everything as it was.
            if (e.Option == SelectOption.soNULL)
            {
                InitLabelItem(SelectOption.soNULL);
                e.Option = SelectOption.soSelected;
                selectitems.Clear();
                selectitems.Add(e);
                if (OnSelectLabel != null)
                {
                    OnSelectLabel(e, null);
                }
                PrintAlign();
            }
        }

        public void setRule(RulerControl hrule, RulerControl vrule)
        {
            // Stores the rulers passed in by the host.
            hRule = hrule;
            vRule = vrule;
        }

        /// <summary>
        /// 设置标签文字的垂直排列
        /// </summary>
        /// <param name="option">排列方式</param>
		public void SetVerticalAlign(VerticalOption option)
        {
            for (int i = 0; i < selectitems.Count; i++)
            {
                selectitems[i].VerticalAlign = (int)option;
            }
            Refresh();
        }
        /// <summary>
        /// 撤销
        /// </summary>
        public void Undo()
        {
            // Prior is given the current items, unlike Next in Redo; a null result means there is
            // nothing to undo.
            EditorItems state = undoManager.Prior(labelitems);
            if (state != null)
            {
                undoManager.Resume(state, labelitems);
                selectitems.Clear();
                LabelRefresh();
            }
        }

        private void undoManager_Onundo(object sender, UndoOption mode)
        {
            if (Onundo != null)
            {
                Onundo(sender, mode);
            }
        }

        private void unpackageheaddata(string s)
        {
            try
            {
                EditorItem imageCodec = new EditorItem();
                string[] ss = s.Split(new char[] { ',' });
                // Setting Width and Height resizes the control itself. Parsing goes by position,
                // so a field that fails stops the method silently, keeping the fields before it
                // and leaving later ones unchanged.
                Width = Convert.ToInt32(ss[0],10);
                Height = Convert.ToInt32(ss[1],10);
                labelitems.Pty=Convert.ToInt32(ss[2], 10);
                labelitems.Elementtype = Convert.ToInt32(ss[3], 10);
                labelitems.Eddy = Convert.ToInt32(ss[4], 10);
                labelitems.LabelIndex = Convert.ToInt32(ss[5], 10);
                labelitems.LVersion = Convert.ToInt32(ss[6], 10);
                // SetImageData turns the image data from the header back into a file, and its
                // result becomes the background path.
                backgroundfile = imageCodec.SetImageData(ss[7],"bg");
            }
            catch
            {
            }
        }
        #endregion

        #region public property
        public string BackGroundFile
        {
            get
            { return backgroundfile; }
            set
            {
                // OnPaint and Getmap draw this file only when File.Exists finds it, so a missing
                // path just gives no background.
                backgroundfile = value;
            }
        }


        /// <summary>
        /// 坐标系数
        /// </summary>
        public int Coefficient
        {
            get
            {
                return coefficient;
            }
            set
            {
                // Integer division truncates: going from 3 to 2 turns an X of 7 into 14/3 = 4, and
                // going back to 3 turns it into 12/2 = 6.
                for (int i = 0; i < labelitems.Count; i++)
                {
                    // Positions and sizes are scaled by the new value over the old one, multiplying
                    // first, so going from 2 to 3 multiplies by 1.5 and going back to 1 gives the
                    // sizes as before.
                    labelitems[i].Width = labelitems[i].Width * value / coefficient;
                    labelitems[i].Height = labelitems[i].Height * value / coefficient;
                    labelitems[i].X = labelitems[i].X * value / coefficient;
                    labelitems[i].Y = labelitems[i].Y * value / coefficient;
                    labelitems[i].Coefficient = value;
                }
                // Assigned only after the loop, because the loop divides by the old value.
                coefficient = value;                
            }
        }
        /// <summary>
        /// 标签数据集
        /// </summary>
        public EditorItems LabelItems
        {
            get
            {
                return labelitems;
            }
        }
		/// <summary>
		/// 几种标签
		/// </summary>
		public Element Labels
		{
			get
			{
				return elelabels;
			}
		}

        /// <summary>
        /// 打印信息类型
        /// </summary>
        public PackageDataOption PdataOption
        {
            set
            {
                // Write-only; the value goes to each current element, and elements added later do
                // not get it.
                for (int i = 0; i < labelitems.Count; i++)
                {
                    labelitems[i].PdataOption = value;
                }
            }
        }

        #endregion


    }
}
