/*
 * Describes a list-valued configuration field. Load either collects the Item children of an Enum
 * element or records a shared Enumeration name. AddConfigType adds a string column. For inline
 * items it also adds a table of its own named Component.Field through SchemaReader. It then
 * relates the column to the chosen table. Parse passes text through unchanged and maps null to
 * DBNull.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using ManagedFramework.ConfigurationSystem;

namespace ManagedFramework.Sys.DataTypes
{
    public class EnumItem
    {
        private string pValue;

        public EnumItem(string value, string translated)
        {
            pValue = value;
            Translated = translated;
        }

        public string Value
        {
            get { return pValue; }
        }

        public string Translated { get; set; }
    }

    /// <summary>
    /// A value from a list: &lt;Enum Enumeration="Name"/&gt; uses a shared Enumeration table,
    /// &lt;Enum&gt;&lt;Item Value="" Translated=""/&gt;...&lt;/Enum&gt; lists its own items (Translated
    /// defaults to Value; table
    /// "Component.Field", translated with the component's Resource). The column only takes values
    /// of the table (a relation).
    /// </summary>
    public class EnumType : CommonType
    {
        private string pEnumeration;
        private List<EnumItem> pItems = new List<EnumItem>();

        public IEnumerable<EnumItem> Items
        {
            get { return pItems; }
        }

        protected override void Load(XmlReader reader)
        {
            base.Load(reader);
            pEnumeration = reader.GetAttribute("Enumeration");
            // An empty element such as <Enum Enumeration="Units"/> has no children, so the reader
            // stays on it for InitData.
            if (reader.IsEmptyElement)
                return;
            int depth = reader.Depth;
            reader.Read();
            // Reads each node deeper than the Enum element. The loop stops on its end tag at the
            // same depth, which InitData's own loop then accepts without reading further.
            while (reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Item")
                    pItems.Add(new EnumItem(reader.GetAttribute("Value"), reader.GetAttribute("Translated") ?? reader.GetAttribute("Value")));
                reader.Read();
            }
        }

        public override Type DataType
        {
            get { return typeof(string); }
        }

        public override object Parse(string value)
        {
            return value == null ? (object)DBNull.Value : value;
        }

        public override CbDataColumn AddConfigType(ConfigComponent component, string name, AccessLevelEnum accessLevel,
            DisplayLevelEnum displayLevel, string category, string caption, DataSet dataSet, List<DataRelation> relations)
        {
            CbDataColumn column = base.AddConfigType(component, name, accessLevel, displayLevel, category, caption, dataSet, relations);
            string table = pEnumeration;
            // Only inline items get a table here. With an Enumeration attribute, the relation
            // points at the named table instead.
            if (table == null)
            {
                table = component.Name + "." + name;
                SchemaReader.AddEnumTable(dataSet, table, this, component.Resource);
            }
            SchemaReader.AddEnumRelation(dataSet, component.Name, table, name, relations);
            return column;
        }
    }
}
