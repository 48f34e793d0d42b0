// Stand-in for the Lyquidity.UtilityLibrary.Controls ruler: RulerControl with the members the label
// editor's pages set, drawing a pixel ruler that follows the zoom factor.
using System.Drawing;
using System.Windows.Forms;

namespace Lyquidity.UtilityLibrary.Controls
{
    public enum enumOrientation { orHorizontal, orVertical }

    public enum enumScaleMode { smPixels }

    public class RulerControl : Control
    {
        private double zoomFactor = 1;
        private enumOrientation orientation = enumOrientation.orHorizontal;
        private bool verticalNumbers = true;

        public RulerControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        /// <summary>Screen pixels per ruler unit.</summary>
        public double ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; Invalidate(); }
        }

        public enumOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; Invalidate(); }
        }

        public enumScaleMode ScaleMode { get; set; }

        /// <summary>Whether a vertical ruler writes its numbers turned along it.</summary>
        public bool VerticalNumbers
        {
            get { return verticalNumbers; }
            set { verticalNumbers = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool horizontal = orientation == enumOrientation.orHorizontal;
            int length = horizontal ? Width : Height;
            int depth = horizontal ? Height : Width;
            StringFormat sf = new StringFormat();
            if (!horizontal && verticalNumbers) sf.FormatFlags = StringFormatFlags.DirectionVertical;
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
            // a tick every 10 units, longer every 50, numbered every 100
            for (int unit = 0; unit * zoomFactor < length; unit += 10)
            {
                int at = (int)(unit * zoomFactor);
                int tick = unit % 100 == 0 ? depth : unit % 50 == 0 ? depth / 2 : depth / 4;
                if (horizontal) e.Graphics.DrawLine(Pens.Black, at, depth - tick, at, depth);
                else e.Graphics.DrawLine(Pens.Black, depth - tick, at, depth, at);
                if (unit % 100 == 0 && unit > 0)
                {
                    if (horizontal) e.Graphics.DrawString(unit.ToString(), Font, Brushes.Black, at + 1, 0, sf);
                    else e.Graphics.DrawString(unit.ToString(), Font, Brushes.Black, 0, at + 1, sf);
                }
            }
        }
    }
}
