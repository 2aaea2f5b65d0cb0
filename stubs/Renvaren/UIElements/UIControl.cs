// Stand-in for the Renvaren toolkit (outside code, no package serves it): the control element base of Renvaren.UIElements.
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;

namespace Renvaren.UIElements
{
    /// <summary>
    /// Background look of a state (pressed, disabled); unset (empty) values keep the normal look.
    /// </summary>
    public class UIBackgroundSettings
    {
        public Color BackColor = Color.Empty;
        public Color BorderColor = Color.Empty;
        public int BorderThickness = -1;
        public GradientColor Gradient = new GradientColor(Color.Empty, Color.Empty, Color.Empty, Color.Empty, 50, 50, FillDirection.Vertical);
    }

    /// <summary>
    /// Text look of a state (pressed, disabled); unset (empty) values keep the normal look.
    /// </summary>
    public class UITextSettings
    {
        public Font Font;
        public Color ForeColor = Color.Empty;
    }

    /// <summary>
    /// An element with text: text alignment and the pressed and disabled looks.
    /// </summary>
    public class UIControl : UIElement
    {
        private Alignment pTextAlignment = Alignment.MiddleCenter;
        private Color pDisabledForeColor = Color.Empty;
        private UIBackgroundSettings pPressedBackground = new UIBackgroundSettings();
        private UIBackgroundSettings pDisabledBackground = new UIBackgroundSettings();
        private UITextSettings pPressedText = new UITextSettings();
        private UITextSettings pDisabledText = new UITextSettings();

        public Alignment TextAlignment
        {
            get { return pTextAlignment; }
            set { pTextAlignment = value; Invalidate(); }
        }

        public Color DisabledForeColor
        {
            get { return pDisabledForeColor; }
            set { pDisabledForeColor = value; Invalidate(); }
        }

        public UIBackgroundSettings PressedBackground
        {
            get { return pPressedBackground; }
        }

        public UIBackgroundSettings DisabledBackground
        {
            get { return pDisabledBackground; }
        }

        public UITextSettings PressedText
        {
            get { return pPressedText; }
        }

        public UITextSettings DisabledText
        {
            get { return pDisabledText; }
        }

        /// <summary>
        /// True while the pressed look applies (buttons override it).
        /// </summary>
        protected virtual bool ShowPressed
        {
            get { return false; }
        }

        private UIBackgroundSettings StateBackground
        {
            get { return !Enabled ? pDisabledBackground : (ShowPressed ? pPressedBackground : null); }
        }

        protected override Color PaintBackColor
        {
            get
            {
                UIBackgroundSettings state = StateBackground;
                return state != null && state.BackColor != Color.Empty ? state.BackColor : BackColor;
            }
        }

        protected override GradientColor PaintGradient
        {
            get
            {
                UIBackgroundSettings state = StateBackground;
                if (state == null) return base.PaintGradient;
                if (state.Gradient.StartColor.A > 0 || state.Gradient.EndColor.A > 0) return state.Gradient;
                return state.BackColor != Color.Empty ? null : base.PaintGradient;
            }
        }

        protected override Color PaintBorderColor
        {
            get
            {
                UIBackgroundSettings state = StateBackground;
                return state != null && state.BorderColor != Color.Empty ? state.BorderColor : base.PaintBorderColor;
            }
        }

        protected override int PaintBorderThickness
        {
            get
            {
                UIBackgroundSettings state = StateBackground;
                return state != null && state.BorderThickness >= 0 ? state.BorderThickness : base.PaintBorderThickness;
            }
        }

        /// <summary>
        /// The text colour of the current state; a disabled element without its own disabled
        /// colour takes that of the nearest parent control that has one.
        /// </summary>
        protected Color PaintForeColor
        {
            get
            {
                if (Enabled) return ShowPressed && pPressedText.ForeColor != Color.Empty ? pPressedText.ForeColor : ForeColor;
                for (Control control = this; control != null; control = control.Parent)
                {
                    UIControl element = control as UIControl;
                    if (element == null) continue;
                    if (element.pDisabledText.ForeColor != Color.Empty) return element.pDisabledText.ForeColor;
                    if (element.pDisabledForeColor != Color.Empty) return element.pDisabledForeColor;
                }
                return Color.Gray;
            }
        }

        protected Font PaintFont
        {
            get { return !Enabled && pDisabledText.Font != null ? pDisabledText.Font : Font; }
        }

        internal void DrawText(Graphics g, string text, Rectangle rect, Alignment alignment)
        {
            if (string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0) return;
            using (SolidBrush brush = new SolidBrush(PaintForeColor))
                GraphicsEx.DrawAlignedString(g, text, PaintFont, brush, rect, alignment, DrawStringOptions.None);
        }
    }
}
