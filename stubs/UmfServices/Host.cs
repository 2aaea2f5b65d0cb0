// Stand-in for the configuration services of the native UMF framework (NativeFramework\Framework.exe):
// answers managedframework's request frames with reply frames, and keeps the configuration of the scale
// service's component "Bilancia" (the scale service itself is stubs/ScaleService).
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace UmfServices
{
    public class Host
    {
        // The native framework's own configuration: the scale service with one instance.
        private const string Definition =
            "<ConfigurationElement><Component Name=\"Bilancia\" Category=\"Scale\" Caption=\"Scale service\" Visible=\"true\">" +
            "<Multiplicity><Service ServiceName=\"Bilancia.BilanciaService\"/></Multiplicity><FieldsList>" +
            "<Field Name=\"Capacity\" AccessLevel=\"SETUP\" Caption=\"Capacity\" Metro=\"YES\"><Int Default=\"15000\" Min=\"1\"/></Field>" +
            "<Field Name=\"Division\" AccessLevel=\"SETUP\" Caption=\"Division\" Metro=\"YES\"><Int Default=\"5\" Min=\"1\"/></Field>" +
            "</FieldsList></Component></ConfigurationElement>";

        private static Host pInstance;
        private Dictionary<string, string> pInstances = new Dictionary<string, string>();

        private Host()
        {
            pInstances["Bilancia"] = "<Instance Component=\"Bilancia\"><Param Name=\"Instance\" Value=\"UMF.Bilancia.BilanciaService\"/>" +
                "<Param Name=\"Capacity\" Value=\"15000\"/><Param Name=\"Division\" Value=\"5\"/></Instance>";
        }

        public static Host Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new Host();
                return pInstance;
            }
        }

        /// <summary>
        /// &lt;GetConfiguration/&gt; gives the whole configuration, &lt;Get Component="X"/&gt; the instances
        /// of X; Instance frames replace the stored instances of their component.
        /// </summary>
        public string Request(string frame)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(frame), settings))
                {
                    reader.MoveToContent();
                    string component = reader.GetAttribute("Component");
                    switch (reader.LocalName)
                    {
                        case "GetConfiguration":
                            return "<Configuration>" + Definition + string.Concat(new List<string>(pInstances.Values).ToArray()) + "</Configuration>";
                        case "Get":
                            if (!pInstances.ContainsKey(component))
                                return "<Error Type=\"Execution\">Unknown component " + component + "</Error>";
                            return "<Configuration>" + pInstances[component] + "</Configuration>";
                        case "Instance":
                            pInstances[component] = frame;
                            return "<Ok/>";
                    }
                    return "<Error Type=\"Syntax\">" + reader.LocalName + "</Error>";
                }
            }
            catch (XmlException e)
            {
                return "<Error Type=\"Syntax\">" + e.Message + "</Error>";
            }
        }
    }
}
