/*
 * Reads configuration XML into a DataSet. ParseXMLConfiguration can first validate the text
 * against the schema file, then walks the root's child elements: each ConfigurationElement becomes
 * a component table or an enumeration table, and each Instance becomes a row in a component that
 * ConfigurationManager already holds. Every component also gets a row in the shared Component
 * table, and each of its Field elements becomes a column built by the type that
 * CommonType.InitData reads. Relations are only collected during the walk and are added to the
 * DataSet once every table exists. InitInstance separately reads one named instance from a reply
 * string into a new row without adding that row to the table.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using ManagedFramework.Communication;
using ManagedFramework.Utility;
using ManagedFramework.Device;
using Log;
using ManagedFramework.Protocol;
using ManagedFramework.Plugin;
using ManagedFramework.Sys;
using ManagedFramework.Sys.DataTypes;
using Path;

namespace ManagedFramework.ConfigurationSystem
{
    public class SchemaReader
    {
        public const string CategoryTableName = "Category";

        /// <summary>
        /// ComponentTableName and ComponentName hold the same text: the first names the shared
        /// table and its key column, the second names the column in each component table that
        /// compileComponent's relation links to that key.
        /// </summary>
        public const string ComponentTableName = "Component";
        public const string ComponentName = "Component";
        public const string InstanceName = "Instance";
        public const string InstanceVisible = "Visible";

        public const string SubsystemName = "SubsystemName";
        public const string SingleInstanceName = "SingleInstance";


        /// <summary>
        /// Parses an util message and fills the dataSet
        /// </summary>   
        /// <param name="XMLStream">The message</param>
        /// <param name="SubSystem">The subsystem the configuration belongs to</param>
        /// <param name="dataSet">The dataSet is filled with data</param>
        /// <param name="Validation">Deifines wether the underlying XML document has to be validated</param>
        internal static void ParseXMLConfiguration(string XMLStream, string SubSystem, DataSet dataSet, bool Validation)
        {	
            // With constraints enforced, every Rows.Add checks the keys at once, so a duplicate
            // Instance key in processInstance throws instead of being accepted.
            dataSet.EnforceConstraints = true;

            //Validation check
            if (Validation)
            {
                string xsdPath = EnvironmentInfo.Instance.ConfigSchemaXSD;
                // The failure message is the validator's error text followed by the whole XML
                // string, and nothing is parsed when validation fails.
                bool valid = XmlValidator.Instance.ValidateWithFile(XMLStream, xsdPath);

                if (!valid)
                    throw new Exception(ExceptionCategory.PARSER, 10029,
                        XmlValidator.Instance.ErrorMessage + XMLStream);
            }
            Xml _xml = new Xml();
            XmlReader reader = _xml.CreateStringReader(XMLStream);
            // The reader may already sit on the root; otherwise it is moved to the first
            // Configuration element.
            if (reader.LocalName != "Configuration") reader.ReadToFollowing("Configuration");

            List<DataRelation> dataRelations = new List<DataRelation>();
            // Steps off the root tag and skips non-element nodes, stopping at the first element or
            // at a node named Configuration (the closing root tag).
            reader.Read();
            while (reader.NodeType != XmlNodeType.Element && reader.LocalName != "Configuration") reader.Read();

            // Runs until the reader is back on a node named Configuration, which the skipping
            // loops only reach at the closing root tag.
            while (reader.LocalName != "Configuration")
            {
                try
                {
                    // Each child is handled in its own try, so one element that throws is logged
                    // and the walk goes on with the next one; element names other than these two
                    // are passed over.
                    switch (reader.LocalName)
                    {
                        case "ConfigurationElement":
                            processConfiguration(dataSet, SubSystem, reader, dataRelations);
                            break;
                        case InstanceName:
                            processInstance(dataSet, SubSystem, reader);
                            break;
                    }
                }
                catch (System.Exception exception)
                {
                    LogFile.ReportError(exception);
                }
                reader.Read();
                while (reader.NodeType != XmlNodeType.Element && reader.LocalName != "Configuration") reader.Read();
            }
            reader.Close();
            _xml.Close();
            // Relations are added only now, because both tables of each relation must be in the
            // DataSet first. Each relation is created with constraints, so existing child values
            // must match a parent value.
            foreach (DataRelation relation in dataRelations)
            {
                dataSet.Relations.Add(relation);
                // Cascade means that changing a parent key value, such as an enumeration Value,
                // rewrites the matching child column values.
                relation.ChildKeyConstraint.UpdateRule = Rule.Cascade;
            }
        }

        /// <summary>
        /// Moves onto ConfigurationElement and steps to its next node. The name of that node picks
        /// the compiler, and any other name does nothing.
        /// </summary>
        internal static void processConfiguration(DataSet ConfigDataSet, string SubSystem, XmlReader Reader, 
            List<DataRelation> relationList)
        {
            string name;

            if (Reader.LocalName != "ConfigurationElement") Reader.ReadToFollowing("ConfigurationElement");
            Reader.Read();

            //if the element is component the XSD protects wrongs structure 
            switch (Reader.LocalName)
            {
                case "Component":
                    name = compileComponent(ConfigDataSet, SubSystem, Reader, relationList);
                    LogFile.StoreMessage("Component: " + name, DebugLVL.MEDIUM);
                    break;
                case "Enumeration":
                    name = compileEnumeration(ConfigDataSet, Reader);
                    LogFile.StoreMessage("Enumeration: " + name, DebugLVL.MEDIUM);
                    break;
            }
        }


        /// <summary>
        /// Links an enumeration table's Value column (parent) to one column of a component table
        /// (child), with constraints. For example, component "A", enum table "E" and parameter "P"
        /// give the relation "A_E". The relation is only collected here and is added at the end of
        /// ParseXMLConfiguration.
        /// </summary>
        internal static void AddEnumRelation(DataSet ConfigDataSet, string componentName, string enumTableName, 
            string parameterName, List<DataRelation> relations)
        {
            DataRelation relation = new DataRelation(componentName + "_" + enumTableName,
                ConfigDataSet.Tables[enumTableName].Columns["Value"],
                ConfigDataSet.Tables[componentName].Columns[parameterName], true);

            relations.Add(relation);
        }
         
        /// <summary>
        /// Builds a two-column string table with one row per EnumItem. When an item has no
        /// translation, or its translation equals its value, the translator is asked for resource +
        /// "." + value (for example "R.X" for resource "R" and value "X"). A non-empty answer is
        /// written back into the EnumItem itself. compileEnumeration passes a null resource, so no
        /// lookup happens on that path.
        /// </summary>
        internal static void AddEnumTable(DataSet ConfigDataSet, string tableName, EnumType paramType, string resource)
        {	
            DataTable table = new DataTable(tableName);

            DataColumn column = new DataColumn();
            column.ColumnName = "Value";
            column.DataType = typeof(string);
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = typeof(string);
            column.ColumnName = "Translated";
            table.Columns.Add(column);		
				
            foreach (EnumItem item in paramType.Items)
            {
                DataRow temp = table.NewRow();
                temp["Value"] = item.Value;

                if (string.IsNullOrEmpty(item.Translated) || item.Value == item.Translated)
                    if (resource != null)
                    {
                        string trans = Localization.Translator.Instance.GetText(resource + "." + item.Value);
                        if (!string.IsNullOrEmpty(trans))
                            item.Translated = trans;
                    }

                temp["Translated"] = item.Translated;
                table.Rows.Add(temp);
            }

            try
            {
                ConfigDataSet.Tables.Add(table);				
            }
            catch (DuplicateNameException)
            {
                // A table of the same name already in the DataSet is reported as a parser
                // exception carrying the table name.
                throw new Exception(ExceptionCategory.PARSER, 10025, tableName);			
            }
        }

        /// <summary>
        /// Returns null for an empty stream, for a reply that ReplyParser marks as an execution
        /// error, or when any exception escapes. Otherwise it returns a new, unattached row for the
        /// first Instance whose Param named "Instance" has the value instanceName. It returns null
        /// when no such Instance is found.
        /// </summary>
        internal static DataRow InitInstance(string componentName, string stream, ConfigComponent table, string instanceName)
        {
            if (string.IsNullOrEmpty(stream))
                return null;

            DataRow temp = null;


            if (ReplyParser.Instance.Error(stream) == ReplyParser.ErrorType.Execution)
            {
                LogFile.ReportError(new Exception(ExceptionCategory.GENERIC, "ConfigurationSystem.InitInstance " + ReplyParser.Instance.GetData(stream)));
                return null;
            }

            Xml _xml = null;
            XmlReader reader = null;

            try
            {
                _xml = new Xml();
                reader = _xml.CreateStringReader(stream);
                if (reader.LocalName != "Configuration") reader.ReadToFollowing("Configuration");
                reader.Read();

                while (reader.LocalName != "Configuration" && !reader.EOF)
                {
                    // Set position to open instance tag
                    if (reader.LocalName != InstanceName) reader.ReadToFollowing(InstanceName);

                    bool Selected = false;

                    if (reader.LocalName == InstanceName)
                    {
                        temp = table.NewRow();

                        string visible = reader.GetAttribute(InstanceVisible);
                        // Only the text "false" (compared without case) clears Visible; any other
                        // value leaves the column's default.
                        if (!string.IsNullOrEmpty(visible) && visible.ToLower() == BoolType.FalseString.ToLower())
                            temp[InstanceVisible] = false;

                        while (!(reader.LocalName == InstanceName && reader.NodeType == XmlNodeType.EndElement))
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                // Skip all not needed Instance elements
                                if (reader.LocalName == InstanceName && reader.GetAttribute(ComponentName) != componentName)
                                {
                                    reader.Read();
                                    while (reader.NodeType != XmlNodeType.EndElement && reader.LocalName != InstanceName)
                                        reader.Read();
                                }
                                else if (reader.LocalName == "Param")
                                {
                                    string name = reader.GetAttribute("Name");
                                    string Value = reader.GetAttribute("Value");

                                    // The Param named "Instance" decides the match. Params read
                                    // before it have already been written into temp, which is
                                    // dropped if the name does not match.
                                    if (name == InstanceName)
                                    {
                                        if (Value == instanceName)
                                        {
                                            Selected = true;
                                        }
                                        else
                                        {		
                                            // On a mismatch, the reader moves to this Instance's
                                            // end tag. The continue then ends the inner loop
                                            // without the read at the bottom, leaving that end tag
                                            // for the step below.
                                            reader.Read(); // Skip open tag of Param 
                                            while (!(reader.NodeType == XmlNodeType.EndElement && reader.LocalName == InstanceName))
                                                reader.Read(); 
                                            continue;
                                        }
                                    }

                                    try
                                    {
                                        // On a match, control falls through here as well, so the
                                        // Instance value itself is stored in the row.
                                        table.SetValue(temp, name, Value);
                                    }
                                    catch (Exception e)
                                    {
                                        // Error 10032 is a value the column rejects; the column
                                        // default is used so one bad value does not drop the row.
                                        // Any other error goes to the outer catch, which logs it
                                        // and returns null.
                                        if (e.DetailsIndex == 10032)
                                        {
                                            LogFile.ReportError(e);
                                            temp[name] = table.Columns[name].DefaultValue;
                                        }
                                        else throw;
                                    }
                                }
                            }
                            reader.Read();
                        }

                        // Leaves with the filled row; a non-matching row is discarded and the
                        // reader steps past the end tag to look for the next Instance.
                        if (Selected) break;

                        temp = null;
                        reader.Read();
                    }
                }
            }
            catch (System.Exception e)
            {
                LogFile.StoreError(e);
                temp = null;
            }
            finally
            {
                // Runs on every path, including the early break and the exception path, so the
                // reader and its Xml wrapper are always closed.
                if (reader != null) reader.Close();
                if( _xml != null) _xml.Close();
            }
            return temp;
        }

        private static readonly string XmlAttributeName = "Name";
        private static readonly string XmlAttributeCategory = "Category";
        private static readonly string XmlAttributeEnabled = "Enabled";
        private static readonly string XmlAttributeVisible = "Visible";
        private static readonly string XmlAttributeResource = "Resource";
        private static readonly string XmlAttributeServiceName = "ServiceName";
        private static readonly string XmlAttributeDriverName = "Driver";
        private static readonly string XmlAttributeRemoteServiceName = "RemoteServiceName";
        private static readonly string XmlAttributeAccessLevel = "AccessLevel";
        private static readonly string XmlAttributeDisplayLevel = "DisplayLevel";
        private static readonly string XmlAttributeCaption = "Caption";
        private static readonly string XmlAttributeMetro = "Metro";
        private static readonly string XmlAttributeOIML = "OIML";
        private static readonly string XmlAttributeEN45 = "EN45";
        private static readonly string XmlAttributeNTEP = "NTEP";

        /// <summary>
        /// Turns one Field element into a column of configComponent. Every failure, including a
        /// missing Name attribute (IndexOf on null), is logged and swallowed, so a bad field is
        /// left out and the rest of the component still loads.
        /// </summary>
        private static void InitConfigData(XmlReader reader, ConfigComponent configComponent, DataSet ConfigDataSet, List<DataRelation> relationList)
        {
            try
            {
                string Name = reader.GetAttribute(XmlAttributeName);
                // A Name containing a dot is rejected before any column is created.
                if (Name.IndexOf('.') != -1)
                    throw new Exception(ExceptionCategory.PARSER, 10034, configComponent.Name + "." + Name);
                string accessLevel = reader.GetAttribute(XmlAttributeAccessLevel);
                string displayLevel = reader.GetAttribute(XmlAttributeDisplayLevel);
                string category = reader.GetAttribute(XmlAttributeCategory);
                string caption = reader.GetAttribute(XmlAttributeCaption);
                string metro = reader.GetAttribute(XmlAttributeMetro);
                string oiml = reader.GetAttribute(XmlAttributeOIML);
                string EN45 = reader.GetAttribute(XmlAttributeEN45);
                string NTEP = reader.GetAttribute(XmlAttributeNTEP);
                CommonType type = CommonType.InitData(reader);
                if (type == null)
                    throw new Exception(ExceptionCategory.PARSER, 10033, configComponent.Name + "." + Name);


                // AccessLevel and DisplayLevel default to BASE when absent and are parsed without
                // regard to case; a value that is not an enum member becomes a parser exception.
                AccessLevelEnum tempAccess = AccessLevelEnum.BASE;
                if (accessLevel != null)
                    try
                    {
                        tempAccess = (AccessLevelEnum)Enum.Parse(typeof(AccessLevelEnum), accessLevel, true);
                    }
                    catch
                    {
                        throw new Exception(ExceptionCategory.PARSER, 10036, configComponent.Name + "." + Name + ": " + accessLevel);
                    }


                DisplayLevelEnum tempLevel = DisplayLevelEnum.BASE;
                if (displayLevel != null)
                    try
                    {
                        tempLevel = (DisplayLevelEnum)Enum.Parse(typeof(DisplayLevelEnum), displayLevel, true);
                    }
                    catch
                    {
                        throw new Exception(ExceptionCategory.PARSER, 10036, configComponent.Name + "." + Name + ": " + displayLevel);
                    }

                LogFile.StoreMessage("Parameter: " + Name, DebugLVL.MEDIUM);
                // The parsed type creates the column and receives the DataSet and the relation
                // list as well.
                CbDataColumn column = type.AddConfigType(configComponent, Name, tempAccess, tempLevel, category, caption, ConfigDataSet, relationList);

                try
                {
                    // Metro counts as set for any non-empty value except "NO", while the other
                    // three flags need text that Convert.ToBoolean accepts, such as "true" or
                    // "False".
                    if (!string.IsNullOrEmpty(metro) && metro != "NO") column.IsMetro = true;
                    if (!string.IsNullOrEmpty(oiml)) column.IsOIML = Convert.ToBoolean(oiml);
                    if (!string.IsNullOrEmpty(EN45)) column.IsEN45 = Convert.ToBoolean(EN45);
                    if (!string.IsNullOrEmpty(NTEP)) column.IsNTEP = Convert.ToBoolean(NTEP);
                }
                catch
                {
                    throw new Exception(ExceptionCategory.PARSER, 10036, configComponent.Name + "." + Name + ": " + metro);
                }


            }
            catch (Exception exception)
            {
                LogFile.ReportError(exception);
            }
            catch (System.Exception exception)
            {
                LogFile.ReportError(exception);
            }
        }

        /// <summary>
        /// Expects tmpClassName in the form "App.Class" and splits it at the first dot: "P.C" gives
        /// the application "P" and the class "C", and "P.Q.C" gives "P" and "Q.C". The object is
        /// built through a constructor taking (string subsystem, string componentName) from the
        /// assembly found under that application name in List.Instance. A name with no dot, or one
        /// that starts with a dot, returns null.
        /// </summary>
        private static ConfigComponent CreateCustomConfigComponent(string SubSystem, string tmpComponentName, string tmpClassName)
        {
            int iLastDot = tmpClassName.IndexOf('.');
            if (iLastDot > 0)
            {
                string appName = tmpClassName.Substring(0, iLastDot);
                string ClassName = tmpClassName.Substring(iLastDot + 1);
                object[] args = new object[] { SubSystem, tmpComponentName };
                Type[] types = new Type[] { SubSystem.GetType(), tmpComponentName.GetType() };
                return (ConfigComponent)Reflection.Instance.CreateObject(List.Instance[appName].Assembly, ClassName, args, types);
            }
            return null;
        }

        /// <summary>
        /// The attributes are read from the child element of Multiplicity. A Class attribute
        /// selects a custom type. Otherwise the child's name decides: Multiple gives a
        /// multi-instance component, Service gives the native service variant for subsystem "UMF"
        /// and the plain service otherwise, and any other name gives a single-instance component.
        /// </summary>
        private static ConfigComponent CreateConfigComponent(string componentName, string subsystem, XmlReader reader)
        {
            ConfigComponent configComponent = null;
            reader.ReadToFollowing("Multiplicity");
            reader.Read();

            if (configComponent == null)
            {
                string tmpClassName = reader.GetAttribute("Class");
                string tmpServiceName = reader.GetAttribute(XmlAttributeServiceName);
                string panelClass = reader.GetAttribute("Graphic");
                string tmpRemoteService = reader.GetAttribute(XmlAttributeRemoteServiceName);
                string driver = reader.GetAttribute(XmlAttributeDriverName);


                if (!string.IsNullOrEmpty(tmpClassName))
                    configComponent = CreateCustomConfigComponent(subsystem, componentName, tmpClassName);
                else
                {
                    switch (reader.LocalName)
                    {
                        case "Multiple":
                            configComponent = new ConfigComponentMultiInstance(subsystem, componentName);
                            break;
                        case "Service":
                            if (subsystem == "UMF")
                                configComponent = new ConfigComponentServiceNative(subsystem, componentName);
                            else
                                configComponent = new ConfigComponentService(subsystem, componentName);
                            break;
                        default:
                            configComponent = new ConfigComponentSingleInstance(subsystem, componentName);
                            break;
                    }
                }

                // Only components that carry a ServiceName are registered with
                // DeviceServiceManager.
                if (!string.IsNullOrEmpty(tmpServiceName))
                {
                    configComponent.ServiceName = tmpServiceName;
                    DeviceServiceManager.Instance.AddComponent(configComponent);
                }

                configComponent.PanelClass = panelClass;
                configComponent.Driver = driver;
            }

            // Move to end of Multiplicity 
            reader.Read();
            while (!(reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "Multiplicity")) reader.Read();
            // The reader ends on the node after the Multiplicity end tag, where compileComponent
            // expects a FieldsList.
            reader.Read();

            return configComponent;
        }

        /// <summary>
        /// The row in the shared Component table is added before the component table exists, so the
        /// collected "component2" relation has a parent value for the component's rows.
        /// </summary>
        private static string compileComponent(DataSet ConfigDataSet, string SubSystem, XmlReader reader, List<DataRelation> relations)
        {
            //PROCESS FIRST ATTRIBUTES..
            string componentName = reader.GetAttribute(XmlAttributeName);
            string category = reader.GetAttribute(XmlAttributeCategory);
            string caption = reader.GetAttribute(XmlAttributeCaption);
            string visible = reader.GetAttribute(XmlAttributeVisible);
            string resource = reader.GetAttribute(XmlAttributeResource);
            string enabled = reader.GetAttribute(XmlAttributeEnabled);

            DataTable table = ConfigDataSet.Tables[ComponentTableName];
            DataRow tempRow = table.NewRow();
            tempRow[ComponentTableName] = componentName;
            tempRow[CategoryTableName] = category;
            tempRow[SubsystemName] = SubSystem;
            table.Rows.Add(tempRow);

            ConfigComponent configComponent = CreateConfigComponent(componentName, SubSystem, reader);
            configComponent.Resource = resource;
            configComponent.Caption = caption;
            // The caption is read back from the component after it has been assigned, so the row
            // holds whatever the component stores.
            tempRow["Caption"] = configComponent.Caption;
            configComponent.Category = category;

            // Visible is true only for the text "true" and is false when the attribute is absent.
            // IsReadOnly is true only for Enabled "false", so a missing Enabled attribute leaves
            // the component editable.
            if (visible != null && visible.ToLower() == "true")
                configComponent.Visible = true;
            else configComponent.Visible = false;

            if (enabled != null && enabled.ToLower() == "false")
                configComponent.IsReadOnly = true;
            else configComponent.IsReadOnly = false;

            // The component is registered before its table is added, and processInstance later
            // looks it up here by name.
            ConfigurationManager.Instance.AddConfigComponent(configComponent);
            try
            {
                ConfigDataSet.Tables.Add(configComponent);
                DataRelation relation = new DataRelation("component2" + componentName, ConfigDataSet.Tables[ComponentTableName].Columns[ComponentTableName], configComponent.Columns[ComponentName]);
                relations.Add(relation);
            }
            catch (DuplicateNameException)
            {
                throw new Exception(ExceptionCategory.PARSER, 10026, componentName);
            }

            DataColumn[] PrimaryKey = new DataColumn[1];
            // The Instance column is the primary key, so two instances with the same name cannot
            // both be added.
            PrimaryKey[0] = configComponent.Columns[InstanceName];
            configComponent.PrimaryKey = PrimaryKey;

            // Setup column is not visible in Setup Form
            configComponent.AddUserType(InstanceVisible, bool.TrueString, new BoolType(), AccessLevelEnum.SETUP,
                DisplayLevelEnum.RESERVED);

            // Move to data configuration  section
            if (reader.LocalName == "FieldsList")
            {
                reader.Read();

                // Each Field is compiled in turn. After each one, non-element nodes are skipped,
                // and the loop ends at the first element that is not a Field or at the FieldsList
                // end tag.
                while (reader.LocalName == "Field")
                {
                    InitConfigData(reader, configComponent, ConfigDataSet, relations);
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.Element && reader.LocalName != "FieldsList") reader.Read();
                }
            }
            return componentName;
        }

        /// <summary>
        /// The reader begins on the Enumeration start tag, which is the node that builds the table.
        /// It then reads on to the matching end tag, and the table gets no translation resource.
        /// </summary>
        private static string compileEnumeration(DataSet ConfigDataSet, XmlReader reader)
        {
            string name = reader.GetAttribute(XmlAttributeName);

            while (!(reader.LocalName == "Enumeration" && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.LocalName == "Enumeration")
                    AddEnumTable(ConfigDataSet, name, (EnumType)CommonType.InitData(reader), null);
                reader.Read();
            }
            return name;
        }

        private static void processInstance(DataSet dataSet, string subsystem, XmlReader reader)
        {
            if (reader.LocalName != InstanceName) reader.ReadToFollowing(InstanceName);
            string componentName = reader.GetAttribute(ComponentName);
            // An Instance can only name a component that is already registered, which
            // compileComponent does earlier in the same or an earlier parse; otherwise a parser
            // exception is thrown.
            ConfigComponent table = ConfigurationManager.Instance.GetConfigComponent(componentName);

            if (table == null)
                throw new Exception(ExceptionCategory.PARSER, 10031, componentName);

            DataRow newInstanceRow = table.NewRow();
            // Setting the Component column ties the row to its entry in the shared Component table
            // through the "component2" relation.
            newInstanceRow[ComponentName] = componentName;
            LoadInstanceRow(reader, table, newInstanceRow);

            try
            {
                // Adding the row checks the Instance primary key. Any exception goes back to
                // ParseXMLConfiguration's per-element catch, which logs it.
                table.Rows.Add(newInstanceRow);
            }
            catch (InvalidConstraintException)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills newRow from every Param element up to the Instance end tag; Visible is cleared
        /// only for the text "false".
        /// </summary>
        private static void LoadInstanceRow(XmlReader reader, ConfigComponent table, DataRow newRow)
        {
            string visible = reader.GetAttribute(InstanceVisible);
            if (!string.IsNullOrEmpty(visible) && visible.ToLower() == BoolType.FalseString.ToLower())
                newRow[InstanceVisible] = false;

            while (!(reader.LocalName == InstanceName && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Param")
                {
                    string name = reader.GetAttribute("Name");
                    string value = reader.GetAttribute("Value");
                    
                    try
                    {
                        table.SetValue(newRow, name, value);
                    }
                    catch (Exception e)
                    {
                        if (e.DetailsIndex == 10032)
                        {
                            LogFile.ReportError(e);
                            newRow[name] = table.Columns[name].DefaultValue;
                        }
                        else throw;
                    }
                    catch (KeyNotFoundException)
                    {
                    }
                }
                reader.Read();
            }
        }
    }
}
