/*
 * Provides a text label that paints everything itself. It fills its background either from what
 * lies behind it or with a solid colour, blends it at a chosen opacity, and can add a square or
 * rounded border before drawing aligned text. When AutoSize is on, the label resizes itself to the
 * measured text and shifts its position so the anchored edges stay put. Mouse input is forwarded
 * to the parent's handlers by reflection, so the label does not take clicks itself. Between
 * BeginInit and EndInit, auto-sizing and repaints caused by the parent are held back. EndInit then
 * sets a flag so the next paint or scale does the pending resize.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Renvaren.Drawing;

#endregion

namespace Renvaren.Controls.CommonControls
{
    public class TransparentLabel : Control, ISupportInitialize
    {
        #region Member variables

        /// <summary>
        /// Range 0 to 1. Painting turns it into a byte, so 0.5 becomes 127.
        /// </summary>
        private double m_backgroundOpacity = 1.0;
        private RenvarenBorderStyle m_borderStyle;
        private Color m_borderColor = SystemColors.WindowFrame;
        private int m_borderCornerSize = 10;
        /// <summary>
        /// Border thickness in pixels, scaled from 96 DPI and truncated. At 96 and 144 DPI it is 1;
        /// at 192 DPI it is 2.
        /// </summary>
        private int m_border;
        /// <summary>
        /// Kept apart from the base colour so the getter returns exactly what was set, including
        /// Color.Transparent.
        /// </summary>
        private Color m_backColor = Color.Transparent;
        private Alignment m_textAlign;

        #endregion

        #region Constructor

        static TransparentLabel()
        {
        }

        public TransparentLabel()
        {
            // Horizontal DPI divided by 96 gives the scale that sets the border width.
            SizeF dpiF = GraphicsEx.CurrentDpi;
            SizeF dpi = new SizeF(dpiF.Width / 96, GraphicsEx.CurrentDpi.Height / 96f);
            m_border = (int)dpi.Width;
            m_foreBrush = new SolidBrush(ForeColor);
            m_parent = null;
            m_parentBackgroundInvalidated = null;

            TabStop = false;
            Size = new Size(100, 20);
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// After scaling, a resize left pending by EndInit is carried out against the new font and
        /// size.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            if (m_performAutoSize) UpdateAutoSize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_foreBrush != null)
                m_foreBrush.Dispose();
            m_foreBrush = null;
            base.Dispose(disposing);
        }

        #endregion

        #region Member properties

        public double BackgroundOpacity
        {
            get { return m_backgroundOpacity; }
            set
            {
                if (m_backgroundOpacity != value)
                {
                    // The value is clamped after the change check. Out-of-range input is stored at
                    // the nearest limit.
                    if (value > 1) value = 1;
                    if (value < 0) value = 0;
                    m_backgroundOpacity = value;
                    Invalidate();
                }
            }
        }

        public RenvarenBorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set
            {
                if (m_borderStyle != value)
                {
                    m_borderStyle = value;
                    // A border adds 2 × m_border to the preferred size, so changing the style
                    // resizes the label.
                    UpdateAutoSize();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The designer writes BorderStyle only when it differs from None.
        /// </summary>
        protected virtual bool ShouldSerializeBorderStyle()
        {
            return (BorderStyle != RenvarenBorderStyle.None);
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                if (m_borderColor != value)
                {
                    // An empty colour resets to the default frame colour. Color.Transparent is
                    // allowed and turns the border line off.
                    if (value.IsEmpty) value = SystemColors.WindowFrame;
                    m_borderColor = value;
                    Invalidate();
                }
            }
        }

        public int BorderCornerSize
        {
            get { return m_borderCornerSize; }
            set
            {
                if (m_borderCornerSize != value)
                {
                    // Negative sizes become 0. At paint time the size is also capped at half the
                    // smaller side.
                    if (value < 0) value = 0;
                    m_borderCornerSize = value;
                    Invalidate();
                }
            }
        }

        public override Color BackColor
        {
            get { return m_backColor; }
            set
            {
                if (m_backColor != value)
                {
                    m_backColor = value;
                    base.BackColor = value;
                    Invalidate();
                }
            }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                // Keeps the cached text brush matching ForeColor. It recreates the brush if it is
                // null, for example after Dispose.
                if (m_foreBrush == null) m_foreBrush = new SolidBrush(base.ForeColor);
                else m_foreBrush.Color = base.ForeColor;
            }
        }

        public bool AutoSize
        {
            get { return m_autoSize; }
            set
            {
                // Turning AutoSize off keeps the current size. Turning it on resizes at once,
                // unless initialization is still running.
                if (m_autoSize != value)
                {
                    m_autoSize = value;
                    if (value) UpdateAutoSize();
                }
            }
        }

        /// <summary>
        /// 0 means no wrapping: text is measured on one unbounded line. A positive value wraps text
        /// to that width and fixes the label's width.
        /// </summary>
        public int AutoWidth
        {
            get { return m_autoWidth; }
            set
            {
                if (m_autoWidth != value)
                {
                    if (value < 0) value = 0;
                    m_autoWidth = value;
                    if (AutoSize) UpdateAutoSize();
                }
            }
        }

        [ObsoleteAttribute("Use TextAlignment property instead.", false)]
        public virtual ContentAlignment TextAlign
        {
            // Only the column survives this mapping. Middle and bottom alignments read back as
            // their top counterparts, e.g. MiddleRight gives TopRight.
            get
            {
                switch (TextAlignment)
                {
                    case Alignment.TopCenter:
                    case Alignment.MiddleCenter:
                    case Alignment.BottomCenter:
                        return ContentAlignment.TopCenter;
                    case Alignment.TopRight:
                    case Alignment.MiddleRight:
                    case Alignment.BottomRight:
                        return ContentAlignment.TopRight;
                    default:
                        return ContentAlignment.TopLeft;
                }
            }
            set
            {
                // Only TopCenter and TopRight are mapped. Every other ContentAlignment, including
                // the middle and bottom ones, becomes TopLeft.
                switch (value)
                {
                    case ContentAlignment.TopCenter:
                        TextAlignment = Alignment.TopCenter;
                        break;
                    case ContentAlignment.TopRight:
                        TextAlignment = Alignment.TopRight;
                        break;
                    default:
                        TextAlignment = Alignment.TopLeft;
                        break;
                }
            }
        }

        public virtual Alignment TextAlignment
        {
            get { return m_textAlign; }
            set
            {
                if (m_textAlign != value)
                {
                    m_textAlign = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The designer writes TextAlignment only when it is not TopLeft.
        /// </summary>
        protected virtual bool ShouldSerializeTextAlignment()
        {
            return (TextAlignment != Alignment.TopLeft);
        }


        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                if (base.Text != value)
                {
                    base.Text = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region Event handler overrides

        protected override void OnTextChanged(EventArgs e)
        {
            // Resizes before the base raises TextChanged, so handlers already see the new size.
            UpdateAutoSize();
            base.OnTextChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // UpdateAutoSize sets ClientSize, which brings OnResize back here. On that second pass
            // the size already matches the preferred size, so the recursion stops.
            UpdateAutoSize();
            base.OnResize(e);
        }

        /// <summary>
        /// The point goes through screen coordinates into the parent's client space. The parent's
        /// protected OnMouseDown then receives it. The base is not called, so this label's own
        /// mouse events are never raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point pt = PointToScreen(new Point(e.X, e.Y));
            if (Parent != null)
            {
                pt = Parent.PointToClient(pt);
                InvokeMember(Parent, "OnMouseDown", new object[] { new MouseEventArgs(e.Button, 1, pt.X, pt.Y, 0) });
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point pt = this.PointToScreen(new Point(e.X, e.Y));
            if (Parent != null)
            {
                pt = Parent.PointToClient(pt);
                InvokeMember(Parent, "OnMouseMove", new object[] { new MouseEventArgs(e.Button, 1, pt.X, pt.Y, 0) });
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Point pt = this.PointToScreen(new Point(e.X, e.Y));
            if (Parent != null)
            {
                pt = Parent.PointToClient(pt);
                InvokeMember(Parent, "OnMouseUp", new object[] { new MouseEventArgs(e.Button, 1, pt.X, pt.Y, 0) });
            }
        }

        /// <summary>
        /// Finds a public or non-public instance method by name on the target's runtime type and
        /// calls it. Returns null if the target is null or has no such method.
        /// </summary>
        private object InvokeMember(object target, string methodName, object[] args)
        {
            if (target != null)
            {
                System.Reflection.MethodInfo inv = target.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (inv != null)
                    return inv.Invoke(target, args);
            }
            return null;
        }

        #endregion

        #region Member methods

        private void UpdateAutoSize()
        {
            // The pending flag is cleared first, so later paints and scales don't repeat the work.
            m_performAutoSize = false;
            if (!m_initializing && AutoSize)
            {
                Point pos = Location;
                bool locSet = false;

                Size cSize = ClientSize;
                Size checkSize = GetPreferredSize(Size.Empty);
                // Example: width shrinks from 100 to 60. With a right anchor, X moves by 40 so the
                // right edge stays put. With both left and right anchors, X moves by 20, which
                // keeps the label centred. The vertical case works the same way.
                if (cSize != checkSize)
                {
                    ClientSize = checkSize;
                    if ((Anchor & AnchorStyles.Right) == AnchorStyles.Right)
                    {
                        int w = cSize.Width - checkSize.Width;
                        if ((Anchor & AnchorStyles.Left) == AnchorStyles.Left)
                            w = w / 2;
                        pos = new Point(pos.X + w, pos.Y);
                        locSet = true;
                    }
                    if ((Anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom)
                    {
                        int h = cSize.Height - checkSize.Height;
                        if ((Anchor & AnchorStyles.Top) == AnchorStyles.Top)
                            h = h / 2;
                        pos = new Point(pos.X, pos.Y + h);
                        locSet = true;
                    }
                }
                if (locSet) Location = pos;
                // Repaints whenever auto-sizing is active, even if the size did not change.
                Invalidate();
            }
        }

        /// <summary>
        /// proposedSize is ignored. The text is measured with a fresh Graphics, wrapped at
        /// AutoWidth if it is set, and a border adds 2 × m_border on each axis. For example, 80×14
        /// text with a single 1-pixel border gives 82×16.
        /// </summary>
        public virtual Size GetPreferredSize(Size proposedSize)
        {
            Size retSize = ClientSize;
            using (Graphics gr = CreateGraphics())
            {
                retSize = GraphicsEx.MeasureString(gr, Text, Font, AutoWidth > 0 ? AutoWidth : int.MaxValue);
                if (AutoWidth > 0)
                    retSize.Width = AutoWidth;
                if (BorderStyle != RenvarenBorderStyle.None)
                {
                    retSize.Width += 2 * m_border;
                    retSize.Height += 2 * m_border;
                }
            }
            return retSize;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // The delegate is created once and reused, so that -= removes the same instance that
            // += added earlier.
            if (m_parentBackgroundInvalidated == null)
                m_parentBackgroundInvalidated = new EventHandler(ParentBackgroundInvalidated);

            // Unsubscribes from the previous parent, held in m_parent, before subscribing to the
            // new one. This way an old parent no longer causes repaints.
            IDrawBackground db = m_parent as IDrawBackground;
            if (db != null) db.BackgroundInvalidated -= m_parentBackgroundInvalidated;

            db = Parent as IDrawBackground;
            if (db != null) db.BackgroundInvalidated += m_parentBackgroundInvalidated;

            m_parent = Parent;

            base.OnParentChanged(e);
        }

        /// <summary>
        /// Repaints when the parent's background changes, except during initialization.
        /// </summary>
        private void ParentBackgroundInvalidated(object sender, EventArgs e)
        {
            if (!m_initializing) Invalidate();
        }


        #endregion

        #region Overrides

        /// <summary>
        /// Left empty: the whole background is drawn in OnPaint by DrawBackground, so the base fill
        /// is skipped.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_performAutoSize) UpdateAutoSize();

            Graphics gr = e.Graphics;
            // If the shared back buffer exists, drawing goes into it and is then copied to the
            // screen in one go. Otherwise drawing goes straight to the paint Graphics.
            BackBuffer buf = BackBufferManager.GetBackBuffer("BackBuffer");
            if (buf != null) gr = buf.GetGraphics(this);

            DrawBackground(gr);
            Draw(gr);

            if (buf != null)
            {
                Image img = buf.GetImage(this);
                e.Graphics.DrawImage(img, 0, 0);
            }

            base.OnPaint(e);
        }

        private void DrawBackground(Graphics gr)
        {
            bool transparent = (BackColor == Color.Transparent);
            // A transparent label takes its parent's colour as the colour to blend or fill with.
            Color back = (transparent && Parent != null) ? Parent.BackColor : BackColor;
            byte opacity = (byte)(BackgroundOpacity * 255.0);
            int corner = BorderCornerSize;
            int size = Math.Min(Width, Height);
            if (corner > size / 2)
                corner = size / 2;

            // What lies behind the label must show through when it is transparent or partly
            // opaque. It also shows at a rounded border's corners. That backdrop comes from the
            // parent's IDrawBackground for this label's bounds. If the parent lacks it, the
            // parent's colour is used instead.
            if (transparent || opacity != 255 || BorderStyle == RenvarenBorderStyle.Rounded)
            {
                IDrawBackground db = Parent as IDrawBackground;
                if (db != null)
                    db.DrawBackground(gr, this.Bounds);
                else
                    gr.Clear(Parent != null ? Parent.BackColor : BackColor);
            }
            else
            {
                gr.Clear(back);
            }

            // Blending is needed only for a real colour at partial opacity. At 0 the backdrop
            // stays as it is; at 255 the colour is filled solid.
            bool blendBack = (!transparent && opacity != 0 && opacity != 255);
            // Example with a 1-pixel border: offset 0 and width ClientSize.Width - 1.
            // DrawRectangle covers one pixel past its width, so the line sits exactly on the outer
            // pixels.
            int border = m_border - 1;
            switch (BorderStyle)
            {
                case RenvarenBorderStyle.None:
                    if (blendBack)
                        GraphicsEx.BlendRectangle(gr, ClientRectangle, ColorEx.FromColor(opacity, back));
                    break;
                case RenvarenBorderStyle.FixedSingle:
                default:
                    if (blendBack)
                        GraphicsEx.BlendRectangle(gr, ClientRectangle, ColorEx.FromColor(opacity, back));
                    if (m_borderColor != Color.Transparent)
                    {
                        using (Pen pen = new Pen(m_borderColor, m_border))
                        {
                            gr.DrawRectangle(pen, border, border, ClientSize.Width - border - m_border, ClientSize.Height - border - m_border);
                        }
                    }
                    break;
                case RenvarenBorderStyle.Rounded:
                    // A fully opaque rounded background is filled in the rounded shape, so the
                    // corners outside it keep the backdrop.
                    if (!transparent && opacity == 255)
                    {
                        using (Brush back1 = new SolidBrush(back))
                        {
                            GraphicsEx.FillRoundedRectangle(gr, back1, 0, 0, Width, Height, corner, RoundedCornerStyles.All);
                        }
                    }
                    if (blendBack)
                    {
                        using (Region roundReg = GraphicsEx.RoundedRegion(0, 0, Width, Height, corner, RoundedCornerStyles.All))
                        {
                            // The blend is clipped to the rounded region, so the corners stay
                            // unblended.
                            gr.Clip = roundReg;
                            if (blendBack)
                                GraphicsEx.BlendRectangle(gr, ClientRectangle, ColorEx.FromColor(opacity, back));
                            gr.ResetClip();
                        }
                    }
                    if (m_borderColor != Color.Transparent)
                    {
                        using (Pen pen = new Pen(m_borderColor, m_border))
                        {
                            GraphicsEx.DrawRoundedRectangle(gr, pen, border, border, ClientSize.Width - border, ClientSize.Height - border, corner, RoundedCornerStyles.All);
                        }
                    }
                    break;
            }
        }

        private void Draw(Graphics gr)
        {
            if (m_foreBrush == null) m_foreBrush = new SolidBrush(ForeColor);
            if (m_foreBrush != null)
            {
                Rectangle proposed = ClientRectangle;
                // Text is inset by the border thickness so it does not overlap the frame.
                if (this.BorderStyle != RenvarenBorderStyle.None)
                    proposed.Inflate(-m_border, -m_border);

                GraphicsEx.MeasureString(gr, Text, Font, AutoSize && AutoWidth > 0 ? AutoWidth : int.MaxValue);
                Alignment textAlign = Alignment.TopLeft;
                // Each named alignment passes through unchanged. Any value outside the nine named
                // ones falls back to TopLeft.
                switch (TextAlignment)
                {
                    case Alignment.TopLeft:
                        textAlign = Alignment.TopLeft;
                        break;
                    case Alignment.TopCenter:
                        textAlign = Alignment.TopCenter;
                        break;
                    case Alignment.TopRight:
                        textAlign = Alignment.TopRight;
                        break;
                    case Alignment.MiddleLeft:
                        textAlign = Alignment.MiddleLeft;
                        break;
                    case Alignment.MiddleCenter:
                        textAlign = Alignment.MiddleCenter;
                        break;
                    case Alignment.MiddleRight:
                        textAlign = Alignment.MiddleRight;
                        break;
                    case Alignment.BottomLeft:
                        textAlign = Alignment.BottomLeft;
                        break;
                    case Alignment.BottomCenter:
                        textAlign = Alignment.BottomCenter;
                        break;
                    case Alignment.BottomRight:
                        textAlign = Alignment.BottomRight;
                        break;
                }
                GraphicsEx.DrawAlignedString(gr, Text, Font, m_foreBrush, proposed, textAlign, DrawStringOptions.None);
            }
        }

        #endregion

        #region ISupportInitialize Members

        /// <summary>
        /// Stops auto-sizing and repaints caused by the parent until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
            m_initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            m_initializing = false;
            // Auto-sizing is not run here. The flag makes the next paint or scale do it.
            m_performAutoSize = true;
        }

        #endregion

        private int m_autoWidth = 0;
        private bool m_initializing = false;
        /// <summary>
        /// Defaults to true, so a new label sizes itself to its text unless this is turned off.
        /// </summary>
        private bool m_autoSize = true;
        private bool m_performAutoSize = false;
        private SolidBrush m_foreBrush;

        /// <summary>
        /// The parent whose BackgroundInvalidated event is currently subscribed. It is needed to
        /// unsubscribe when the parent changes.
        /// </summary>
        private Control m_parent;
        private EventHandler m_parentBackgroundInvalidated;
    }
}
