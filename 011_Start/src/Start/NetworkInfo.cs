using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Start
{
    /// <summary>
    /// Address and MAC of the terminal's network adapter (the first one, not a loopback, that is up and has an
    /// IPv4 address).
    /// </summary>
    internal static class NetworkInfo
    {
        private static NetworkInterface Adapter
        {
            get
            {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback && adapter.OperationalStatus == OperationalStatus.Up &&
                        adapter.GetPhysicalAddress().GetAddressBytes().Length == 6 && IPv4Address(adapter) != null)
                        return adapter;
                }
                return null;
            }
        }

        private static string IPv4Address(NetworkInterface adapter)
        {
            foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
            {
                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                    return address.Address.ToString();
            }
            return null;
        }

        public static string LocalIpAddress
        {
            get
            {
                NetworkInterface adapter = Adapter;
                return adapter != null ? IPv4Address(adapter) : "0.0.0.0";
            }
        }

        /// <summary>
        /// Six bytes; all zero when the terminal has no adapter.
        /// </summary>
        public static byte[] GetMACByte()
        {
            NetworkInterface adapter = Adapter;
            return adapter != null ? adapter.GetPhysicalAddress().GetAddressBytes() : new byte[6];
        }

        /// <summary>
        /// "XX-XX-XX-XX-XX-XX", upper-case hex.
        /// </summary>
        public static string GetMACString()
        {
            return BitConverter.ToString(GetMACByte());
        }
    }
}
