using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// A button that shows the colour it holds in B as a swatch.
    /// </summary>
    public class ColorButton : Button
    {
        private Color color = Color.Black;

        /// <summary>The colour shown; setting it repaints the button.</summary>
        public Color B
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Rectangle swatch = new Rectangle(4, 4, Width - 9, Height - 9);
            using (SolidBrush brush = new SolidBrush(color))
                pevent.Graphics.FillRectangle(brush, swatch);
            pevent.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
        }
    }
}
