/*
 * Represents one weighing record with up to four weight entries, the device serial, a time and a
 * status. It converts the record to and from a semicolon-separated line and an XML fragment.
 * LoadFromString parses a stored line, counts the used weight entries, rebuilds the time and
 * checks a CRC16 over ToString's output, setting Status to show how the load ended. ToXML emits
 * only completed records.
 */
using System;
using System.Text;
using ScaleDefinition;
using PluginCbMpp;

namespace MPP
{
    internal class MPPWeight : IMPPWeight
    {
        #region attributes

        private int pID;

        private MPPWeightInfo pWeight1;

        private MPPWeightInfo pWeight2;

        private MPPWeightInfo pWeight3;

        private MPPWeightInfo pWeight4;

        private string pDevice;

        private MPPWeightStatus pStatus;

        private DateTime pTime;

        /// <summary>
        /// Set by LoadFromString to the number of weight entries whose Scale is non-empty; ToXML
        /// uses it to decide how many entries to write.
        /// </summary>
        private int pCounter;

        /// <summary>
        /// Checksum read from the last field of a loaded line and compared with ComputeChecksum.
        /// </summary>
        private int pDataChecksum;

        #endregion

        #region properties

        public int ID
        {
            get { return pID; }
            internal set { pID = value; }
        }

        public MPPWeightInfo Weight1
        {
            get { return pWeight1; }
            internal set { pWeight1 = value; }
        }

        public MPPWeightInfo Weight2
        {
            get { return pWeight2; }
            internal set { pWeight2 = value; }
        }

        public MPPWeightInfo Weight3
        {
            get { return pWeight3; }
            internal set { pWeight3 = value; }
        }

        public MPPWeightInfo Weight4
        {
            get { return pWeight4; }
            internal set { pWeight4 = value; }
        }

        public string Device
        {
            get { return pDevice; }
            internal set { pDevice = value; }
        }

        public MPPWeightStatus Status
        {
            get { return pStatus; }
            internal set { pStatus = value; }
        }

        public DateTime Time
        {
            get { return pTime; }
            internal set { pTime = value; }
        }

        public int Counter
        {
            get { return pCounter; }
            internal set { pCounter = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// A fresh record: ID -1 and status NotComplited mark it as not yet filled.
        /// </summary>
        public MPPWeight()
        {
            Weight1 = new MPPWeightInfo();
            Weight2 = new MPPWeightInfo();
            Weight3 = new MPPWeightInfo();
            Weight4 = new MPPWeightInfo();

            ID = -1;
            Device = MetroVersionManager.SerialNumber;
            Status = MPPWeightStatus.NotComplited;
            Counter = 0;
        }

        /// <summary>
        /// Error record: only the ID and status are meaningful, and all four weights are null.
        /// </summary>
        public MPPWeight(int MppID, MPPWeightStatus error)
        {
            Weight1 = null;
            Weight2 = null;
            Weight3 = null;
            Weight4 = null;

            ID = MppID;
            Device = MetroVersionManager.SerialNumber;
            Status = error;
            Counter = 0;
        }

        internal void LoadFromString(string value)
        {
            string[] values = value.Split(';');

            // A line must have exactly 16 fields: the ID, four groups of three weight fields, the
            // device, the time ticks and the checksum.
            if (values.Length != 16)
            {
                pStatus = MPPWeightStatus.MPPIntegrity;
                return;
            }

            long value2;
            try
            {
                pID = int.Parse(values[0]);
                // Each group's third field is passed first, then the first two; for example,
                // fields 3, 1, 2 feed Weight1.
                pWeight1 = new MPPWeightInfo(values[3], values[1], values[2]);
                pWeight2 = new MPPWeightInfo(values[6], values[4], values[5]);
                pWeight3 = new MPPWeightInfo(values[9], values[7], values[8]);
                pWeight4 = new MPPWeightInfo(values[12], values[10], values[11]);
                pDevice = values[13];
                value2 = long.Parse(values[14]);
                pDataChecksum = int.Parse(values[15]);
            }
            catch
            {
                pStatus = MPPWeightStatus.DataIntegrity;
                return;
            }

            // Each entry is counted independently, so a blank Weight2 with a filled Weight3 still
            // yields 2.
            pCounter = 0;
            if (!string.IsNullOrEmpty(pWeight1.Scale)) pCounter++;
            if (!string.IsNullOrEmpty(pWeight2.Scale)) pCounter++;
            if (!string.IsNullOrEmpty(pWeight3.Scale)) pCounter++;
            if (!string.IsNullOrEmpty(pWeight4.Scale)) pCounter++;

            TimeSpan ts = new TimeSpan(value2);
            // Adding the ticks to DateTime.MinValue rebuilds the value that ToString stored from
            // Time.Ticks.
            pTime = DateTime.MinValue.Add(ts);

            // The checksum covers ToString's line, which leaves out the checksum field, so any
            // change to another stored field makes the comparison fail.
            if (pDataChecksum != ComputeChecksum())
            {
                pStatus = MPPWeightStatus.ChecksumError;
                return;
            }
            pStatus = MPPWeightStatus.Complited;
        }

        public override string ToString()
        {
            return string.Format("{0};{1};{2};{3};{4};{5};{6}", pID, pWeight1.GetString(), pWeight2.GetString(), pWeight3.GetString(), pWeight4.GetString(), pDevice, pTime.Ticks);
        }

        internal int ComputeChecksum()
        {
            // CRC16 of ToString's output; changing ToString's format changes every checksum.
            return Cryptography.GetCRC16(ToString());
        }

        public string ToXML()
        {
            // Records whose status is anything other than Complited produce an empty string.
            if (Status != MPPWeightStatus.Complited) return string.Empty;

            string retVal = string.Format("<MPP ID=\"{0}\"  Device=\"{1}\" Time=\"{2}\" Counter=\"{3}\">", ID, Device, Time.ToString(), Counter);

            retVal += string.Format("<Weight Scale=\"{0}\" Net=\"{1}\" Tare=\"{2}\"/>", Weight1.Scale, Weight1.Net.Trim(), Weight1.Tare.Trim());

            // Weight1 is always written and the rest follow Counter; for example, Counter 2 writes
            // Weight1 and Weight2 only.
            if (Counter > 1)
                retVal += string.Format("<Weight Scale=\"{0}\" Net=\"{1}\" Tare=\"{2}\"/>", Weight2.Scale, Weight2.Net.Trim(), Weight2.Tare.Trim());

            if (Counter > 2)
                retVal += string.Format("<Weight Scale=\"{0}\" Net=\"{1}\" Tare=\"{2}\"/>", Weight3.Scale, Weight3.Net.Trim(), Weight3.Tare.Trim());

            if (Counter > 3)
                retVal += string.Format("<Weight Scale=\"{0}\" Net=\"{1}\" Tare=\"{2}\"/>", Weight4.Scale, Weight4.Net.Trim(), Weight4.Tare.Trim());

            retVal += "</MPP>";
            return retVal;
        }
        #endregion
    }
}
