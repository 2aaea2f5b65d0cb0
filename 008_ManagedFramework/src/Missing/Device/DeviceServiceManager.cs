using System.Collections.Generic;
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
        /// Sends a frame to the native framework and returns its reply frame.
        /// </summary>
        public string Request(string frame)
        {
            return UmfServices.Host.Instance.Request(frame);
        }
    }
}
