using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ManagedFramework.Localization
{
    /// <summary>
    /// Texts of the configuration by key ("Resource.Value"), read from
    /// ConfigFolder\Translation.&lt;language&gt;.xml (&lt;Text Key="" Value=""/&gt; elements).
    /// </summary>
    public class Translator
    {
        private static Translator pInstance;
        private Dictionary<string, string> pTexts = new Dictionary<string, string>();

        private Translator()
        {
            string file = Path.EnvironmentInfo.Instance.ConfigFolder + "\\Translation." +
                CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + ".xml";
            if (!File.Exists(file))
                return;
            using (XmlReader reader = XmlReader.Create(File.OpenRead(file), new XmlReaderSettings { CloseInput = true }))
            {
                while (reader.ReadToFollowing("Text"))
                    pTexts[reader.GetAttribute("Key")] = reader.GetAttribute("Value");
            }
        }

        public static Translator Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new Translator();
                return pInstance;
            }
        }

        /// <summary>
        /// The text of the key, or null when the key is unknown.
        /// </summary>
        public string GetText(string key)
        {
            string text;
            pTexts.TryGetValue(key, out text);
            return text;
        }
    }
}
