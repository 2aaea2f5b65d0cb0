// Stand-in for the Renvaren toolkit (outside code): the buttons and enums that the toolkit's own
// TouchTextBox (011_Start/src/Renvaren) uses, in Renvaren.Controls.CommonControls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Renvaren.Controls.CommonControls
{
    public enum TouchTextBoxSelectionMode
    {
        Always,
        AfterMove
    }

    public enum TouchTextBoxDefaultTextVisibleMode
    {
        UnlessFocused,
        UnlessEditing
    }

    public enum TouchTextBoxCharacterCasing
    {
        Normal,
        Upper,
        Lower,
        Numeric
    }

    public enum TouchTextBoxButtonAlignment
    {
        Right,
        Left
    }

    /// <summary>
    /// When TouchTextBox hides a button: always, while the text is empty, or while it is not.
    /// </summary>
    public enum TouchTextBoxButtonVisibleMode
    {
        Always,
        WhileEditing,
        UnlessEditing
    }

    public delegate void TouchTextBoxButtonEventHandler(object sender, TouchTextBoxButtonEventArgs e);

    public class TouchTextBoxButtonEventArgs : EventArgs
    {
        private TouchTextBoxButton pButton;

        public TouchTextBoxButtonEventArgs(TouchTextBoxButton button)
        {
            pButton = button;
        }

        public TouchTextBoxButton Button
        {
            get { return pButton; }
        }
    }

    /// <summary>
    /// An image button inside a TouchTextBox, drawn and pressed by the box.
    /// </summary>
    public class TouchTextBoxButton
    {
        private Image pImage;
        private Size pSize = new Size(32, 32);
        private bool pVisible = true;
        private bool pPressed;
        internal TouchTextBoxButtonCollection Owner;

        public Image Image { get { return pImage; } set { pImage = value; Changed(); } }
        public Size Size { get { return pSize; } set { pSize = value; Changed(); } }
        public TouchTextBoxButtonAlignment Alignment { get; set; }
        public TouchTextBoxButtonVisibleMode VisibleMode { get; set; }
        public bool Visible { get { return pVisible; } set { pVisible = value; } }

        public void PerformClick()
        {
            if (Owner != null) Owner.Raise(Owner.pClick, this);
        }

        internal void Scale(SizeF factor)
        {
            pSize = new Size((int)(pSize.Width * factor.Width), (int)(pSize.Height * factor.Height));
        }

        internal void Draw(Graphics gr, Rectangle bounds)
        {
            if (pPressed)
                gr.FillRectangle(SystemBrushes.Highlight, bounds);
            if (pImage != null)
                gr.DrawImage(pImage, bounds);
        }

        internal void MouseDown(Rectangle bounds, int x, int y)
        {
            SetPressed(true);
        }

        internal void MouseMove(Rectangle bounds, int x, int y)
        {
            SetPressed(bounds.Contains(x, y));
        }

        internal void MouseUp(Rectangle bounds, int x, int y)
        {
            bool click = pPressed && bounds.Contains(x, y);
            SetPressed(false);
            if (click) PerformClick();
        }

        private void SetPressed(bool pressed)
        {
            if (pPressed == pressed) return;
            pPressed = pressed;
            Changed();
        }

        private void Changed()
        {
            if (Owner != null) Owner.Raise(Owner.pChanged, this);
        }
    }

    public class TouchTextBoxButtonCollection : Collection<TouchTextBoxButton>
    {
        public event TouchTextBoxButtonEventHandler Inserted;
        public event TouchTextBoxButtonEventHandler Removed;
        public event TouchTextBoxButtonEventHandler Cleared;
        internal TouchTextBoxButtonEventHandler pChanged;
        internal TouchTextBoxButtonEventHandler pClick;

        public event TouchTextBoxButtonEventHandler Changed { add { pChanged += value; } remove { pChanged -= value; } }
        public event TouchTextBoxButtonEventHandler Click { add { pClick += value; } remove { pClick -= value; } }

        internal void Scale(SizeF factor)
        {
            foreach (TouchTextBoxButton button in this)
                button.Scale(factor);
        }

        internal void Raise(TouchTextBoxButtonEventHandler handler, TouchTextBoxButton button)
        {
            if (handler != null) handler(this, new TouchTextBoxButtonEventArgs(button));
        }

        protected override void InsertItem(int index, TouchTextBoxButton item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
            Raise(Inserted, item);
        }

        protected override void SetItem(int index, TouchTextBoxButton item)
        {
            this[index].Owner = null;
            base.SetItem(index, item);
            item.Owner = this;
            Raise(pChanged, item);
        }

        protected override void RemoveItem(int index)
        {
            TouchTextBoxButton item = this[index];
            base.RemoveItem(index);
            item.Owner = null;
            Raise(Removed, item);
        }

        protected override void ClearItems()
        {
            foreach (TouchTextBoxButton button in this)
                button.Owner = null;
            base.ClearItems();
            Raise(Cleared, null);
        }
    }
}
