// Stand-in for the Renvaren toolkit's OutlookShortcutBar, Group and Shortcut (outside code, no package serves it).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.OutlookControls
{
    public class SelectedIndexChangedEventArgs : EventArgs
    {
        private int pGroupIndex;
        private int pShortcutIndex;

        public SelectedIndexChangedEventArgs(int groupIndex, int shortcutIndex)
        {
            pGroupIndex = groupIndex;
            pShortcutIndex = shortcutIndex;
        }

        public int GroupIndex
        {
            get { return pGroupIndex; }
        }

        public int ShortcutIndex
        {
            get { return pShortcutIndex; }
        }
    }

    public delegate void SelectedIndexChangedEventHandler(object sender, SelectedIndexChangedEventArgs e);

    public class Shortcut
    {
        public int ImageIndex = -1;
        public string Name;
        public string Text;
    }

    public class ShortcutCollection : List<Shortcut>
    {
    }

    /// <summary>
    /// One header of the bar with its shortcuts. Setting SelectedIndex raises the bar's
    /// SelectedShortcutIndexChanged, as a tap on the shortcut does.
    /// </summary>
    public class Group
    {
        private int pSelectedIndex = -1;
        internal OutlookShortcutBar Owner;

        public GradientColor GradientBackColor;
        public string Name;
        public string Text;
        public ShortcutCollection Shortcuts = new ShortcutCollection();
        public Color ShortcutsBackColor = Color.White;
        public Font ShortcutsFont;
        public Color ShortcutsForeColor = Color.Black;
        public ImageList ShortcutsImageList;
        public TextStyle ShortcutsTextStyle;
        public ViewStyle ShortcutsViewStyle;
        public int ShortcutsWidth = 60;

        public int SelectedIndex
        {
            get { return pSelectedIndex; }
            set
            {
                if (pSelectedIndex == value)
                    return;
                pSelectedIndex = value;
                if (Owner != null)
                    Owner.OnShortcutSelected(this);
            }
        }
    }

    public class GroupCollection : List<Group>
    {
        private OutlookShortcutBar pOwner;

        internal GroupCollection(OutlookShortcutBar owner)
        {
            pOwner = owner;
        }

        public new void Add(Group group)
        {
            group.Owner = pOwner;
            base.Add(group);
            pOwner.Invalidate();
        }
    }

    /// <summary>
    /// Touch menu: group headers stacked from the top down to the open group, the remaining headers
    /// at the bottom, and the open group's shortcuts between them, scrolled with two large buttons
    /// when they do not fit.
    /// </summary>
    public class OutlookShortcutBar : Control
    {
        private GroupCollection pGroups;
        private int pOpenGroup;
        private int pFirstShortcut;

        public OutlookShortcutBar()
        {
            pGroups = new GroupCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            GroupHeight = 30;
            ScrollBarHeight = 30;
            ScrollBarWidth = 40;
            GroupsBackColor = SystemColors.Control;
            GroupsForeColor = SystemColors.ControlText;
            SelGroupsBackColor = SystemColors.Highlight;
            SelGroupsForeColor = SystemColors.HighlightText;
        }

        public event SelectedIndexChangedEventHandler SelectedShortcutIndexChanged;

        public bool AutoScroll { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public int GroupHeight { get; set; }
        public Color GroupsBackColor { get; set; }
        public Color GroupsForeColor { get; set; }
        public Font GroupsFont { get; set; }
        public int ScrollBarHeight { get; set; }
        public int ScrollBarWidth { get; set; }
        public Color SelGroupsBackColor { get; set; }
        public Color SelGroupsForeColor { get; set; }
        public Font TitleFont { get; set; }
        public Color TitleForeColor { get; set; }

        public GroupCollection Groups
        {
            get { return pGroups; }
        }

        internal void OnShortcutSelected(Group group)
        {
            Invalidate();
            if (SelectedShortcutIndexChanged != null)
                SelectedShortcutIndexChanged(this, new SelectedIndexChangedEventArgs(pGroups.IndexOf(group), group.SelectedIndex));
        }

        private Rectangle HeaderBounds(int index)
        {
            int y = index <= pOpenGroup ? index * GroupHeight : Height - (pGroups.Count - index) * GroupHeight;
            return new Rectangle(0, y, Width, GroupHeight);
        }

        private Rectangle ContentBounds()
        {
            int top = (pOpenGroup + 1) * GroupHeight;
            int bottom = Height - (pGroups.Count - pOpenGroup - 1) * GroupHeight;
            return new Rectangle(0, top, Width, Math.Max(0, bottom - top));
        }

        private int ItemHeight(Group group)
        {
            int image = group.ShortcutsImageList != null ? group.ShortcutsImageList.ImageSize.Height : 0;
            Font font = group.ShortcutsFont ?? Font;
            return Math.Max(image, font.Height) + 10;
        }

        private bool Scrolls(Group group)
        {
            return group.Shortcuts.Count * ItemHeight(group) > ContentBounds().Height;
        }

        private Rectangle ScrollUpBounds()
        {
            Rectangle c = ContentBounds();
            return new Rectangle(c.Right - ScrollBarWidth, c.Top, ScrollBarWidth, ScrollBarHeight);
        }

        private Rectangle ScrollDownBounds()
        {
            Rectangle c = ContentBounds();
            return new Rectangle(c.Right - ScrollBarWidth, c.Bottom - ScrollBarHeight, ScrollBarWidth, ScrollBarHeight);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; i < pGroups.Count; i++)
            {
                if (HeaderBounds(i).Contains(e.Location))
                {
                    pOpenGroup = i;
                    pFirstShortcut = 0;
                    Invalidate();
                    return;
                }
            }
            if (pOpenGroup >= pGroups.Count)
                return;
            Group group = pGroups[pOpenGroup];
            if (Scrolls(group))
            {
                if (ScrollUpBounds().Contains(e.Location))
                {
                    pFirstShortcut = Math.Max(0, pFirstShortcut - 1);
                    Invalidate();
                    return;
                }
                if (ScrollDownBounds().Contains(e.Location))
                {
                    pFirstShortcut = Math.Min(group.Shortcuts.Count - 1, pFirstShortcut + 1);
                    Invalidate();
                    return;
                }
            }
            Rectangle c = ContentBounds();
            if (!c.Contains(e.Location))
                return;
            int index = pFirstShortcut + (e.Y - c.Top) / ItemHeight(group);
            if (index < group.Shortcuts.Count)
                group.SelectedIndex = index;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Font groupsFont = GroupsFont ?? Font;
            StringFormat centre = new StringFormat();
            centre.Alignment = StringAlignment.Center;
            centre.LineAlignment = StringAlignment.Center;
            StringFormat left = new StringFormat();
            left.LineAlignment = StringAlignment.Center;

            for (int i = 0; i < pGroups.Count; i++)
            {
                Rectangle h = HeaderBounds(i);
                bool open = i == pOpenGroup;
                using (SolidBrush back = new SolidBrush(open ? SelGroupsBackColor : GroupsBackColor))
                    g.FillRectangle(back, h);
                using (SolidBrush fore = new SolidBrush(open ? SelGroupsForeColor : GroupsForeColor))
                    g.DrawString(pGroups[i].Text, groupsFont, fore, h, centre);
                g.DrawRectangle(Pens.White, h.X, h.Y, h.Width - 1, h.Height - 1);
            }

            if (pOpenGroup < pGroups.Count)
            {
                Group group = pGroups[pOpenGroup];
                Rectangle c = ContentBounds();
                using (SolidBrush back = new SolidBrush(group.ShortcutsBackColor))
                    g.FillRectangle(back, c);
                g.SetClip(c);
                int itemHeight = ItemHeight(group);
                Font font = group.ShortcutsFont ?? Font;
                for (int i = pFirstShortcut; i < group.Shortcuts.Count; i++)
                {
                    Shortcut s = group.Shortcuts[i];
                    Rectangle item = new Rectangle(c.X, c.Y + (i - pFirstShortcut) * itemHeight, c.Width, itemHeight);
                    if (i == group.SelectedIndex)
                        g.FillRectangle(SystemBrushes.Highlight, item);
                    int imageWidth = group.ShortcutsWidth;
                    if (group.ShortcutsImageList != null && s.ImageIndex >= 0 && s.ImageIndex < group.ShortcutsImageList.Images.Count)
                    {
                        Size size = group.ShortcutsImageList.ImageSize;
                        g.DrawImage(group.ShortcutsImageList.Images[s.ImageIndex], item.X + (imageWidth - size.Width) / 2, item.Y + (itemHeight - size.Height) / 2, size.Width, size.Height);
                    }
                    using (SolidBrush fore = new SolidBrush(group.ShortcutsForeColor))
                        g.DrawString(s.Text, font, fore, new Rectangle(item.X + imageWidth, item.Y, item.Width - imageWidth, itemHeight), left);
                }
                if (Scrolls(group))
                {
                    DrawScrollButton(g, ScrollUpBounds(), "\u25B2", groupsFont, centre);
                    DrawScrollButton(g, ScrollDownBounds(), "\u25BC", groupsFont, centre);
                }
                g.ResetClip();
            }
            if (BorderStyle != BorderStyle.None)
                g.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);
        }

        private void DrawScrollButton(Graphics g, Rectangle r, string arrow, Font font, StringFormat format)
        {
            using (SolidBrush back = new SolidBrush(GroupsBackColor))
                g.FillRectangle(back, r);
            using (SolidBrush fore = new SolidBrush(GroupsForeColor))
                g.DrawString(arrow, font, fore, r, format);
        }
    }
}
