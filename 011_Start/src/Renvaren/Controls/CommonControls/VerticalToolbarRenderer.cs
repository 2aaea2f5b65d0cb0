using System;
using System.Drawing;
namespace Renvaren.Controls.CommonControls
{
    /// <summary>
    /// Provides vertical drawing mechanism for the <see cref="Toolbar"/> Control.
    /// </summary>
    internal class VerticalToolbarRenderer : AbstractToolbarRenderer
    {
        /// <summary>
        /// Creates new instance of the <see cref="VerticalToolbarRenderer"/> class.
        /// </summary>
        public VerticalToolbarRenderer()
        {
            m_DockType = ToolbarDockType.Vertical;
        }

        /// <summary>
        /// Creates new instance of the <see cref="VerticalToolbarRenderer"/> class.
        /// </summary>
        /// <param name="aParent">Parent control</param>
        public VerticalToolbarRenderer(System.Windows.Forms.Control aParent)
            : base(aParent)
        {
            m_DockType = ToolbarDockType.Vertical;
        }

        /// <summary>
        /// Draws the items inside the given rectangle.
        /// </summary>
        /// <param name="gr">The <see cref="Graphics"/> draw surface.</param>
        /// <param name="aRect"><see cref="Rectangle"/> area where will be the items drawed.</param>
        /// <param name="aScrollBarValue">Vertical position in the buffered bitmap.</param>
        /// <param name="itemSpacing">Spacing between the items</param>
        /// <param name="scaleFactor">The <see cref="SizeF"/> value defining how will be the items sized.</param>
        public override Rectangle Draw(Graphics gr, Rectangle aRect, int aScrollBarValue, int itemSpacing, SizeF scaleFactor)
        {
            return DrawCentered(gr, aRect, aScrollBarValue, itemSpacing, scaleFactor);
        }

        /// <summary>
        /// Draws centered.
        /// </summary>
        /// <param name="gr">The <see cref="Graphics"/> draw surface.</param>
        /// <param name="aRect">aRect <see cref="Rectangle"/> area where will be the items drawn.</param>
        /// <param name="aScrollBarValue">Vertical position in the buffered bitmap.</param>
        /// <param name="itemSpacing">Spacing between the items</param>
        /// <param name="scaleFactor">The <see cref="SizeF"/> value defining how will be the items sized.</param>
        /// <returns>Returns ToolbarDockType.Vertical item rectangle</returns>
        public Rectangle DrawCentered(Graphics gr, Rectangle aRect, int aScrollBarValue, int itemSpacing, SizeF scaleFactor)
        {
            // Lays out the items in two passes. The first stacks them top-down and records each
            // rectangle. The second moves them for vertical and horizontal alignment and draws
            // them. The total height is only known after the first pass, so the vertical offset
            // has to wait until then.
            bool isFocused = false;
            Rectangle aResult = new Rectangle(0, 0, aRect.Width, 0);
            // The start is shifted up by the scroll value, so scrolled items can get a Y above
            // aRect.Y.
            Point itemRect = new Point(aRect.Location.X, aRect.Location.Y - aScrollBarValue);
            int distance = 0;

            int cnt = m_ToolbarItems.Count;
            for (int i = 0; i < cnt; i++)
            {
                ToolbarItem anItem = m_ToolbarItems[i];
                if (!anItem.Visible)
                    continue;

                Size itemSize;
                if (anItem.ItemSizeType == ToolbarItemSizeType.ByImage)
                {
                    itemSize = GetItemSize(anItem);
                    // The image size is scaled per axis, and the fraction is truncated. For
                    // example, 24 × 1.5 = 36, and 25 × 1.5 gives 37.
                    itemSize = new Size((int)(itemSize.Width * scaleFactor.Width), (int)(itemSize.Height * scaleFactor.Height));
                }
                else if (anItem.ItemSizeType == ToolbarItemSizeType.ByImageWithoutScaling)
                {
                    itemSize = GetItemSize(anItem);
                }
                else //custom
                {
                    itemSize = anItem.CustomSize;
                    // Other custom size types keep CustomSize unscaled.
                    if (anItem.ItemSizeType == ToolbarItemSizeType.ByCustomSize)
                    {
                        itemSize = new Size((int)(itemSize.Width * scaleFactor.Width), (int)(itemSize.Height * scaleFactor.Height));
                    }
                }

                // Each visible item starts right under the previous one; the first gets no gap and
                // every later one gets itemSpacing above it. Hidden items add neither height nor
                // spacing.
                Rectangle clientRect = new Rectangle(itemRect.X, itemRect.Y + distance, itemSize.Width, itemSize.Height);
                anItem.ClientRectangle = clientRect;
                itemRect = new Point(clientRect.X, clientRect.Bottom);

                // The height totals every visible item plus the gaps between them. With heights
                // 32, 32 and 48 and a spacing of 4, the result is 32 + 36 + 52 = 120.
                aResult.Height += clientRect.Height + distance;
                distance = itemSpacing;
            }

            //descent if needed
            distance = 0;
            switch(m_Alignment)
            {
                case Alignment.BottomLeft:
                case Alignment.BottomCenter:
                case Alignment.BottomRight:
                    // Free space left under the stack, so a bottom-aligned stack ends at the
                    // bottom edge of aRect.
                    distance = aRect.Height - aResult.Height;
                    break;

                case Alignment.MiddleLeft:
                case Alignment.MiddleCenter:
                case Alignment.MiddleRight:
                    // Half the free space, so the stack sits centred. With aRect.Height 200 and a
                    // total of 120, every item moves down 40.
                    distance = (aRect.Height - aResult.Height) / 2;
                    break;

                default:
                    break;

            }
            // When the items are taller than the area, they stay top-aligned rather than starting
            // above aRect.
            if (distance < 0)
                distance = 0;

            //arange horizontally
            for (int i = 0; i < cnt; i++)
            {
                ToolbarItem anItem = m_ToolbarItems[i];
                if (!anItem.Visible)
                    continue;

                isFocused = m_FocusedItem != null && m_FocusedItem.Equals(anItem);

                Rectangle clientRect = HorizontalAlignItem(anItem.ClientRectangle, distance, aRect);
                // The stored rectangle is the final, aligned one, not the one from the first pass.
                anItem.ClientRectangle = clientRect;

                //draw visible
                if ((clientRect.Y <= aRect.Bottom && clientRect.Y >= aRect.Y) ||
                    (clientRect.Bottom >= aRect.Y && clientRect.Bottom <= aRect.Bottom) )
                    DrawToolbarItem(gr, clientRect, anItem, isFocused, scaleFactor);
            }

            // Width is aRect.Width; Height is the stacked height of the visible items before
            // alignment and scrolling.
            return aResult;
        }

        /// <summary>
        /// Horizontalaligns the toolbar item.
        /// </summary>
        /// <param name="aClientRectangle">Toolbos item client rectangle.</param>
        /// <param name="offsetY">Item offset from top.</param>
        /// <param name="aCtrlClientRect">The source containing rectangle.</param>
        private Rectangle HorizontalAlignItem(Rectangle aClientRectangle, int offsetY, Rectangle aCtrlClientRect)
        {
            // Moves the rectangle right by the horizontal alignment offset and down by offsetY.
            // Left alignments get no horizontal shift.
            Rectangle result = aClientRectangle;
            int distance = 0;
            switch (m_Alignment)
            {
                case Alignment.BottomCenter:
                case Alignment.MiddleCenter:
                case Alignment.TopCenter:
                    {
                        // An item wider than the container gets a negative offset here and sticks
                        // out on both sides.
                        distance = (aCtrlClientRect.Width - aClientRectangle.Width) / 2;
                        break;
                    }

                case Alignment.BottomRight:
                case Alignment.MiddleRight:
                case Alignment.TopRight:
                    {
                        distance = aCtrlClientRect.Width - aClientRectangle.Width;
                        break;
                    }

                default:
                    break;
            }
            result.Location = new Point(result.Location.X + distance, result.Location.Y + offsetY);

            return result;
        }
    }
}
