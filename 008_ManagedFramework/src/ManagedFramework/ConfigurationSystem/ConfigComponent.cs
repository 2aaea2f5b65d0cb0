using System.Collections.Generic;
using System.Data;
using ManagedFramework.Sys.DataTypes;

namespace ManagedFramework.ConfigurationSystem
{
    public enum AccessLevelEnum
    {
        BASE,
        SETUP
    }

    public enum DisplayLevelEnum
    {
        BASE,
        RESERVED
    }

    /// <summary>
    /// The table of one configuration component: one row per instance (columns Component and
    /// Instance, then one per field). Save sends the component's frame to where it is kept.
    /// </summary>
    public class ConfigComponent : DataTable
    {
        protected string pResource;
        protected string pCaption;
        protected string pCategory;
        protected string pServiceName;
        protected string pPanelClass;
        protected string pDriver;
        protected bool pVisible;
        protected bool pIsReadOnly;

        public ConfigComponent()
        {
        }

        public ConfigComponent(string subsystem, string name)
            : base(name)
        {
            Columns.Add(SchemaReader.ComponentName, typeof(string)).DefaultValue = name;
            Columns.Add(SchemaReader.InstanceName, typeof(string));
        }

        public string Name
        {
            get { return TableName; }
        }

        public string Resource
        {
            get { return pResource; }
            set { pResource = value; }
        }

        public string Caption
        {
            get { return string.IsNullOrEmpty(pCaption) ? Name : pCaption; }
            set { pCaption = value; }
        }

        public string Category
        {
            get { return pCategory; }
            set { pCategory = value; }
        }

        public string ServiceName
        {
            get { return pServiceName; }
            set { pServiceName = value; }
        }

        /// <summary>
        /// "Plugin.Class" of the screen that edits this component, or null for the detail form.
        /// </summary>
        public string PanelClass
        {
            get { return pPanelClass; }
            set { pPanelClass = value; }
        }

        /// <summary>
        /// Name of the field whose value names the driver component of an instance.
        /// </summary>
        public string Driver
        {
            get { return pDriver; }
            set { pDriver = value; }
        }

        public bool Visible
        {
            get { return pVisible; }
            set { pVisible = value; }
        }

        public bool IsReadOnly
        {
            get { return pIsReadOnly; }
            set { pIsReadOnly = value; }
        }

        /// <summary>
        /// Sets a field from its text. A value the field's type rejects is error 10032; an unknown
        /// field is a KeyNotFoundException.
        /// </summary>
        public void SetValue(DataRow row, string name, string value)
        {
            DataColumn column = Columns[name];
            if (column == null)
                throw new KeyNotFoundException(Name + "." + name);
            CbDataColumn cbColumn = column as CbDataColumn;
            try
            {
                row[column] = cbColumn != null ? cbColumn.Type.Parse(value) : (object)value;
            }
            catch (System.Exception)
            {
                throw new Exception(ExceptionCategory.PARSER, 10032, Name + "." + name + ": " + value);
            }
        }

        public CbDataColumn AddUserType(string name, string defaultValue, CommonType type, AccessLevelEnum accessLevel,
            DisplayLevelEnum displayLevel)
        {
            CbDataColumn column = type.AddConfigType(this, name, accessLevel, displayLevel, null, null, null, null);
            column.DefaultValue = type.Parse(defaultValue);
            return column;
        }

        /// <summary>
        /// The frame of every instance; the changes are accepted.
        /// </summary>
        protected virtual string ComposeCommand()
        {
            string frame = null;
            foreach (DataRow row in Rows)
                if (row.RowState != DataRowState.Deleted)
                    frame += ConfigurationManager.Instance.WriteInstanceComponent(this, row);
            AcceptChanges();
            if (frame == null)
                frame = "<Instance Component=\"" + Name + "\"></Instance>";
            return frame;
        }

        /// <summary>
        /// Saves the component: its frame goes to where its instances are kept.
        /// </summary>
        public void Save()
        {
            string frame = ComposeCommand();
            if (!string.IsNullOrEmpty(frame))
                Send(frame);
        }

        protected virtual void Send(string frame)
        {
            ConfigurationManager.Instance.StoreInstances(this, frame);
        }
    }

    public class ConfigComponentSingleInstance : ConfigComponent
    {
        public ConfigComponentSingleInstance(string subsystem, string name)
            : base(subsystem, name)
        {
        }
    }

    public class ConfigComponentMultiInstance : ConfigComponent
    {
        public ConfigComponentMultiInstance()
        {
        }

        public ConfigComponentMultiInstance(string subsystem, string name)
            : base(subsystem, name)
        {
        }

        /// <summary>
        /// Adds an instance with the fields' default values.
        /// </summary>
        public DataRow AddInstance(string instance)
        {
            DataRow row = NewRow();
            row[SchemaReader.InstanceName] = instance;
            Rows.Add(row);
            return row;
        }
    }

    /// <summary>
    /// A service of the native UMF framework: its instances live in the service, which is asked
    /// for them and sent their frames.
    /// </summary>
    public class ConfigComponentServiceNative : ConfigComponentService
    {
        public ConfigComponentServiceNative(string subsystem, string name)
            : base(subsystem, name)
        {
        }

        /// <summary>
        /// Reloads the row from the service's reply; a reply without the instance keeps the row.
        /// </summary>
        public void Refresh(DataRow row)
        {
            string instance = row[SchemaReader.InstanceName].ToString();
            string reply = Device.DeviceServiceManager.Instance.Request("<Get Component=\"" + Name + "\"/>");
            DataRow current = SchemaReader.InitInstance(Name, reply, this, instance);
            if (current == null)
                return;
            row.ItemArray = current.ItemArray;
            row.AcceptChanges();
        }

        protected override void Send(string frame)
        {
            string reply = Device.DeviceServiceManager.Instance.Request(frame);
            if (Protocol.ReplyParser.Instance.Error(reply) != Protocol.ReplyParser.ErrorType.None)
                throw new Exception(ExceptionCategory.GENERIC, Protocol.ReplyParser.Instance.GetData(reply));
        }
    }
}
