// Stand-in for the Renvaren toolkit (outside code, no package serves it): the panel elements of Renvaren.UIElements.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.UIElements
{
    /// <summary>
    /// A designed panel of elements (a page or a list row template).
    /// </summary>
    public class UIUserPanel : UIControl
    {
        public AutoScaleMode AutoScaleMode { get; set; }
        public bool EnableScroll { get; set; }
        public ScrollDirection AllowedScrollDirection { get; set; }
    }

    /// <summary>
    /// Rows and columns of GridLinePositions (Pixel ones fixed, the others sharing the rest in
    /// proportion); each child fills its cell (less CellPadding) by its own layout. Children in a
    /// cell past the defined lines are not shown.
    /// </summary>
    public class UIGridPanel : UIElement
    {
        private List<GridLinePosition> pColumns = new List<GridLinePosition>();
        private List<GridLinePosition> pRows = new List<GridLinePosition>();
        private Thickness pCellPadding;

        public List<GridLinePosition> Columns { get { return pColumns; } }
        public List<GridLinePosition> Rows { get { return pRows; } }
        public ScrollDirection AllowedScrollDirection { get; set; }
        public BounceMode BounceMode { get; set; }
        public bool EnableScroll { get; set; }
        public ScrollBars ScrollBarsVisibility { get; set; }

        public Thickness CellPadding
        {
            get { return pCellPadding; }
            set { pCellPadding = value; PerformLayout(); }
        }

        protected override void ArrangeChildren(Rectangle area)
        {
            int[] xs = Split(pColumns, area.X, area.Width);
            int[] ys = Split(pRows, area.Y, area.Height);
            foreach (UIElement child in Children.Items)
            {
                if (child.GridColumn + 1 >= xs.Length || child.GridRow + 1 >= ys.Length)
                {
                    child.Bounds = Rectangle.Empty;
                    continue;
                }
                Rectangle cell = Rectangle.FromLTRB(xs[child.GridColumn], ys[child.GridRow], xs[child.GridColumn + 1], ys[child.GridRow + 1]);
                ArrangeChild(child, pCellPadding.Deflate(cell));
            }
        }

        /// <summary>
        /// The edges of the lines over length from start (no lines: one line of all of it).
        /// </summary>
        private static int[] Split(List<GridLinePosition> lines, int start, int length)
        {
            if (lines.Count == 0) return new int[] { start, start + length };
            double fixedSize = 0, weights = 0;
            foreach (GridLinePosition line in lines)
                if (line.IsPixel) fixedSize += line.Value; else weights += line.Value;
            double rest = Math.Max(0, length - fixedSize);
            int[] edges = new int[lines.Count + 1];
            double pos = start;
            edges[0] = start;
            for (int i = 0; i < lines.Count; i++)
            {
                pos += lines[i].IsPixel ? lines[i].Value : (weights > 0 ? rest * lines[i].Value / weights : 0);
                edges[i + 1] = (int)Math.Round(pos);
            }
            return edges;
        }
    }

    /// <summary>
    /// Equal cells, Rows rows and as many columns as the children need, filled row by row.
    /// </summary>
    public class UIUniformGrid : UIElement
    {
        private int pRows = 1;

        public int Rows
        {
            get { return pRows; }
            set { pRows = Math.Max(1, value); PerformLayout(); }
        }

        protected override void ArrangeChildren(Rectangle area)
        {
            List<UIElement> items = Children.Items;
            if (items.Count == 0) return;
            int columns = (items.Count + pRows - 1) / pRows;
            for (int i = 0; i < items.Count; i++)
            {
                int column = i % columns, row = i / columns;
                Rectangle cell = Rectangle.FromLTRB(area.X + area.Width * column / columns, area.Y + area.Height * row / pRows,
                    area.X + area.Width * (column + 1) / columns, area.Y + area.Height * (row + 1) / pRows);
                ArrangeChild(items[i], cell);
            }
        }
    }

    /// <summary>
    /// Shows one child (page) at a time, each filling the panel.
    /// </summary>
    public class UIPagePanel : UIElement
    {
        private int pSelectedPageIndex;

        public event SelectedIndexChangedEventHandler SelectedPageIndexChanged;

        public bool EnableScroll { get; set; }
        public ScrollBars ScrollBarsVisibility { get; set; }

        public int PageCount
        {
            get { return Children.Items.Count; }
        }

        public int SelectedPageIndex
        {
            get { return pSelectedPageIndex; }
        }

        public void ShowPage(int page)
        {
            if (page < 0 || page >= PageCount) return;
            bool changed = page != pSelectedPageIndex;
            pSelectedPageIndex = page;
            PerformLayout();
            if (changed && SelectedPageIndexChanged != null)
                SelectedPageIndexChanged(this, new SelectedIndexChangedEventArgs(page));
        }

        /// <summary>
        /// The slide animation is not played; the page shows at once.
        /// </summary>
        public void ShowPage(int page, int animationTime)
        {
            ShowPage(page);
        }

        protected override void ArrangeChildren(Rectangle area)
        {
            List<UIElement> pages = Children.Items;
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].Visible = i == pSelectedPageIndex;
                ArrangeChild(pages[i], area);
            }
        }
    }
}
