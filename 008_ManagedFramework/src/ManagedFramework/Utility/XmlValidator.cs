using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace ManagedFramework.Utility
{
    /// <summary>
    /// Checks an XML document against an XSD file; the first error is kept in ErrorMessage.
    /// </summary>
    public class XmlValidator
    {
        private static XmlValidator pInstance;
        private string pErrorMessage;

        public static XmlValidator Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new XmlValidator();
                return pInstance;
            }
        }

        public string ErrorMessage
        {
            get { return pErrorMessage; }
        }

        public bool ValidateWithFile(string xml, string xsdPath)
        {
            pErrorMessage = string.Empty;
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas.Add(null, xsdPath);
                using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
                {
                    while (reader.Read()) { }
                }
                return true;
            }
            catch (System.Exception e)
            {
                pErrorMessage = e.Message;
                return false;
            }
        }
    }
}
