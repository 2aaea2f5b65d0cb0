using System.IO;
using PdfSharp.Fonts;

namespace PtPrint.ExtensionPoint
{
    /// <summary>
    /// The layouts name the device's fonts (Tahoma, Arial, Times New Roman, Courier New); they are
    /// drawn with the DejaVu faces of the system font folder: Times as serif, Courier as mono,
    /// every other family as sans.
    /// </summary>
    internal class FontResolver : IFontResolver
    {
        private const string FONT_FOLDER = "/usr/share/fonts/truetype/dejavu/";

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string face = familyName.StartsWith("Times") ? "DejaVuSerif" : familyName.StartsWith("Courier") ? "DejaVuSansMono" : "DejaVuSans";
            if (isBold)
            {
                face += "-Bold";
            }
            return new FontResolverInfo(face, false, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(FONT_FOLDER + faceName + ".ttf");
        }
    }
}
