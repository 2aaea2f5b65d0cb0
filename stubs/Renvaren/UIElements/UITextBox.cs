// Stand-in for the Renvaren toolkit (outside code, no package serves it): the text box element of Renvaren.UIElements.
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;

namespace Renvaren.UIElements
{
    /// <summary>
    /// A one-line text entry: a tap gives it the focus, typed characters (keyboard or on-screen
    /// keyboard) go to the end of Text, Backspace removes the last one. Its Buttons sit at the
    /// right edge.
    /// </summary>
    public class UITextBox : UIControl
    {
        private int pMaxLength = 32767;
        private char pPasswordChar;
        private Color pSelectedBackColor = Color.Empty;
        private Color pSelectedForeColor = Color.Empty;

        public UITextBox()
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            TextAlignment = Alignment.MiddleLeft;
            BackColor = Color.White;
            BorderColor = Color.Gray;
        }

        public int MaxLength
        {
            get { return pMaxLength; }
            set { pMaxLength = value; }
        }

        public char PasswordChar
        {
            get { return pPasswordChar; }
            set { pPasswordChar = value; Invalidate(); }
        }

        /// <summary>
        /// Background while the box has the focus.
        /// </summary>
        public Color SelectedBackColor
        {
            get { return pSelectedBackColor; }
            set { pSelectedBackColor = value; Invalidate(); }
        }

        public Color SelectedForeColor
        {
            get { return pSelectedForeColor; }
            set { pSelectedForeColor = value; Invalidate(); }
        }

        public UIElementCollection Buttons
        {
            get { return Children; }
        }

        /// <summary>
        /// Runs a button's action; the clearing actions empty the text (the keyboard actions are
        /// left to the derived boxes).
        /// </summary>
        protected internal virtual void OnButtonClick(UITextBoxButton button)
        {
            if (button.Action == TextBoxAction.Clear || button.Action == TextBoxAction.ClearText || button.Action == TextBoxAction.ClearTextBox)
                Text = string.Empty;
        }

        protected override void OnMouseDown(UIMouseEventArgs e)
        {
            if (IsFocusable) Focus();
            base.OnMouseDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled) return;
            string text = Text ?? string.Empty;
            if (e.KeyChar == '\b')
            {
                if (text.Length > 0) Text = text.Substring(0, text.Length - 1);
            }
            else if (!char.IsControl(e.KeyChar) && text.Length < pMaxLength)
            {
                Text = text + e.KeyChar;
            }
            e.Handled = true;
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            PerformLayout();
            base.OnTextChanged(e);
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            PerformLayout();
            Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            PerformLayout();
            Invalidate();
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            PerformLayout();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// The buttons are shown as their VisibleMode says and stacked from the right edge.
        /// </summary>
        protected override void ArrangeChildren(Rectangle area)
        {
            int right = area.Right;
            bool hasText = !string.IsNullOrEmpty(Text);
            foreach (UIElement child in Children.Items)
            {
                UITextBoxButton button = child as UITextBoxButton;
                if (button == null) continue;
                UITextBoxButtonVisibleMode mode = button.VisibleMode;
                bool visible = Enabled && (mode == UITextBoxButtonVisibleMode.Auto
                    || ((mode == UITextBoxButtonVisibleMode.Focusable || mode == UITextBoxButtonVisibleMode.WhenFocused) ? Focused : hasText));
                button.Visible = visible;
                if (!visible) continue;
                Size size = button.Size;
                int side = System.Math.Min(System.Math.Max(size.Height, 24), area.Height);
                button.Bounds = new Rectangle(right - side, area.Y + (area.Height - side) / 2, side, side);
                right -= side;
            }
        }

        private int ButtonsWidth
        {
            get
            {
                int width = 0;
                foreach (UIElement child in Children.Items)
                    if (child.Visible) width += child.Width;
                return width;
            }
        }

        protected override Color PaintBackColor
        {
            get { return Focused && pSelectedBackColor != Color.Empty ? pSelectedBackColor : base.PaintBackColor; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = ContentRectangle;
            rect.Width -= ButtonsWidth;
            string text = Text ?? string.Empty;
            if (pPasswordChar != '\0') text = new string(pPasswordChar, text.Length);
            if (Focused) text += "|";
            Color fore = Focused && pSelectedForeColor != Color.Empty ? pSelectedForeColor : PaintForeColor;
            using (SolidBrush brush = new SolidBrush(fore))
                GraphicsEx.DrawAlignedString(e.Graphics, text, PaintFont, brush, rect, TextAlignment, DrawStringOptions.NoWrap);
        }
    }

    /// <summary>
    /// A small button inside a text box (clear, keyboard): draws its glyph and passes a press to
    /// its text box.
    /// </summary>
    public class UITextBoxButton : UIControl
    {
        public UITextBoxButton()
        {
            BorderThickness = 0;
            Size = new Size(24, 24);
        }

        public TextBoxAction Action { get; set; }
        public HAlignment HorizontalAlignment { get; set; }
        public StateIcon StateIcon { get; set; }
        public UITextBoxButtonVisibleMode VisibleMode { get; set; }

        protected override bool ShowPressed
        {
            get { return IsPressed; }
        }

        protected override void OnClick(UIMouseEventArgs e)
        {
            base.OnClick(e);
            UITextBox box = Parent as UITextBox;
            if (box != null) box.OnButtonClick(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int s = System.Math.Min(Width, Height) - 8;
            if (s <= 2) return;
            Rectangle r = new Rectangle((Width - s) / 2, (Height - s) / 2, s, s);
            using (Pen pen = new Pen(Color.DimGray, 2))
            {
                if (StateIcon == StateIcon.KeyboardOn || StateIcon == StateIcon.Icon2)
                {
                    e.Graphics.DrawRectangle(pen, r.X, r.Y + s / 4, s, s / 2);
                    e.Graphics.DrawLine(pen, r.X + s / 4, r.Y + s / 2, r.Right - s / 4, r.Y + s / 2);
                }
                else
                {
                    e.Graphics.DrawEllipse(pen, r);
                    int d = s / 4;
                    e.Graphics.DrawLine(pen, r.X + d, r.Y + d, r.Right - d, r.Bottom - d);
                    e.Graphics.DrawLine(pen, r.Right - d, r.Y + d, r.X + d, r.Bottom - d);
                }
            }
        }
    }
}
