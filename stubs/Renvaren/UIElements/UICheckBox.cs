// Stand-in for the Renvaren toolkit (outside code, no package serves it): check box and switch elements of Renvaren.UIElements.
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;

namespace Renvaren.UIElements
{
    /// <summary>
    /// A box with a tick and the text beside it; a click toggles Checked.
    /// </summary>
    public class UICheckBox : UIControl
    {
        private bool pChecked;

        public UICheckBox()
        {
            TextAlignment = Alignment.MiddleLeft;
        }

        public bool Checked
        {
            get { return pChecked; }
            set
            {
                if (pChecked == value) return;
                pChecked = value;
                WriteBindings("Checked");
                Invalidate();
            }
        }

        protected override void OnClick(UIMouseEventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = ContentRectangle;
            int size = System.Math.Max(8, System.Math.Min(rect.Height - 8, 28));
            Rectangle box = new Rectangle(rect.X + 4, rect.Y + (rect.Height - size) / 2, size, size);
            e.Graphics.FillRectangle(Brushes.White, box);
            using (Pen pen = new Pen(PaintForeColor, 2))
            {
                e.Graphics.DrawRectangle(pen, box);
                if (pChecked)
                    e.Graphics.DrawLines(pen, new Point[] {
                        new Point(box.X + size / 5, box.Y + size / 2),
                        new Point(box.X + size * 2 / 5, box.Bottom - size / 4),
                        new Point(box.Right - size / 5, box.Y + size / 4) });
            }
            DrawText(e.Graphics, Text, new Rectangle(box.Right + 6, rect.Y, rect.Right - box.Right - 6, rect.Height), TextAlignment);
        }
    }

    /// <summary>
    /// An on/off slider; a click toggles Checked.
    /// </summary>
    public class UISwitchButton : UIControl
    {
        private bool pChecked;

        public bool Checked
        {
            get { return pChecked; }
            set
            {
                if (pChecked == value) return;
                pChecked = value;
                WriteBindings("Checked");
                Invalidate();
            }
        }

        protected override void OnClick(UIMouseEventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = ContentRectangle;
            if (rect.Width < 4 || rect.Height < 4) return;
            int radius = rect.Height / 2;
            Color track = !Enabled ? Color.Gainsboro : (pChecked ? Color.SeaGreen : Color.Silver);
            using (SolidBrush brush = new SolidBrush(track))
                GraphicsEx.FillRoundedRectangle(e.Graphics, brush, rect.X, rect.Y, rect.Width, rect.Height, radius, RoundedCornerStyles.All);
            int knob = rect.Height - 4;
            int x = pChecked ? rect.Right - knob - 2 : rect.X + 2;
            e.Graphics.FillEllipse(Brushes.White, x, rect.Y + 2, knob, knob);
            e.Graphics.DrawEllipse(Pens.Gray, x, rect.Y + 2, knob, knob);
        }
    }
}
