// Stand-in for the Renvaren toolkit (outside code, no package serves it): the WinForms host of Renvaren.UIElements elements.
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;

namespace Renvaren.UIElements.Controls
{
    /// <summary>
    /// The control a form holds its elements in: lays its Children out by their ElementLayout
    /// over the whole client area and paints colour, gradient and image behind them.
    /// </summary>
    public class UIElementPanelControl : Control
    {
        private UIElementCollection pChildren;
        private GradientColor pBackgroundGradient = new GradientColor(Color.Empty, Color.Empty, Color.Empty, Color.Empty, 50, 50, FillDirection.Vertical);
        private Image pBackgroundImage;
        private ImageLayout pBackgroundImageLayout;

        public UIElementPanelControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            pChildren = new UIElementCollection(this);
        }

        public UIElementCollection Children
        {
            get { return pChildren; }
        }

        public GradientColor BackgroundGradient
        {
            get { return pBackgroundGradient; }
            set { pBackgroundGradient = value; Invalidate(); }
        }

        public new Image BackgroundImage
        {
            get { return pBackgroundImage; }
            set { pBackgroundImage = value; Invalidate(); }
        }

        public new ImageLayout BackgroundImageLayout
        {
            get { return pBackgroundImageLayout; }
            set { pBackgroundImageLayout = value; Invalidate(); }
        }

        public void SuspendElementLayout()
        {
            SuspendLayout();
        }

        /// <summary>
        /// The elements are always laid out again (the form may have resized the host meanwhile).
        /// </summary>
        public void ResumeElementLayout(bool performLayout)
        {
            ResumeLayout(true);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            foreach (UIElement child in pChildren.Items)
                UIElement.ArrangeChild(child, ClientRectangle);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (pBackgroundGradient != null) pBackgroundGradient.Fill(e.Graphics, ClientRectangle);
            if (pBackgroundImage == null) return;
            Point at = pBackgroundImageLayout == ImageLayout.Center
                ? new Point((Width - pBackgroundImage.Width) / 2, (Height - pBackgroundImage.Height) / 2)
                : Point.Empty;
            e.Graphics.DrawImage(pBackgroundImage, at.X, at.Y, pBackgroundImage.Width, pBackgroundImage.Height);
        }
    }
}
