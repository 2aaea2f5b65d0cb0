// Stand-in for the Renvaren toolkit (outside code, no package serves it): the element base of Renvaren.UIElements, built on WinForms.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;

namespace Renvaren.UIElements
{
    /// <summary>
    /// Base of every element: a real control with a rounded, bordered, optionally gradient
    /// background drawn over its parent, children laid out by their ElementLayout inside the
    /// border and Padding, and bindings against the DataContext inherited from the parents.
    /// </summary>
    public class UIElement : Control
    {
        private ElementLayout pLayout;
        private Thickness pPadding;
        private Color pBorderColor = Color.Transparent;
        private int pBorderThickness = 1;
        private int pRoundedCornerRadius;
        private RoundedCornerStyles pRoundedCornerStyles = RoundedCornerStyles.All;
        private GradientColor pBackgroundGradient = new GradientColor(Color.Empty, Color.Empty, Color.Empty, Color.Empty, 50, 50, FillDirection.Vertical);
        private bool pIsFocusable = true;
        private bool pIsHitTestVisible = true;
        private object pDataContext;
        private bool pHasDataContext;
        private int pReading;
        private bool pPressed;
        private UIElementCollection pChildren;
        private ElementBindingCollection pDataBindings;
        internal int GridColumn;
        internal int GridRow;

        public UIElement()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            BackColor = Color.Transparent;
            pChildren = new UIElementCollection(this);
            pDataBindings = new ElementBindingCollection(this);
        }

        public new event UIMouseEventHandler Click;
        public new event UIMouseEventHandler MouseUp;

        public new ElementLayout Layout
        {
            get { return pLayout; }
            set
            {
                pLayout = value;
                if (Parent != null) Parent.PerformLayout();
            }
        }

        public new Thickness Padding
        {
            get { return pPadding; }
            set { pPadding = value; PerformLayout(); Invalidate(); }
        }

        public Color BorderColor
        {
            get { return pBorderColor; }
            set { pBorderColor = value; Invalidate(); }
        }

        public int BorderThickness
        {
            get { return pBorderThickness; }
            set { pBorderThickness = value; PerformLayout(); Invalidate(); }
        }

        public int RoundedCornerRadius
        {
            get { return pRoundedCornerRadius; }
            set { pRoundedCornerRadius = value; Invalidate(); }
        }

        public RoundedCornerStyles RoundedCornerStyles
        {
            get { return pRoundedCornerStyles; }
            set { pRoundedCornerStyles = value; Invalidate(); }
        }

        public GradientColor BackgroundGradient
        {
            get { return pBackgroundGradient; }
            set { pBackgroundGradient = value; Invalidate(); }
        }

        public bool IsFocusable
        {
            get { return pIsFocusable; }
            set { pIsFocusable = value; }
        }

        public bool IsHitTestVisible
        {
            get { return pIsHitTestVisible; }
            set { pIsHitTestVisible = value; }
        }

        public UIElementCollection Children
        {
            get { return pChildren; }
        }

        public new ElementBindingCollection DataBindings
        {
            get { return pDataBindings; }
        }

        /// <summary>
        /// The object the bindings read and write; unless set here, the nearest parent element's.
        /// Setting it rebinds this element and every element inside it.
        /// </summary>
        public virtual object DataContext
        {
            get
            {
                if (pHasDataContext) return pDataContext;
                for (Control parent = Parent; parent != null; parent = parent.Parent)
                    if (parent is UIElement) return ((UIElement)parent).DataContext;
                return null;
            }
            set
            {
                pDataContext = value;
                pHasDataContext = true;
                ReadBindingsTree(this);
            }
        }

        protected bool IsPressed
        {
            get { return pPressed; }
        }

        /// <summary>
        /// The area inside the border and Padding, where children and content go.
        /// </summary>
        protected Rectangle ContentRectangle
        {
            get
            {
                Rectangle rect = pPadding.Deflate(ClientRectangle);
                int b = pBorderColor.A == 0 ? 0 : pBorderThickness;
                return new Thickness(b).Deflate(rect);
            }
        }

        protected virtual void OnForeColorChanged()
        {
            Invalidate();
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            base.OnForeColorChanged(e);
            OnForeColorChanged();
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            WriteBindings("Text");
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null && DataContext != null) ReadBindingsTree(this);
        }

        #region Bindings

        internal void ReadBinding(ElementBinding binding)
        {
            pReading++;
            try
            {
                binding.Read();
            }
            finally
            {
                pReading--;
            }
        }

        /// <summary>
        /// Writes the element's property to the bound source members (not while the element is
        /// taking values from them).
        /// </summary>
        protected void WriteBindings(string propertyName)
        {
            if (pReading > 0) return;
            foreach (ElementBinding binding in pDataBindings.Items.ToArray())
                if (binding.PropertyName == propertyName) binding.Write();
        }

        /// <summary>
        /// Rereads the element's own bindings (e.g. after its item list changed).
        /// </summary>
        protected void ReadBindings()
        {
            foreach (ElementBinding binding in pDataBindings.Items.ToArray())
                ReadBinding(binding);
        }

        private static void ReadBindingsTree(Control control)
        {
            if (control is UIElement) ((UIElement)control).ReadBindings();
            foreach (Control child in control.Controls)
                ReadBindingsTree(child);
        }

        #endregion

        #region Layout

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            ArrangeChildren(ContentRectangle);
        }

        /// <summary>
        /// Places the children in area; panels override it with their own slots. A child without
        /// a layout fills its slot.
        /// </summary>
        protected virtual void ArrangeChildren(Rectangle area)
        {
            foreach (UIElement child in pChildren.Items)
                ArrangeChild(child, area);
        }

        internal static void ArrangeChild(UIElement child, Rectangle slot)
        {
            child.Bounds = child.pLayout != null ? child.pLayout.Arrange(slot) : slot;
        }

        #endregion

        #region Mouse

        /// <summary>
        /// Elements that take no input of their own (images, labels) pass the taps on to their parent.
        /// </summary>
        protected virtual bool PassesTaps
        {
            get { return false; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) OnMouseDown(new UIMouseEventArgs(e.X, e.Y));
            UIElement parent = Parent as UIElement;
            if (PassesTaps && parent != null) parent.OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left) OnMouseUp(new UIMouseEventArgs(e.X, e.Y));
            UIElement parent = Parent as UIElement;
            if (PassesTaps && parent != null) parent.OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta));
        }

        protected virtual void OnMouseDown(UIMouseEventArgs e)
        {
            pPressed = true;
            Invalidate();
        }

        /// <summary>
        /// A release inside the element after a press on it is a click.
        /// </summary>
        protected virtual void OnMouseUp(UIMouseEventArgs e)
        {
            bool click = pPressed && ClientRectangle.Contains(e.X, e.Y);
            pPressed = false;
            Invalidate();
            if (MouseUp != null) MouseUp(this, e);
            if (click) OnClick(e);
        }

        protected virtual void OnClick(UIMouseEventArgs e)
        {
            if (Click != null) Click(this, e);
        }

        #endregion

        #region Painting

        protected virtual Color PaintBackColor
        {
            get { return BackColor; }
        }

        protected virtual GradientColor PaintGradient
        {
            get { return pBackgroundGradient; }
        }

        protected virtual Color PaintBorderColor
        {
            get { return pBorderColor; }
        }

        protected virtual int PaintBorderThickness
        {
            get { return pBorderThickness; }
        }

        /// <summary>
        /// Draws the parent under the element, so that transparent parts and rounded corners show it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Parent == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-Left, -Top);
            Rectangle clip = e.ClipRectangle;
            clip.Offset(Left, Top);
            PaintEventArgs parentArgs = new PaintEventArgs(e.Graphics, clip);
            InvokePaintBackground(Parent, parentArgs);
            InvokePaint(Parent, parentArgs);
            e.Graphics.Restore(state);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Rectangle rect = ClientRectangle;
            if (rect.Width <= 0 || rect.Height <= 0) return;
            Color back = PaintBackColor;
            if (back.A > 0)
                using (SolidBrush brush = new SolidBrush(back))
                    GraphicsEx.FillRoundedRectangle(g, brush, 0, 0, rect.Width, rect.Height, pRoundedCornerRadius, pRoundedCornerStyles);
            GradientColor gradient = PaintGradient;
            if (gradient != null)
            {
                Region clip = g.Clip;
                using (Region region = GraphicsEx.RoundedRegion(0, 0, rect.Width, rect.Height, pRoundedCornerRadius, pRoundedCornerStyles))
                {
                    g.SetClip(region, System.Drawing.Drawing2D.CombineMode.Intersect);
                    gradient.Fill(g, rect);
                }
                g.Clip = clip;
            }
            int thickness = PaintBorderThickness;
            Color border = PaintBorderColor;
            if (thickness > 0 && border.A > 0)
                using (Pen pen = new Pen(border, thickness))
                {
                    int h = thickness / 2;
                    GraphicsEx.DrawRoundedRectangle(g, pen, h, h, rect.Width - 2 * h, rect.Height - 2 * h, pRoundedCornerRadius, pRoundedCornerStyles);
                }
            base.OnPaint(e);
        }

        #endregion
    }

    /// <summary>
    /// The child elements of an element or host, in the order they were added (later ones on top).
    /// </summary>
    public class UIElementCollection
    {
        private Control pOwner;
        private List<UIElement> pItems = new List<UIElement>();

        internal UIElementCollection(Control owner)
        {
            pOwner = owner;
        }

        public void Add(UIElement element)
        {
            pItems.Add(element);
            pOwner.Controls.Add(element);
            element.BringToFront();
        }

        /// <summary>
        /// Adds the element to a grid cell.
        /// </summary>
        public void Add(UIElement element, int column, int row)
        {
            element.GridColumn = column;
            element.GridRow = row;
            Add(element);
        }

        public void AddRange(UIElement[] elements)
        {
            foreach (UIElement element in elements)
                Add(element);
        }

        internal List<UIElement> Items { get { return pItems; } }
    }
}
