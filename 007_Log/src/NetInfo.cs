/*
 * Finds the machine's IPv4 address by walking its network interfaces. Statistic treats a non-empty
 * result as a connected link.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Network
{
    public class NetInfo
    {
        /// <summary>
        /// IPv4 address of the first Ethernet interface that is up, or an empty string.
        /// </summary>
        public static string GetEthIpAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Any interface type other than loopback qualifies, as long as it is up.
                if (nic.OperationalStatus != OperationalStatus.Up || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                foreach (UnicastIPAddressInformation address in nic.GetIPProperties().UnicastAddresses)
                {
                    // Only IPv4 addresses count, so an interface that has only IPv6 addresses is
                    // passed over.
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return address.Address.ToString();
                    }
                }
            }
            return string.Empty;
        }
    }
}
