/*
 * Draws one layout element onto a PDF page with PdfSharp, choosing the drawing by the element's
 * name. Attribute values in millimetres are converted to points, and each item is placed relative
 * to the printable area plus the running vertical offset lineY. Only a Linefeed changes lineY,
 * which the caller passes by reference from element to element, so elements must be drawn in
 * layout order. An element with an unknown name draws nothing.
 */
using System.Globalization;
using System.IO;
using System.Xml;
using PdfSharp.Drawing;

namespace PtPrint.ExtensionPoint
{
    /// <summary>
    /// Draws the items of a layout: positions and sizes are millimetres from the top left of the
    /// printable area (Y below the current line), font sizes points. Barcodes are drawn as their
    /// human-readable text.
    /// </summary>
    internal class DefaultPrint : IPrint
    {
        /// <summary>
        /// One line feed in millimetres. A Linefeed with Value 2 moves down by 10 mm.
        /// </summary>
        private const double LINE_HEIGHT = 5;

        public void Draw(XGraphics graphics, XRect area, XmlElement element, ref double lineY)
        {
            switch (element.Name)
            {
                // Field texts are read from child elements, so a missing child throws
                // NullReferenceException.
                case "SingleField":
                    DrawText(graphics, area, element["Field"].InnerText, GetFont(element), Mm(element, "PositionX"),
                        lineY + Mm(element, "PositionY"), element.GetAttribute("Justify"), element.GetAttribute("Rotation"));
                    break;
                case "DoubleField":
                    // Both texts are drawn left-aligned, each from its own X position.
                    DrawText(graphics, area, element["LeftField"].InnerText, GetFont(element), Mm(element, "PositionXLeft"),
                        lineY + Mm(element, "PositionY"), "Left", element.GetAttribute("Rotation"));
                    DrawText(graphics, area, element["RightField"].InnerText, GetFont(element), Mm(element, "PositionXRight"),
                        lineY + Mm(element, "PositionY"), "Left", element.GetAttribute("Rotation"));
                    break;
                case "MobileField":
                    DrawText(graphics, area, element["Field"].InnerText, GetMobileFont(element), Mm(element, "OffsetX"),
                        lineY + Mm(element, "OffsetY"), "Left", element.GetAttribute("Rotation"));
                    break;
                case "Line":
                    DrawText(graphics, area, element.GetAttribute("Char"), GetFont(element), Mm(element, "PositionX"),
                        lineY + Mm(element, "PositionY"), "Left", "0");
                    break;
                case "Barcode":
                    DrawText(graphics, area, element.InnerText, new XFont("Courier New", 12), Mm(element, "PositionX"),
                        lineY + Mm(element, "PositionY"), "Left", element.GetAttribute("Rotation"));
                    break;
                case "MobileBarcode":
                    // X is 0, so the Justify attribute alone decides the horizontal placement.
                    DrawText(graphics, area, element.InnerText, new XFont("Courier New", 12), 0,
                        lineY + Mm(element, "OffsetY"), element.GetAttribute("Justify"), element.GetAttribute("Rotation"));
                    break;
                case "Logo":
                    string file = element.GetAttribute("FileName");
                    // A logo whose file does not exist is skipped without an error.
                    if (File.Exists(file))
                    {
                        using (XImage image = XImage.FromFile(file))
                        {
                            // The ratios are percentages: RatioX 50 draws the image at half its
                            // natural width.
                            graphics.DrawImage(image, area.X + Mm(element, "PositionX"), area.Y + lineY + Mm(element, "PositionY"),
                                image.PointWidth * Number(element, "RatioX") / 100, image.PointHeight * Number(element, "RatioY") / 100);
                        }
                    }
                    break;
                case "Linefeed":
                    // A Value of 2 adds 10 mm, about 28.35 points, to lineY for every later
                    // element.
                    lineY += XUnit.FromMillimeter(LINE_HEIGHT * Number(element, "Value")).Point;
                    break;
            }
        }

        /// <summary>
        /// Left draws from x; Right ends x before the right edge; Center centres on the area.
        /// </summary>
        private static void DrawText(XGraphics graphics, XRect area, string text, XFont font, double x, double y,
            string justify, string rotation)
        {
            // The state is saved so the rotation applies only to this text and is undone by
            // Restore.
            XGraphicsState state = graphics.Save();
            XRect box = new XRect(area.X + x, area.Y + y, area.Width - x, font.GetHeight());
            XStringFormat format = XStringFormats.TopLeft;
            if (justify.StartsWith("Right"))
            {
                // The box still ends x short of the area's right edge. For example, on a 200 point
                // wide area with x = 28.35, the text ends 171.65 points from the left.
                box = new XRect(area.X, area.Y + y, area.Width - x, font.GetHeight());
                format = XStringFormats.TopRight;
            }
            else if (justify.StartsWith("Center"))
            {
                box = new XRect(area.X, area.Y + y, area.Width, font.GetHeight());
                format = XStringFormats.TopCenter;
            }
            // The rotation is in degrees around the box's top-left corner. It must parse as
            // invariant-culture text, so an empty attribute throws FormatException.
            graphics.RotateAtTransform(double.Parse(rotation, CultureInfo.InvariantCulture), box.TopLeft);
            graphics.DrawString(text, font, XBrushes.Black, box, format);
            graphics.Restore(state);
        }

        private static XFont GetFont(XmlElement element)
        {
            XFontStyleEx style = XFontStyleEx.Regular;
            // A value that is not one of the three cases, including empty, leaves the style
            // Regular.
            switch (element.GetAttribute("FontFormat"))
            {
                case "Bold": style = XFontStyleEx.Bold; break;
                case "Italic": style = XFontStyleEx.Italic; break;
                case "Underline": style = XFontStyleEx.Underline; break;
            }
            double size = Number(element, "FontSize");
            // A FontSize of 0 or less gives 10 points. Because Number is used, a missing FontSize
            // throws instead of using the fallback.
            return new XFont(element.HasAttribute("FontName") ? element.GetAttribute("FontName") : "Courier New",
                size > 0 ? size : 10, style);
        }

        /// <summary>
        /// The printer fonts A, B, C are 10, 8 and 12 points, times the expansion Height.
        /// </summary>
        private static XFont GetMobileFont(XmlElement element)
        {
            // Any Font value other than FontB or FontC gives 10 points.
            double size = element.GetAttribute("Font") == "FontB" ? 8 : element.GetAttribute("Font") == "FontC" ? 12 : 10;
            double height = Number(element, "Height");
            // For example, FontB with Height 2 gives 16 points. A Height of 0 or less keeps the
            // base size.
            return new XFont("Courier New", height > 0 ? size * height : size);
        }

        private static double Mm(XmlElement element, string name)
        {
            // One millimetre is 72 / 25.4 points, so 10 mm gives about 28.35 points.
            return XUnit.FromMillimeter(Number(element, name)).Point;
        }

        private static double Number(XmlElement element, string name)
        {
            // GetAttribute returns an empty string for a missing attribute, which double.Parse
            // rejects, so every attribute read this way must be present. The invariant culture
            // makes "2.5" parse the same on every locale.
            return double.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture);
        }
    }
}
