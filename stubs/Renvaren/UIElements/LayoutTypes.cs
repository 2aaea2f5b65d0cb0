// Stand-in for the Renvaren toolkit (outside code, no package serves it): the layout values of Renvaren.UIElements.
using System.Drawing;

namespace Renvaren.UIElements
{
    /// <summary>
    /// Space around (margin) or inside (padding) an element.
    /// </summary>
    public struct Thickness
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Thickness(int all) : this(all, all, all, all)
        {
        }

        public Thickness(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        internal Rectangle Deflate(Rectangle rect)
        {
            return new Rectangle(rect.X + Left, rect.Y + Top,
                System.Math.Max(0, rect.Width - Left - Right), System.Math.Max(0, rect.Height - Top - Bottom));
        }
    }

    /// <summary>
    /// Where an element sits in the slot its parent gives it: alignments, margin and size (a size
    /// of 0, or a stretched direction, takes the whole slot less the margin).
    /// </summary>
    public class ElementLayout
    {
        private HAlignment pHorizontal;
        private VAlignment pVertical;
        private Thickness pMargin;
        private int pWidth;
        private int pHeight;

        public ElementLayout(HAlignment horizontal, VAlignment vertical, int left, int top, int right, int bottom, int width, int height)
        {
            pHorizontal = horizontal;
            pVertical = vertical;
            pMargin = new Thickness(left, top, right, bottom);
            pWidth = width;
            pHeight = height;
        }

        /// <summary>
        /// values: left, top, right, bottom margins, width, height.
        /// </summary>
        public ElementLayout(HAlignment horizontal, VAlignment vertical, int[] values)
            : this(horizontal, vertical, values[0], values[1], values[2], values[3], values[4], values[5])
        {
        }

        internal int Height { get { return pHeight; } }
        internal Thickness Margin { get { return pMargin; } }

        internal Rectangle Arrange(Rectangle slot)
        {
            Rectangle area = pMargin.Deflate(slot);
            int x = area.X, w = area.Width, y = area.Y, h = area.Height;
            bool hStretch = (pHorizontal & HAlignment.Stretch) == HAlignment.Stretch;
            if (!hStretch && pWidth > 0 && pWidth < area.Width)
            {
                w = pWidth;
                if ((pHorizontal & HAlignment.Left) != 0) x = area.X;
                else if ((pHorizontal & HAlignment.Right) != 0) x = area.Right - w;
                else x = area.X + (area.Width - w) / 2;
            }
            bool vStretch = (pVertical & VAlignment.Stretch) == VAlignment.Stretch;
            if (!vStretch && pHeight > 0 && pHeight < area.Height)
            {
                h = pHeight;
                if ((pVertical & VAlignment.Top) != 0) y = area.Y;
                else if ((pVertical & VAlignment.Bottom) != 0) y = area.Bottom - h;
                else y = area.Y + (area.Height - h) / 2;
            }
            return new Rectangle(x, y, w, h);
        }
    }

    /// <summary>
    /// A row height or column width of a UIGridPanel.
    /// </summary>
    public class GridLinePosition
    {
        private double pValue;
        private GridLineValueType pValueType;

        /// <summary>
        /// The flag's meaning is unknown (always true in the designers); it is ignored.
        /// </summary>
        public GridLinePosition(double value, GridLineValueType valueType, bool flag)
        {
            pValue = value;
            pValueType = valueType;
        }

        internal double Value { get { return pValue; } }
        internal bool IsPixel { get { return pValueType == GridLineValueType.Pixel; } }
    }
}
