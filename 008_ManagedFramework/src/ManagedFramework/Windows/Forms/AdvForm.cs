using System;
using System.Drawing;
using System.Windows.Forms;

namespace ManagedFramework.Windows.Forms
{
    /// <summary>
    /// Form of the terminal's screen; FitToTheScreen makes it cover the screen's working area, without
    /// a frame.
    /// </summary>
    public class AdvForm : Form
    {
        public bool FitToTheScreen { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            if (FitToTheScreen)
            {
                FormBorderStyle = FormBorderStyle.None;
                Bounds = new Rectangle(Point.Empty, Gui.Configuration.Instance.GetWindowSize());
            }
            base.OnLoad(e);
        }
    }
}
