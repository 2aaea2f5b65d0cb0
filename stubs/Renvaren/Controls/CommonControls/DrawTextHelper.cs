// Stand-in for the Renvaren toolkit (outside code): text measuring, wrapping and drawing of
// Renvaren.Controls.CommonControls, used by the toolkit's own TouchTextBox (011_Start/src/Renvaren).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Drawing;

namespace Renvaren.Controls.CommonControls
{
    internal static class DrawTextHelper
    {
        /// <summary>
        /// One display line: Length excludes the line break; Wrap is true when the line was
        /// broken for width (a wrapped line keeps its trailing space).
        /// </summary>
        internal class DrawLineData
        {
            public int Index;
            public int Length;
            public int Width;
            public bool Wrap;
        }

        internal class WrapTextData
        {
            public DrawLineData[] Lines;
            public int LineHeight;
            public int Height;
        }

        public static Size MeasureString(Graphics gr, string text, Font font)
        {
            return GraphicsEx.MeasureStringEx(gr, text, font);
        }

        /// <summary>
        /// Draws text at the top left of rect, measured like MeasureString (format's clip flags apply).
        /// </summary>
        public static void DrawString(Graphics gr, string text, Font font, Brush brush, Rectangle rect, StringFormat format)
        {
            if (string.IsNullOrEmpty(text)) return;
            using (StringFormat fmt = (StringFormat)GraphicsEx.Typographic.Clone())
            {
                fmt.FormatFlags = (fmt.FormatFlags & ~StringFormatFlags.NoClip) | (format.FormatFlags & StringFormatFlags.NoClip) | StringFormatFlags.NoWrap;
                gr.DrawString(text, font, brush, rect, fmt);
            }
        }

        /// <summary>
        /// Splits text at line breaks and, for width below int.MaxValue, after the last space that
        /// fits (or inside a word longer than the width). A trailing line break gives an empty last line.
        /// </summary>
        public static WrapTextData WrapText(Graphics gr, string text, Font font, int width, bool rightToLeft, WrapTextData previous)
        {
            text = text ?? string.Empty;
            List<DrawLineData> lines = new List<DrawLineData>();
            int pos = 0;
            while (true)
            {
                int br = text.IndexOf('\n', pos);
                int end = br < 0 ? text.Length : br;
                if (end > pos && text[end - 1] == '\r') end--;
                int start = pos;
                while (width != int.MaxValue && end - start > 1 && MeasureString(gr, text.Substring(start, end - start), font).Width > width)
                {
                    int n = 1;
                    while (start + n < end && MeasureString(gr, text.Substring(start, n + 1), font).Width <= width)
                        n++;
                    int space = text.LastIndexOf(' ', start + n - 1, n);
                    if (space > start) n = space + 1 - start;
                    lines.Add(NewLine(gr, text, font, start, n, true));
                    start += n;
                }
                lines.Add(NewLine(gr, text, font, start, end - start, false));
                if (br < 0) break;
                pos = br + 1;
            }
            WrapTextData data = new WrapTextData();
            data.Lines = lines.ToArray();
            data.LineHeight = MeasureString(gr, "X", font).Height;
            data.Height = data.LineHeight * data.Lines.Length;
            return data;
        }

        private static DrawLineData NewLine(Graphics gr, string text, Font font, int index, int length, bool wrap)
        {
            DrawLineData line = new DrawLineData();
            line.Index = index;
            line.Length = length;
            line.Wrap = wrap;
            line.Width = length > 0 ? MeasureString(gr, text.Substring(index, length), font).Width : 0;
            return line;
        }

        /// <summary>
        /// Draws wrapped text in rect, aligned per line and moved by scroll; the selection
        /// (selStart &lt; 0: none) gets its own colours. textArea is the rectangle the text takes.
        /// </summary>
        public static void DrawAlignedString(Graphics gr, string text, int selStart, int selLength, Font font, Brush foreBrush,
            Brush selForeBrush, Brush selBackBrush, Rectangle rect, HorizontalAlignment align, DrawStringOptions options,
            WrapTextData data, Point scroll, out Rectangle textArea)
        {
            text = text ?? string.Empty;
            bool noWrap = (options & DrawStringOptions.NoWrap) != 0;
            if (data == null)
                data = WrapText(gr, text, font, noWrap ? int.MaxValue : rect.Width, (options & DrawStringOptions.RightToLeft) != 0, null);
            int selEnd = selStart + selLength;
            int y = rect.Y + scroll.Y;
            textArea = new Rectangle(rect.X + scroll.X, y, 0, data.Height);
            foreach (DrawLineData line in data.Lines)
            {
                int x = rect.X + scroll.X;
                if (align == HorizontalAlignment.Right) x += rect.Width - line.Width;
                else if (align == HorizontalAlignment.Center) x += (rect.Width - line.Width) / 2;
                if (line.Width > textArea.Width) textArea.Width = line.Width;
                // Before the selection, the selection, after it.
                int a = System.Math.Max(line.Index, System.Math.Min(selStart, line.Index + line.Length));
                int b = System.Math.Max(a, System.Math.Min(selEnd, line.Index + line.Length));
                if (selStart < 0) a = b = line.Index + line.Length;
                x = DrawPiece(gr, text, line.Index, a, font, foreBrush, null, x, y, data.LineHeight);
                x = DrawPiece(gr, text, a, b, font, selForeBrush, selBackBrush, x, y, data.LineHeight);
                DrawPiece(gr, text, b, line.Index + line.Length, font, foreBrush, null, x, y, data.LineHeight);
                y += data.LineHeight;
            }
        }

        private static int DrawPiece(Graphics gr, string text, int from, int to, Font font, Brush brush, Brush back, int x, int y, int height)
        {
            if (to <= from) return x;
            string piece = text.Substring(from, to - from);
            int width = MeasureString(gr, piece, font).Width;
            if (back != null) gr.FillRectangle(back, x, y, width, height);
            gr.DrawString(piece, font, brush, x, y, GraphicsEx.Typographic);
            return x + width;
        }
    }
}
