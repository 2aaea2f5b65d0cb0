// Stand-in for the Renvaren toolkit (outside code, no package serves it): the combo box element of Renvaren.UIElements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;

namespace Renvaren.UIElements
{
    /// <summary>
    /// Fonts of the drop-down list.
    /// </summary>
    public class UIComboBoxListView
    {
        public Font Font;
        public Font SelectedFont;
    }

    /// <summary>
    /// Colours of the drop-down arrow.
    /// </summary>
    public class UIComboBoxArrow
    {
        public Color BorderColor = Color.Gray;
        public Color TriangleColor = Color.Black;
    }

    /// <summary>
    /// Shows the selected item (its DisplayMember) with an arrow; a tap opens the item list over
    /// the form, a tap on an item selects it. A selection change writes the bindings
    /// (SelectedItem, SelectedValue, SelectedIndex) back, then raises SelectedItemChanged and
    /// TextChanged.
    /// </summary>
    public class UIComboBox : UIControl
    {
        private List<object> pItems = new List<object>();
        private object pDataSource;
        private int pSelectedIndex = -1;
        private string pDisplayMember = string.Empty;
        private string pValueMember = string.Empty;
        private int pDropDownHeight;
        private UIComboBoxListView pListView = new UIComboBoxListView();
        private UIComboBoxArrow pArrowElement = new UIComboBoxArrow();
        private ListBox pDropDown;

        public event EventHandler SelectedItemChanged;

        public UIComboBox()
        {
            TextAlignment = Alignment.MiddleLeft;
            BackColor = Color.White;
            BorderColor = Color.Gray;
        }

        public UIComboBoxListView ListView { get { return pListView; } }
        public UIComboBoxArrow ArrowElement { get { return pArrowElement; } }
        public DropDownPosition DropDownPosition { get; set; }

        /// <summary>
        /// Height of the opened list; 0 fits the items (at most the form).
        /// </summary>
        public int DropDownHeight
        {
            get { return pDropDownHeight; }
            set { pDropDownHeight = value; }
        }

        public string DisplayMember
        {
            get { return pDisplayMember; }
            set { pDisplayMember = value ?? string.Empty; Invalidate(); }
        }

        public string ValueMember
        {
            get { return pValueMember; }
            set { pValueMember = value ?? string.Empty; }
        }

        /// <summary>
        /// The items (any enumerable); setting it clears the selection and rereads the bindings.
        /// </summary>
        public object DataSource
        {
            get { return pDataSource; }
            set
            {
                pDataSource = value;
                pItems.Clear();
                if (value is IEnumerable)
                    foreach (object item in (IEnumerable)value)
                        pItems.Add(item);
                pSelectedIndex = -1;
                base.Text = string.Empty;
                ReadBindings();
            }
        }

        public string[] StringData
        {
            get { return pDataSource as string[]; }
            set { DataSource = value; }
        }

        public int SelectedIndex
        {
            get { return pSelectedIndex; }
            set
            {
                if (value < -1 || value >= pItems.Count) value = -1;
                if (value == pSelectedIndex) return;
                pSelectedIndex = value;
                WriteBindings("SelectedItem");
                WriteBindings("SelectedValue");
                WriteBindings("SelectedIndex");
                if (SelectedItemChanged != null) SelectedItemChanged(this, EventArgs.Empty);
                base.Text = value < 0 ? string.Empty : GetText(pItems[value]);
            }
        }

        public object SelectedItem
        {
            get { return pSelectedIndex < 0 ? null : pItems[pSelectedIndex]; }
            set { SelectedIndex = IndexOf(value, null); }
        }

        /// <summary>
        /// The ValueMember of the selected item (the item itself without a ValueMember).
        /// </summary>
        public object SelectedValue
        {
            get { return pSelectedIndex < 0 ? null : GetMember(pItems[pSelectedIndex], pValueMember); }
            set { SelectedIndex = IndexOf(value, pValueMember); }
        }

        /// <summary>
        /// The shown text of the selected item; setting it selects the item shown so.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                for (int i = 0; i < pItems.Count; i++)
                    if (GetText(pItems[i]) == value)
                    {
                        SelectedIndex = i;
                        return;
                    }
                base.Text = value;
            }
        }

        private int IndexOf(object value, string member)
        {
            if (value == null) return -1;
            for (int i = 0; i < pItems.Count; i++)
                if (Equals(GetMember(pItems[i], member), value)) return i;
            for (int i = 0; i < pItems.Count; i++)
                if (Convert.ToString(GetMember(pItems[i], member)) == Convert.ToString(value)) return i;
            return -1;
        }

        private static object GetMember(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member)) return item;
            System.Reflection.PropertyInfo property = ElementBinding.FindProperty(item.GetType(), member);
            return property != null ? property.GetValue(item, null) : item;
        }

        private string GetText(object item)
        {
            return Convert.ToString(GetMember(item, pDisplayMember));
        }

        protected override void OnClick(UIMouseEventArgs e)
        {
            base.OnClick(e);
            if (pItems.Count > 0) ShowDropDown();
        }

        #region Drop-down list

        private void ShowDropDown()
        {
            Form form = FindForm();
            if (pDropDown != null)
            {
                CloseDropDown();
                return;
            }
            if (form == null) return;
            Font font = pListView.Font ?? Font;
            ListBox list = new ListBox();
            list.DrawMode = DrawMode.OwnerDrawFixed;
            list.ItemHeight = Math.Max(font.Height + 12, 30);
            list.IntegralHeight = false;
            list.Font = font;
            list.BorderStyle = BorderStyle.FixedSingle;
            foreach (object item in pItems)
                list.Items.Add(GetText(item));
            list.SelectedIndex = pSelectedIndex;
            int height = pDropDownHeight > 0 ? pDropDownHeight : pItems.Count * list.ItemHeight + 2;
            height = Math.Min(height, form.ClientSize.Height);
            Rectangle me = form.RectangleToClient(RectangleToScreen(ClientRectangle));
            int y = me.Bottom;
            if (y + height > form.ClientSize.Height) y = Math.Max(0, form.ClientSize.Height - height);
            list.Bounds = new Rectangle(me.X, y, Math.Max(me.Width, 120), height);
            list.DrawItem += new DrawItemEventHandler(dropDown_DrawItem);
            list.MouseUp += new MouseEventHandler(dropDown_MouseUp);
            list.LostFocus += new EventHandler(dropDown_LostFocus);
            pDropDown = list;
            form.Controls.Add(list);
            list.BringToFront();
            list.Focus();
        }

        private void CloseDropDown()
        {
            ListBox list = pDropDown;
            if (list == null) return;
            pDropDown = null;
            if (list.Parent != null) list.Parent.Controls.Remove(list);
            list.Dispose();
        }

        private void dropDown_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Font font = selected && pListView.SelectedFont != null ? pListView.SelectedFont : e.Font;
            e.Graphics.FillRectangle(selected ? Brushes.SteelBlue : Brushes.White, e.Bounds);
            e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.Left, e.Bounds.Bottom - 1, e.Bounds.Right, e.Bounds.Bottom - 1);
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                Rectangle text = new Rectangle(e.Bounds.X + 6, e.Bounds.Y, e.Bounds.Width - 6, e.Bounds.Height);
                e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), font, selected ? Brushes.White : Brushes.Black, text, format);
            }
        }

        private void dropDown_MouseUp(object sender, MouseEventArgs e)
        {
            int index = ((ListBox)sender).IndexFromPoint(e.Location);
            if (index < 0) return;
            CloseDropDown();
            SelectedIndex = index;
        }

        private void dropDown_LostFocus(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(CloseDropDown));
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = ContentRectangle;
            int arrow = Math.Min(rect.Height, 40);
            Rectangle arrowRect = new Rectangle(rect.Right - arrow, rect.Y, arrow, rect.Height);
            DrawText(e.Graphics, Text, new Rectangle(rect.X + 4, rect.Y, rect.Width - arrow - 4, rect.Height), TextAlignment);
            using (Pen pen = new Pen(pArrowElement.BorderColor))
                e.Graphics.DrawLine(pen, arrowRect.X, arrowRect.Y + 4, arrowRect.X, arrowRect.Bottom - 4);
            int cx = arrowRect.X + arrowRect.Width / 2, cy = arrowRect.Y + arrowRect.Height / 2, s = Math.Max(3, arrow / 6);
            using (SolidBrush brush = new SolidBrush(Enabled ? pArrowElement.TriangleColor : Color.Gray))
                e.Graphics.FillPolygon(brush, new Point[] { new Point(cx - s, cy - s / 2), new Point(cx + s, cy - s / 2), new Point(cx, cy + s / 2 + 1) });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) CloseDropDown();
            base.Dispose(disposing);
        }
    }
}
