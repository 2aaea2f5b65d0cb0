/*
 * Carries the result of one link check, true when an IPv4 address was found, to event handlers.
 */
using System;

namespace Network
{
    public class NetworkConnectedArgs : EventArgs
    {
        public NetworkConnectedArgs(bool connected)
        {
            Connected = connected;
        }

        public bool Connected { get; private set; }
    }
}
