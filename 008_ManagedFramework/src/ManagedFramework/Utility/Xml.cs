using System.IO;
using System.Xml;

namespace ManagedFramework.Utility
{
    /// <summary>
    /// Reader over an XML string. Whitespace and comments are skipped, because the parsers step
    /// with bare Read() calls and expect the next node to be markup.
    /// </summary>
    public class Xml
    {
        private StringReader pStringReader;

        public XmlReader CreateStringReader(string xml)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            pStringReader = new StringReader(xml);
            return XmlReader.Create(pStringReader, settings);
        }

        /// <summary>
        /// The text with the XML special characters escaped as entities.
        /// </summary>
        public static string ConvertSpecialXmlChar(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        public void Close()
        {
            if (pStringReader != null)
                pStringReader.Dispose();
            pStringReader = null;
        }
    }
}
