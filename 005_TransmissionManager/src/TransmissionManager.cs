using System;
using System.Collections.Generic;
using ScaleDefinition;
using global::TransmissionManager.ExtensionPoint;
using global::TransmissionManager.Strings;
using global::TransmissionManager.Transmissions;

namespace TransmissionManager
{
    public delegate void SendStringEventHandler(object sender, EventArgs e);

    public delegate void TrafficLightBitEventHandler(string scale, string value);

    /// <summary>
    /// The plugin's core: the strings the channels can send, the running channels, the stored MPP
    /// reply and the events between the channels, the MPP commands and the host.
    /// </summary>
    public class TransmissionManager
    {
        public delegate void NewMPPWeighingEventHandler(IMPPWeight mppWeight);

        private static readonly TransmissionManager instance = new TransmissionManager();

        private Dictionary<string, AStringBuilder> pAvailableStrings = new Dictionary<string, AStringBuilder>();
        private List<Transmission> pTransmissions = new List<Transmission>();

        public event NewMPPWeighingEventHandler NewMPPWeighing;
        public event SendStringEventHandler SendStringEvent;
        public event EventHandler MCFinish;
        public event EventHandler MPPWeighingInProgress;
        public event EventHandler MPPWeighingEnd;
        public event TrafficLightBitEventHandler ChangeTrafficLightBit;
        public event EventHandler NoAck;

        private TransmissionManager()
        {
            pAvailableStrings.Add("Cardinal", new Cardinal(true));
        }

        public static TransmissionManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The last MPP reply, without its checksum; empty when none is stored.
        /// </summary>
        public static string StringaMpp { get; set; }

        /// <summary>
        /// The scale a channel set to "X" uses: the terminal's first scale.
        /// </summary>
        public static string CurrentScale
        {
            get
            {
                string[] scales = CbScale.ScaleDevice.ScaleList();
                return scales.Length > 0 ? scales[0] : string.Empty;
            }
        }

        /// <summary>
        /// While a configuration window is open the channels do not accept clients.
        /// </summary>
        public bool ConfigWindowOpen { get; set; }

        internal Dictionary<string, AStringBuilder> AvailableStrings
        {
            get { return pAvailableStrings; }
        }

        internal AStringBuilder GetStringBuilder(string name)
        {
            AStringBuilder builder;
            pAvailableStrings.TryGetValue(name ?? string.Empty, out builder);
            return builder;
        }

        /// <summary>
        /// Called by the framework once it has loaded the plugin: creates or upgrades the database
        /// and starts a channel for each configured network row.
        /// </summary>
        public void Start()
        {
            List<global::TransmissionManager.DBStore.PluginTransmissionManager.Network> rows = ConfigFunctions.Instance.ConfigRepository.Network.ToList();
            if (rows == null)
            {
                return;
            }
            foreach (global::TransmissionManager.DBStore.PluginTransmissionManager.Network row in rows)
            {
                NetworkTransmission transmission = new NetworkTransmission(row);
                transmission.Start();
                pTransmissions.Add(transmission);
            }
        }

        internal void OnMCFinish(object sender, EventArgs e)
        {
            raise(MCFinish, sender);
        }

        internal void OnMPPWeighingInProgress()
        {
            raise(MPPWeighingInProgress, this);
        }

        internal void OnNewMPPWeighing(IMPPWeight mppWeight)
        {
            NewMPPWeighingEventHandler handler = NewMPPWeighing;
            if (handler != null)
            {
                handler(mppWeight);
            }
        }

        internal void OnMPPWeighingEnd()
        {
            raise(MPPWeighingEnd, this);
        }

        internal void OnChangeTrafficLightBit(string scale, string value)
        {
            TrafficLightBitEventHandler handler = ChangeTrafficLightBit;
            if (handler != null)
            {
                handler(scale, value);
            }
        }

        internal void OnNoAck(object sender, EventArgs e)
        {
            raise(NoAck, sender);
        }

        private static void raise(EventHandler handler, object sender)
        {
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }
    }
}
