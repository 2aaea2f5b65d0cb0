using System;
using System.Collections.Generic;
using System.IO;
using PluginCbMpp;
using ScaleDefinition;

namespace MPP
{
    /// <summary>
    /// The legal weighing store (alibi memory) and the instrument's legal settings.
    /// </summary>
    public static class MPP
    {
        public static bool IsLegalInstrument
        {
            get { return board("LEGAL") == "1"; }
        }

        public static bool IsLawNTEP
        {
            get { return board("NTEP") == "1"; }
        }

        public static string SerialNumber
        {
            get { return MetroVersionManager.SerialNumber; }
        }

        /// <summary>
        /// Takes a legal weighing of the scale (of each summable scale, at most four, for a sum
        /// scale). An unstable or out-of-range reading is returned Unvalidated and not stored;
        /// otherwise the record gets the next ID, is appended as one checksummed line to the day's
        /// file, the index is updated and the record is returned Stable.
        /// </summary>
        public static IMPPWeight NewMPP(string ScaleName)
        {
            if (!Scale.IsValidName(ScaleName)) throw new InvalidNameException();

            List<string> scales = Scale.GetScaleType(ScaleName) == ScaleType.SUMMABLE ? Scale.GetSummableScale() : new List<string> { ScaleName };
            MPPWeight weight = new MPPWeight();
            MPPWeightInfo[] slots = new MPPWeightInfo[4];
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i] = new MPPWeightInfo();
                if (i >= scales.Count) continue;
                IScaleStatus status = Scale.GetStatus(scales[i]);
                IScaleData data = Scale.GetScaleData(scales[i]);
                if (!status.ValidValue)
                {
                    weight.Status = MPPWeightStatus.Unvalidated;
                    return weight;
                }
                slots[i] = new MPPWeightInfo(scales[i], data.Net, data.Tare);
                weight.Counter++;
            }
            weight.Weight1 = slots[0];
            weight.Weight2 = slots[1];
            weight.Weight3 = slots[2];
            weight.Weight4 = slots[3];

            DateTime time = MPPInfo.Instance.DT;
            // A day file that no longer matches its stored checksum takes no more records.
            if (!MPPInfo.Instance.CheckMPPInfo(time)) throw new MPPException(ExceptionCategory.EXEC_COMMAND, ExceptionDetail.CHECKSUM_ERROR);

            // The ID is taken before the index update, which stores it as the day's last ID.
            weight.ID = MPPInfo.Instance.ID;
            weight.Time = time;
            File.AppendAllText(dayFile(time), weight.ToString() + ";" + weight.ComputeChecksum() + "\r\n");
            MPPInfo.Instance.UpdateMPPInfo(time);
            weight.Status = MPPWeightStatus.Stable;
            return weight;
        }

        /// <summary>
        /// Shows every stored record, day by day, with the state of each line.
        /// </summary>
        public static void ShowAll()
        {
            List<string> lines = new List<string>();
            foreach (MPPFileInfo info in MPPInfo.Instance.GetFileList().Values)
            {
                if (!File.Exists(info.FileName))
                {
                    lines.Add(info.Date + " " + MPPWeightStatus.MPPIntegrity);
                    continue;
                }
                lines.Add(info.ValidChecksum ? info.Date : info.Date + " " + MPPWeightStatus.ChecksumError);
                foreach (string line in File.ReadAllLines(info.FileName))
                {
                    MPPWeight weight = new MPPWeight();
                    weight.LoadFromString(line);
                    lines.Add(weight.Status == MPPWeightStatus.Complited ? describe(weight) : string.Format("{0} {1}", line.Split(';')[0], weight.Status));
                }
            }
            PluginCbMpp.Graphic.MppRecordsForm fm = new PluginCbMpp.Graphic.MppRecordsForm(lines);
            fm.ShowDialog();
        }

        /// <summary>
        /// Deletes the day files of the store except the most recent one, whose last ID the
        /// numbering continues from. Each deletion is written to the metrology log.
        /// </summary>
        public static void Delete()
        {
            List<MPPFileInfo> files = new List<MPPFileInfo>(MPPInfo.Instance.GetFileList().Values);
            for (int i = 0; i < files.Count - 1; i++)
            {
                MPPInfo.Instance.DeleteFile(files[i]);
            }
        }

        private static string describe(MPPWeight weight)
        {
            string text = string.Format("{0}  {1:yyyy/MM/dd HH:mm:ss}", weight.ID, weight.Time);
            foreach (MPPWeightInfo w in new MPPWeightInfo[] { weight.Weight1, weight.Weight2, weight.Weight3, weight.Weight4 })
                if (!string.IsNullOrEmpty(w.Scale)) text += string.Format("  {0}: N{1} T{2}", w.Scale, w.Net, w.Tare);
            return text;
        }

        private static string dayFile(DateTime time)
        {
            return System.IO.Path.Combine(global::Path.EnvironmentInfo.Instance.MppFolder, time.ToString(ScaleDefinition.MPP.MPPFile.DayFormat) + ScaleDefinition.MPP.MPPFile.Extension);
        }

        private static string board(string varName)
        {
            return ScaleManager.Instance.Communication.Get(ScaleManager.BOARD, varName);
        }
    }
}
