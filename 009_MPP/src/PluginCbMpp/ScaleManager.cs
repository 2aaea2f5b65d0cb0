using System.Collections.Generic;
using CbScaleCommunication;
using ScaleDefinition;
using PluginCbMpp.ScaleDevice;

namespace PluginCbMpp
{
    /// <summary>
    /// The scales configured in the scale service, reached through the CRC-checked link.
    /// </summary>
    public class ScaleManager
    {
        private static readonly ScaleManager instance = new ScaleManager();

        /// <summary>
        /// Instance '0' is the scale board; it holds the board's serial number and legal settings.
        /// </summary>
        internal const char BOARD = '0';

        private LocalCommunication pComm = new EncryptedCommunication();

        private Dictionary<string, Scale> pScaleListByName = new Dictionary<string, Scale>();

        public static ScaleManager Instance { get { return instance; } }

        internal LocalCommunication Communication { get { return pComm; } }

        public Dictionary<string, Scale> ScaleListByName { get { return pScaleListByName; } }

        /// <summary>
        /// The scales of the terminal's own weighing board.
        /// </summary>
        public List<Scale> InternalScales
        {
            get
            {
                List<Scale> list = new List<Scale>();
                foreach (Scale s in pScaleListByName.Values)
                    if (s.IsInternal) list.Add(s);
                return list;
            }
        }

        /// <summary>
        /// Names of the single scales, which a sum scale may add up.
        /// </summary>
        public List<string> SummableScaleNameList
        {
            get
            {
                List<string> list = new List<string>();
                foreach (KeyValuePair<string, Scale> s in pScaleListByName)
                    if (s.Value.Type == ScaleType.Single) list.Add(s.Key);
                return list;
            }
        }

        private ScaleManager()
        {
            // The board lists the instances of its configured scales, e.g. "12".
            foreach (char c in pComm.Get(BOARD, "SCALES"))
            {
                Scale scale = new Scale(c, pComm);
                pScaleListByName.Add(scale.InstanceName, scale);
            }
        }
    }
}
