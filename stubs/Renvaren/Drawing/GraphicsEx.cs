// Stand-in for the Renvaren toolkit (outside code): the GDI helpers of Renvaren.Drawing, on System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Renvaren.Drawing
{
    public static class GraphicsEx
    {
        private static StringFormat pTypographic;

        /// <summary>
        /// Exact measuring/drawing format (no GDI+ padding, trailing spaces counted), so that the
        /// caret code of the text boxes can add up character widths.
        /// </summary>
        internal static StringFormat Typographic
        {
            get
            {
                if (pTypographic == null)
                {
                    StringFormat fmt = (StringFormat)StringFormat.GenericTypographic.Clone();
                    fmt.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                    pTypographic = fmt;
                }
                return pTypographic;
            }
        }

        /// <summary>
        /// The terminal's screen is designed at 96 dpi, so controls are not scaled.
        /// </summary>
        public static SizeF CurrentDpi
        {
            get { return new SizeF(96f, 96f); }
        }

        public static Size MeasureStringEx(Graphics gr, string text, Font font)
        {
            if (string.IsNullOrEmpty(text)) return new Size(0, font.Height);
            SizeF size = gr.MeasureString(text, font, PointF.Empty, Typographic);
            return new Size((int)Math.Ceiling(size.Width), Math.Max(font.Height, (int)Math.Ceiling(size.Height)));
        }

        /// <summary>
        /// Size of text wrapped at width (int.MaxValue: no wrapping).
        /// </summary>
        public static Size MeasureString(Graphics gr, string text, Font font, int width)
        {
            if (width == int.MaxValue || string.IsNullOrEmpty(text)) return MeasureStringEx(gr, text, font);
            SizeF size = gr.MeasureString(text, font, width);
            return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
        }

        public static void DrawStringEx(Graphics gr, string text, Font font, Brush brush, int x, int y)
        {
            gr.DrawString(text, font, brush, x, y, Typographic);
        }

        public static void DrawAlignedString(Graphics gr, string text, Font font, Brush brush, Rectangle rect, Alignment alignment, DrawStringOptions options)
        {
            using (StringFormat fmt = new StringFormat())
            {
                int a = (int)alignment;
                fmt.Alignment = (StringAlignment)(a % 3);
                fmt.LineAlignment = (StringAlignment)(a / 3);
                if ((options & DrawStringOptions.NoWrap) != 0) fmt.FormatFlags |= StringFormatFlags.NoWrap;
                if ((options & DrawStringOptions.NoClip) != 0) fmt.FormatFlags |= StringFormatFlags.NoClip;
                if ((options & DrawStringOptions.RightToLeft) != 0) fmt.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                gr.DrawString(text, font, brush, rect, fmt);
            }
        }

        public static void DrawImageEx(Graphics gr, Image image, Rectangle destRect, Rectangle srcRect)
        {
            gr.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Lays color (with its alpha) over what is already drawn in rect.
        /// </summary>
        public static void BlendRectangle(Graphics gr, Rectangle rect, Color color)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                gr.FillRectangle(brush, rect);
            }
        }

        public static void FillRoundedRectangle(Graphics gr, Brush brush, int x, int y, int width, int height, int radius, RoundedCornerStyles corners)
        {
            using (GraphicsPath path = RoundedPath(x, y, width, height, radius, corners))
            {
                gr.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Outlines the area x..x+width-1, y..y+height-1 (like the device's GDI).
        /// </summary>
        public static void DrawRoundedRectangle(Graphics gr, Pen pen, int x, int y, int width, int height, int radius, RoundedCornerStyles corners)
        {
            using (GraphicsPath path = RoundedPath(x, y, width - 1, height - 1, radius, corners))
            {
                gr.DrawPath(pen, path);
            }
        }

        public static Region RoundedRegion(int x, int y, int width, int height, int radius, RoundedCornerStyles corners)
        {
            using (GraphicsPath path = RoundedPath(x, y, width, height, radius, corners))
            {
                return new Region(path);
            }
        }

        private static GraphicsPath RoundedPath(int x, int y, int width, int height, int radius, RoundedCornerStyles corners)
        {
            GraphicsPath path = new GraphicsPath();
            int d = 2 * Math.Min(radius, Math.Min(width, height) / 2);
            if (d <= 0)
            {
                path.AddRectangle(new Rectangle(x, y, width, height));
                return path;
            }
            AddCorner(path, corners, RoundedCornerStyles.TopLeft, x, y, d, 180, x, y);
            AddCorner(path, corners, RoundedCornerStyles.TopRight, x + width - d, y, d, 270, x + width, y);
            AddCorner(path, corners, RoundedCornerStyles.BottomRight, x + width - d, y + height - d, d, 0, x + width, y + height);
            AddCorner(path, corners, RoundedCornerStyles.BottomLeft, x, y + height - d, d, 90, x, y + height);
            path.CloseFigure();
            return path;
        }

        private static void AddCorner(GraphicsPath path, RoundedCornerStyles corners, RoundedCornerStyles corner, int ax, int ay, int d, float start, int px, int py)
        {
            if ((corners & corner) != 0)
                path.AddArc(ax, ay, d, d, start, 90);
            else
                path.AddLine(px, py, px, py);
        }
    }

    public static class ColorEx
    {
        public static Color FromColor(byte alpha, Color color)
        {
            return Color.FromArgb(alpha, color);
        }

        public static Color FromArgb(int alpha, int red, int green, int blue)
        {
            return Color.FromArgb(Math.Max(0, Math.Min(255, alpha)), red, green, blue);
        }
    }
}
