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
        public static void Tap(Control control, int times = 1)
        {
            Application.DoEvents();
            Point p = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
            using (Process xdotool = Process.Start("xdotool", string.Format("mousemove {0} {1} click --repeat {2} --delay 150 1", p.X, p.Y, times)))
            {
                while (!xdotool.HasExited) Application.DoEvents();
            }
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 500)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
