// Stand-in for the Renvaren toolkit's OutlookControls.ImageButton (outside code, no package serves it).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Renvaren.Controls.OutlookControls
{
    /// <summary>
    /// Touch button drawn by itself: background, optional image and aligned text, with other
    /// colours while pressed.
    /// </summary>
    public class ImageButton : Control, ISupportInitialize
    {
        private bool pPressed;
        private Image pImageDefault;
        private Color pBorderColor = SystemColors.ActiveBorder;
        private Color pFocusedBorderColor = SystemColors.ActiveBorder;
        private Color pPressedBackColor = SystemColors.Highlight;
        private Color pPressedBorderColor = SystemColors.ActiveBorder;
        private Color pPressedForeColor = SystemColors.HighlightText;
        private Color pDisabledForeColor = SystemColors.GrayText;
        private Alignment pTextAlignment = Alignment.BottomCenter;
        private Alignment pImageAlignment = Alignment.MiddleCenter;
        private RenvarenBorderStyle pBorderStyle = RenvarenBorderStyle.FixedSingle;

        public ImageButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public bool AutoTransparent { get; set; }
        public bool StretchImage { get; set; }
        public Size VistaButtonInflate { get; set; }
        public int BorderCornerSize { get; set; }

        public Image ImageDefault
        {
            get { return pImageDefault; }
            set { pImageDefault = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return pBorderColor; }
            set { pBorderColor = value; Invalidate(); }
        }

        public Color FocusedBorderColor
        {
            get { return pFocusedBorderColor; }
            set { pFocusedBorderColor = value; Invalidate(); }
        }

        public Color PressedBackColor
        {
            get { return pPressedBackColor; }
            set { pPressedBackColor = value; Invalidate(); }
        }

        public Color PressedBorderColor
        {
            get { return pPressedBorderColor; }
            set { pPressedBorderColor = value; Invalidate(); }
        }

        public Color PressedForeColor
        {
            get { return pPressedForeColor; }
            set { pPressedForeColor = value; Invalidate(); }
        }

        public Color DisabledForeColor
        {
            get { return pDisabledForeColor; }
            set { pDisabledForeColor = value; Invalidate(); }
        }

        public Alignment TextAlignment
        {
            get { return pTextAlignment; }
            set { pTextAlignment = value; Invalidate(); }
        }

        public Alignment ImageAlignment
        {
            get { return pImageAlignment; }
            set { pImageAlignment = value; Invalidate(); }
        }

        public RenvarenBorderStyle BorderStyle
        {
            get { return pBorderStyle; }
            set { pBorderStyle = value; Invalidate(); }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(false);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            pPressed = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            pPressed = false;
            Invalidate();
        }

        /// <summary>
        /// Every tap is a click: a tap soon after the last one comes as a double click.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            using (SolidBrush back = new SolidBrush(pPressed ? pPressedBackColor : BackColor))
                g.FillRectangle(back, r);

            if (pImageDefault != null)
            {
                if (StretchImage)
                    g.DrawImage(pImageDefault, r);
                else
                    g.DrawImage(pImageDefault, Place(pImageAlignment, pImageDefault.Size, r));
            }

            if (!String.IsNullOrEmpty(Text))
            {
                Color fore = !Enabled ? pDisabledForeColor : (pPressed ? pPressedForeColor : ForeColor);
                Size textSize = Size.Ceiling(g.MeasureString(Text, Font, r.Width));
                using (SolidBrush brush = new SolidBrush(fore))
                    g.DrawString(Text, Font, brush, Place(pTextAlignment, textSize, r));
            }

            if (pBorderStyle != RenvarenBorderStyle.None)
            {
                Color border = pPressed ? pPressedBorderColor : (Focused ? pFocusedBorderColor : pBorderColor);
                using (Pen pen = new Pen(border))
                    g.DrawRectangle(pen, 0, 0, r.Width - 1, r.Height - 1);
            }
        }

        private static Rectangle Place(Alignment alignment, Size size, Rectangle r)
        {
            int x = r.X + (r.Width - size.Width) / 2;
            int y = r.Y + (r.Height - size.Height) / 2;
            switch (alignment)
            {
                case Alignment.Left:
                case Alignment.MiddleLeft:
                    x = r.X + 2;
                    break;
                case Alignment.MiddleRight:
                    x = r.Right - size.Width - 2;
                    break;
                case Alignment.TopCenter:
                    y = r.Y + 2;
                    break;
                case Alignment.BottomLeft:
                    x = r.X + 2;
                    y = r.Bottom - size.Height - 2;
                    break;
                case Alignment.BottomCenter:
                    y = r.Bottom - size.Height - 2;
                    break;
            }
            return new Rectangle(x, y, size.Width, size.Height);
        }
    }
}
