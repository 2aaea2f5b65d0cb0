// Stand-in for the Renvaren toolkit (outside code): small types of Renvaren.Controls.CommonControls.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Renvaren.Controls.CommonControls
{
    public enum FillDirection
    {
        LeftToRight,
        Vertical
    }

    public enum TouchScrollMode
    {
        None,
        Vertical,
        Horizontal,
        Both
    }

    public enum TouchScrollBounceMode
    {
        None,
        Vertical,
        Horizontal,
        Both
    }

    /// <summary>
    /// Two-colour gradient background of the touch controls.
    /// </summary>
    public class GradientColor
    {
        private Color pStartColor;
        private Color pEndColor;
        private FillDirection pFillDirection;

        public GradientColor(Color startColor, Color endColor, FillDirection fillDirection)
        {
            pStartColor = startColor;
            pEndColor = endColor;
            pFillDirection = fillDirection;
        }

        public Color StartColor { get { return pStartColor; } set { pStartColor = value; } }
        public Color EndColor { get { return pEndColor; } set { pEndColor = value; } }
        public FillDirection FillDirection { get { return pFillDirection; } set { pFillDirection = value; } }

        /// <summary>
        /// Fills rect; nothing is drawn while both colours are transparent.
        /// </summary>
        internal void Fill(Graphics gr, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0 || (pStartColor.A == 0 && pEndColor.A == 0)) return;
            float angle = pFillDirection == FillDirection.Vertical ? 90f : 0f;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, pStartColor, pEndColor, angle))
            {
                gr.FillRectangle(brush, rect);
            }
        }
    }

    /// <summary>
    /// A control that tells its own visibility (not its parents').
    /// </summary>
    public interface ISupportVisible
    {
        bool Visible { get; }
    }

    /// <summary>
    /// The horizontal scroll bar of a touch panel; Show hides it while scrolling stays allowed.
    /// </summary>
    public class HScrollBarProperties : HScrollBar
    {
        private bool pShow = true;

        public bool Show { get { return pShow; } set { pShow = value; } }

        /// <summary>
        /// Set by the layout: the content is wider than the panel.
        /// </summary>
        public bool AllowScroll { get; internal set; }
    }

    public class VScrollBarProperties : VScrollBar
    {
        private bool pShow = true;

        public bool Show { get { return pShow; } set { pShow = value; } }

        public bool AllowScroll { get; internal set; }
    }
}
