/*
 * Keeps driver components in step with a service table: each time a service row changes, its
 * driver column names another multi-instance component, which gets a row for the same instance if
 * it has none. Both constructors hook the same handler.
 */
using System.Data;

namespace ManagedFramework.ConfigurationSystem
{
    /// <summary>
    /// Class ConfigComponentService
    /// </summary>
    public class ConfigComponentService : ConfigComponentMultiInstance
    {
        /// <summary>
        /// Constructor for class ConfigComponentService
        /// </summary>
        public ConfigComponentService()
            : base()
        {
            RowChanged += new DataRowChangeEventHandler(ConfigComponentService_RowChanged);
        }

        /// <summary>
        /// Constructor for class ConfigComponentService
        /// </summary>
        /// <param name="subsystem">Subsystem to construct for</param>
        /// <param name="name">Name to construct for</param>
        public ConfigComponentService(string subsystem, string name)
            : base(subsystem, name)
        {
            RowChanged += new DataRowChangeEventHandler(ConfigComponentService_RowChanged);
        }

        private void ConfigComponentService_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            // pDriver holds the driver column's name; with none set, row changes are ignored.
            if (!string.IsNullOrEmpty(this.pDriver))
            {
                string driverType = e.Row[this.pDriver].ToString();
                if (!string.IsNullOrEmpty(driverType))
                {
                    string strInstance = e.Row["Instance"].ToString();
                    // The driver value is used as a component name, and the cast expects a
                    // multi-instance component.
                    ConfigComponentMultiInstance componentConfig = (ConfigComponentMultiInstance)ConfigurationManager.Instance.GetConfigComponent(driverType);                    
                    // Looked up by primary key with the instance name.
                    DataRow row = componentConfig.Rows.Find(strInstance);
                    // Adding only when missing means repeated edits of one row never duplicate the
                    // instance.
                    if (row == null)
                    {
                        componentConfig.AddInstance(strInstance);
                    }
                }
            }
        }
    }
}
