using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Taps a shown control with the X server's pointer (xdotool), as a finger on the touch screen does.
    /// </summary>
    public static class Taps
    {
        /// <summary>
        /// Taps the middle of the control, or of the given rectangle of it.
        /// </summary>
        public static void Tap(Control control, int times = 1, Rectangle? area = null)
        {
            Application.DoEvents();
            Rectangle rect = area ?? control.ClientRectangle;
            Point p = control.PointToScreen(new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
            using (Process xdotool = Process.Start("xdotool", string.Format("mousemove {0} {1} click --repeat {2} --delay 150 1", p.X, p.Y, times)))
            {
                while (!xdotool.HasExited) Application.DoEvents();
            }
            Wait(500);
        }

        /// <summary>
        /// Lets the screen work for the given time.
        /// </summary>
        public static void Wait(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
