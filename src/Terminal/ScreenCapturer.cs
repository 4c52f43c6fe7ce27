using System;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// Takes a picture of a window as it stands on the screen.
    /// </summary>
    public class ScreenCapturer
    {
        /// <summary>
        /// Returns an image of the client area of the window hwnd, or null when hwnd is no window
        /// of this program.
        /// </summary>
        public Image MyDesktopCapture(IntPtr hwnd)
        {
            Control window = Control.FromHandle(hwnd);
            if (window == null)
                return null;
            Rectangle area = window.RectangleToScreen(window.ClientRectangle);
            Bitmap image = new Bitmap(area.Width, area.Height);
            using (Graphics g = Graphics.FromImage(image))
                g.CopyFromScreen(area.Location, Point.Empty, area.Size);
            return image;
        }
    }
}
