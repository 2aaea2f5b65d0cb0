using System;
using System.Threading;

namespace Network
{
    /// <summary>
    /// Network statistics of the terminal. The link is checked every few seconds on a pool thread,
    /// and NetworkConnected reports its state after each check.
    /// </summary>
    public class Statistic
    {
        private const int CHECK_PERIOD = 5000;
        private Timer pTimer;

        private Statistic()
        {
            pTimer = new Timer(check, null, 0, CHECK_PERIOD);
        }

        public event EventHandler<NetworkConnectedArgs> NetworkConnected;

        private void check(object state)
        {
            bool connected = NetInfo.GetEthIpAddress().Length > 0;
            EventHandler<NetworkConnectedArgs> handler = NetworkConnected;
            if (handler != null)
            {
                handler(this, new NetworkConnectedArgs(connected));
            }
        }
    }
}
