// Stand-in for the Renvaren toolkit (outside code): the toolbar item model and renderer base of
// Renvaren.Controls.CommonControls, used by the toolkit's own VerticalToolbarRenderer (011_Start/src/Renvaren).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.CommonControls
{
    public enum ToolbarDockType
    {
        Horizontal,
        Vertical
    }

    public enum ToolbarItemSizeType
    {
        ByImage,
        ByImageWithoutScaling,
        ByCustomSize,
        ByCustomSizeWithoutScaling
    }

    public class ToolbarItem
    {
        private Image pImage;
        private bool pVisible = true;
        private ToolbarItemSizeType pItemSizeType = ToolbarItemSizeType.ByImage;
        private Size pCustomSize;
        private Rectangle pClientRectangle;

        public Image Image { get { return pImage; } set { pImage = value; } }
        public bool Visible { get { return pVisible; } set { pVisible = value; } }
        public ToolbarItemSizeType ItemSizeType { get { return pItemSizeType; } set { pItemSizeType = value; } }
        public Size CustomSize { get { return pCustomSize; } set { pCustomSize = value; } }

        /// <summary>
        /// Where the renderer placed the item last (for hit tests).
        /// </summary>
        public Rectangle ClientRectangle { get { return pClientRectangle; } set { pClientRectangle = value; } }
    }

    /// <summary>
    /// Lays out and draws the items of a toolbar; a subclass decides the direction.
    /// </summary>
    public abstract class AbstractToolbarRenderer
    {
        /// <summary>
        /// Where the items sit in the toolbar (the renderers name it bare, without importing Renvaren.Drawing).
        /// </summary>
        public enum Alignment
        {
            TopLeft,
            TopCenter,
            TopRight,
            MiddleLeft,
            MiddleCenter,
            MiddleRight,
            BottomLeft,
            BottomCenter,
            BottomRight
        }

        protected ToolbarDockType m_DockType;
        protected List<ToolbarItem> m_ToolbarItems = new List<ToolbarItem>();
        protected Alignment m_Alignment = Alignment.TopLeft;
        protected ToolbarItem m_FocusedItem;
        protected Control m_Parent;

        protected AbstractToolbarRenderer()
        {
        }

        protected AbstractToolbarRenderer(Control aParent)
        {
            m_Parent = aParent;
        }

        /// <summary>
        /// Draws the visible items into aRect scrolled by aScrollBarValue; returns the area they take.
        /// </summary>
        public abstract Rectangle Draw(Graphics gr, Rectangle aRect, int aScrollBarValue, int itemSpacing, SizeF scaleFactor);

        protected Size GetItemSize(ToolbarItem item)
        {
            return item.Image != null ? item.Image.Size : Size.Empty;
        }

        protected void DrawToolbarItem(Graphics gr, Rectangle rect, ToolbarItem item, bool focused, SizeF scaleFactor)
        {
            if (item.Image != null)
                gr.DrawImage(item.Image, rect);
            if (focused)
            {
                using (Pen pen = new Pen(SystemColors.Highlight, 2f * scaleFactor.Width))
                {
                    gr.DrawRectangle(pen, rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
                }
            }
        }
    }
}
