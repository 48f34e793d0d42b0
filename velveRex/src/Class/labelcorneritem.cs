/*
 * Models eight sizing handles. Each labelcorneritem remembers the square where it was last drawn
 * and the cursor to show over it. labelcorneritems creates the eight handles and hit-tests a point
 * against them. Draw must run before InRect can match a handle, because Rect stays an empty
 * rectangle until then.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Class
{
    public class labelcorneritem
    {
        private Cursor cursor;
        private Color canvasColor = Color.GreenYellow;
        private Rectangle rect;
        private int index = 0;
        private bool visible = false;
        public void Draw(int left,int top,int size,Graphics g)
        {
            // Rect is replaced on every draw, so hit tests follow the last drawn position; the
            // black outline is drawn over the filled square.
            rect = new Rectangle(left, top, size, size);
            using (SolidBrush mybrush = new SolidBrush(CanvasColor))
            using (Pen mypen = new Pen(Color.Black, 1))
            {
                g.FillRectangle(mybrush, rect);
                g.DrawRectangle(mypen, rect);
            }
        }

        public Color CanvasColor
        {
            get { return canvasColor; }
            set { canvasColor = value; }
        }

        public Cursor Cursor
        {
            get { return cursor; }
            set { cursor = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public Rectangle Rect
        {
            get { return rect; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

    }

    public class labelcorneritems
    {
        private List<labelcorneritem> buttons = new List<labelcorneritem>();
        
        public labelcorneritems()
        { 
            // Ids run from 1 to 8, while Items takes the zero-based list position, so Items(0) has
            // Index 1. Handles 1 and 8 share a cursor, as do 3 and 6, 2 and 7, and 4 and 5.
            Add(1,Cursors.SizeNWSE);
            Add(2,Cursors.SizeNS);
            Add(3,Cursors.SizeNESW);
            Add(4,Cursors.SizeWE);
            Add(5,Cursors.SizeWE);
            Add(6, Cursors.SizeNESW);
            Add(7, Cursors.SizeNS);
            Add(8, Cursors.SizeNWSE);
        }
        private void Add(int id,Cursor cursor)
        {
            labelcorneritem item = new labelcorneritem();
            item.Index = id;
            item.Cursor = cursor;
            buttons.Add(item);
        }
        public labelcorneritem InRect(Point p)
        {
            labelcorneritem item=null;
            // Handles are checked in creation order, and the first one that contains the point is
            // returned.
            for (int i = 0; i < buttons.Count; i++)
            { 
                item = buttons[i];
                if (PtInRect(item.Rect, p))
                    return item;
            }
            return null;
        }

        public labelcorneritem Items(int index)
        { 
            return buttons[index];
        }

        /// <summary>
        /// 检查一个点是否在一个矩形的区域
        /// </summary>
        private bool PtInRect(Rectangle Rect, Point P)
        {
            // The right and bottom edges are exclusive, so a handle drawn at left 10 with size 6
            // covers X from 10 to 15.
            return P.X >= Rect.Left && P.X < Rect.Right && P.Y >= Rect.Top && P.Y < Rect.Bottom;
        }
    }
}
