using System.Collections.Generic;
using System.Data;
using ManagedFramework.ConfigurationSystem;

namespace ManagedFramework.Device
{
    /// <summary>
    /// The service components by service name, and the channel to the native UMF services.
    /// </summary>
    public class DeviceServiceManager
    {
        private static DeviceServiceManager pInstance;
        private Dictionary<string, ConfigComponent> pComponents = new Dictionary<string, ConfigComponent>();

        public static DeviceServiceManager Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new DeviceServiceManager();
                return pInstance;
            }
        }

        public void AddComponent(ConfigComponent component)
        {
            pComponents[component.ServiceName] = component;
        }

        /// <summary>
        /// Starts the devices: each enabled card reader of the reader service with its driver, whose
        /// component holds the reader's settings under the same instance name.
        /// </summary>
        public void Start()
        {
            ConfigComponent readers;
            if (!pComponents.TryGetValue("Reader.Manager", out readers))
                return;
            foreach (DataRow row in readers.Rows)
            {
                ConfigComponent driver = ConfigurationManager.Instance.GetConfigComponent(row[readers.Driver].ToString());
                DataRow settings = driver == null ? null : driver.Rows.Find(row[SchemaReader.InstanceName]);
                if (settings == null || false.Equals(row["Enabled"]) || driver.Name != "SerialReader")
                    continue;
                try
                {
                    new Reader.SerialReader(settings["Port"].ToString(), System.Convert.ToInt32(settings["BaudRate"]));
                }
                catch (System.Exception e)
                {
                    Log.LogFile.ReportError(e);
                }
            }
        }

        /// <summary>
        /// Sends a frame to the native framework and returns its reply frame.
        /// </summary>
        public string Request(string frame)
        {
            return UmfServices.Host.Instance.Request(frame);
        }
    }
}
