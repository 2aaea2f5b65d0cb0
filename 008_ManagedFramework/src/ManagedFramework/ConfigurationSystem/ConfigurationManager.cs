/*
 * Keeps the configuration DataSet and a registry of component objects. It fills them from XML
 * configuration files or from the native service, and writes each instance back as an XML frame.
 * LoadConfiguration must run first: it records the folder that StoreInstances later writes into. A
 * component must already be registered through AddConfigComponent for its saved Instances file to
 * be applied. After each load, AcceptChanges marks every row Unchanged, which lets the menu tell
 * an edited instance from an untouched one.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using ManagedFramework.Sys.DataTypes;

namespace ManagedFramework.ConfigurationSystem
{
    /// <summary>
    /// Holds the configuration DataSet: the Component table (one row per component) and the
    /// components' tables. The user's access and display levels decide what the screens let
    /// him see and change.
    /// </summary>
    public class ConfigurationManager
    {
        private const string InstancesFolder = "Instances";

        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static ConfigurationManager pInstance;
        private DataSet pDataSet = new DataSet("Configuration");
        /// <summary>
        /// Component objects keyed by table name. Adding a component with a name that is already
        /// present replaces the earlier one.
        /// </summary>
        private Dictionary<string, ConfigComponent> pComponents = new Dictionary<string, ConfigComponent>();
        private string pConfigFolder;

        private ConfigurationManager()
        {
            DataTable table = pDataSet.Tables.Add(SchemaReader.ComponentTableName);
            // Adding a second row with an existing component name throws a ConstraintException.
            table.Columns.Add(SchemaReader.ComponentName, typeof(string)).Unique = true;
            table.Columns.Add(SchemaReader.CategoryTableName, typeof(string));
            table.Columns.Add(SchemaReader.SubsystemName, typeof(string));
            table.Columns.Add("Caption", typeof(string));
            AccessLevel = AccessLevelEnum.BASE;
            DisplayLevel = DisplayLevelEnum.BASE;
        }

        public static ConfigurationManager Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new ConfigurationManager();
                return pInstance;
            }
        }

        public DataSet DataSet
        {
            get { return pDataSet; }
        }

        public AccessLevelEnum AccessLevel { get; set; }

        public DisplayLevelEnum DisplayLevel { get; set; }

        public void AddConfigComponent(ConfigComponent component)
        {
            pComponents[component.Name] = component;
        }

        public ConfigComponent GetConfigComponent(string name)
        {
            ConfigComponent component;
            pComponents.TryGetValue(name, out component);
            return component;
        }

        /// <summary>
        /// Reads every configuration file (root element Configuration) of the folder, then the
        /// saved instances of its Instances folder, which replace the shipped ones but the hidden.
        /// </summary>
        public void LoadConfiguration(string configFolder, string subsystem)
        {
            pConfigFolder = configFolder;
            string[] files = Directory.GetFiles(configFolder, "*.xml");
            // Sorting the paths fixes the parse order, so it does not depend on the order in which
            // the file system lists the files.
            System.Array.Sort(files);
            foreach (string file in files)
                if (IsConfiguration(file))
                    Parse(File.ReadAllText(file), subsystem);

            string saved = configFolder + "\\" + InstancesFolder;
            if (Directory.Exists(saved))
                foreach (string file in Directory.GetFiles(saved, "*.xml"))
                {
                    // The file name is the component name, as StoreInstances writes it. A file for
                    // a component that is not registered is skipped.
                    ConfigComponent component = GetConfigComponent(System.IO.Path.GetFileNameWithoutExtension(file));
                    if (component == null)
                        continue;
                    // A save leaves hidden rows out (ScaleAlias's service row): they stay as shipped.
                    List<object[]> hidden = new List<object[]>();
                    foreach (DataRow row in component.Rows)
                        if (component.Columns.Contains(SchemaReader.InstanceVisible) && false.Equals(row[SchemaReader.InstanceVisible]))
                            hidden.Add(row.ItemArray);
                    // The shipped rows are dropped before the saved file is parsed, so its rows
                    // replace them rather than being added to them.
                    component.Rows.Clear();
                    Parse(File.ReadAllText(file), subsystem);
                    // A hidden row is put back only if the saved file did not bring a row with the
                    // same instance name.
                    foreach (object[] values in hidden)
                        if (component.Rows.Find(values[component.Columns.IndexOf(SchemaReader.InstanceName)]) == null)
                            component.Rows.Add(values);
                }
            pDataSet.AcceptChanges();
        }

        /// <summary>
        /// Reads the configuration of the native UMF framework, which it sends on request.
        /// </summary>
        public void LoadNativeConfiguration()
        {
            Parse(Device.DeviceServiceManager.Instance.Request("<GetConfiguration/>"), "UMF");
            pDataSet.AcceptChanges();
        }

        private void Parse(string xml, string subsystem)
        {
            try
            {
                // The last argument tells whether the schema file at ConfigSchemaXSD exists.
                SchemaReader.ParseXMLConfiguration(xml, subsystem, pDataSet, File.Exists(Path.EnvironmentInfo.Instance.ConfigSchemaXSD));
            }
            catch (System.Exception e)
            {
                // A bad file is logged and skipped, so the remaining files still load.
                Log.LogFile.ReportError(e);
            }
        }

        private static bool IsConfiguration(string file)
        {
            try
            {
                // MoveToContent skips the declaration, comments and whitespace to reach the root
                // element. CloseInput closes the file stream when the reader is disposed.
                using (XmlReader reader = XmlReader.Create(File.OpenRead(file), new XmlReaderSettings { CloseInput = true }))
                    return reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "Configuration";
            }
            catch (XmlException)
            {
                // A file that is not well-formed XML is treated as not a configuration. I/O errors
                // still propagate.
                return false;
            }
        }

        /// <summary>
        /// The frame of one instance: &lt;Instance Component="X"&gt; with a Param per field.
        /// </summary>
        public string WriteInstanceComponent(ConfigComponent component, DataRow row)
        {
            StringBuilder frame = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            // Fragment level with no declaration lets ComposeCommand join several instance frames
            // into one string.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            using (XmlWriter writer = XmlWriter.Create(frame, settings))
            {
                writer.WriteStartElement(SchemaReader.InstanceName);
                writer.WriteAttributeString(SchemaReader.ComponentName, component.Name);
                if (component.Columns.Contains(SchemaReader.InstanceVisible) && false.Equals(row[SchemaReader.InstanceVisible]))
                    writer.WriteAttributeString(SchemaReader.InstanceVisible, BoolType.FalseString);
                foreach (DataColumn column in component.Columns)
                {
                    // The component name is already written as an attribute and visibility is
                    // handled above, so both are skipped here, and null fields are left out. The
                    // instance-name column is not skipped, so it is also written as a Param.
                    if (column.ColumnName == SchemaReader.ComponentName || column.ColumnName == SchemaReader.InstanceVisible || row.IsNull(column))
                        continue;
                    writer.WriteStartElement("Param");
                    writer.WriteAttributeString("Name", column.ColumnName);
                    // Invariant culture keeps values independent of the device's locale, so 1.5 is
                    // written as 1.5 and never as 1,5.
                    writer.WriteAttributeString("Value", System.Convert.ToString(row[column], CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                // A full end tag is written even when no Param follows, so the element never
                // collapses to a self-closing form.
                writer.WriteFullEndElement();
            }
            return frame.ToString();
        }

        /// <summary>
        /// Keeps the saved frame of a framework component in ConfigFolder\Instances\Name.xml.
        /// </summary>
        internal void StoreInstances(ConfigComponent component, string frame)
        {
            // pConfigFolder is set by LoadConfiguration, so this must run after it.
            string folder = pConfigFolder + "\\" + InstancesFolder;
            Directory.CreateDirectory(folder);
            // The Configuration root lets LoadConfiguration parse the file back. An existing file
            // for the component is overwritten.
            File.WriteAllText(folder + "\\" + component.Name + ".xml", "<Configuration>" + frame + "</Configuration>");
        }
    }
}
