/*
 * Keeps an XML index of daily .mpp files. Each day has one row holding the date text, an ID range
 * and a CRC16 of that day's file. MPPInfo is a singleton: its constructor loads the schema and the
 * index, fills in a missing checksum on the last row, and resumes the ID counter and current day
 * from that row. UpdateMPPInfo then appends or updates the last row and rewrites the file, and
 * CheckMPPInfo compares the current day's file with its stored checksum. MPPFileInfo wraps single
 * rows for lookup, listing and deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Data;
using PluginCbMpp;
using ScaleDefinition;
using Log;

namespace MPP
{
    /// <summary>
    /// One index row as a read-only snapshot; columns 0 to 3 are the date text, From, To and the
    /// checksum, matching the DataTable layout.
    /// </summary>
    internal class MPPFileInfo
    {
        public string Date { get; private set; }

        /// <summary>
        /// Null when Date is not in the yyyy_MM_dd layout, because any parse failure is caught.
        /// </summary>
        public DateTime? DateT { get { return string2Date(Date); } }

        public string FileName { get { return System.IO.Path.Combine(Path.EnvironmentInfo.Instance.MppFolder, Date + ".mpp"); } }

        public int From { get; private set; }

        public int To { get; private set; }

        public int GlobalChecksum { get; private set; }

        /// <summary>
        /// A stored -1 means the file was absent when the row was written, and it counts as valid;
        /// otherwise the file's CRC16 is recomputed on every read.
        /// </summary>
        public bool ValidChecksum { get { return GlobalChecksum == -1 || GlobalChecksum == PluginCbMpp.Cryptography.GetCRC16_FILE(FileName); } }

        public MPPFileInfo() { }

        public MPPFileInfo(DataRow row)
        {
            Date = row[0].ToString();
            From = (int)row[1];
            To = (int)row[2];
            GlobalChecksum = (int)row[3];
        }

        private DateTime? string2Date(string value)
        {
            try
            {
                // Reads the year at index 0–3, the month at 5–6 and the day at 8–9, skipping the
                // separators that the yyyy_MM_dd format writes.
                return new DateTime(int.Parse(value.Substring(0, 4)), int.Parse(value.Substring(5, 2)), int.Parse(value.Substring(8, 2)));
            }
            catch
            {
                return null;
            }
        }
    }

    internal class MPPInfo
    {
        /// <summary>
        /// Created when the type is first used, so the constructor's disk reads happen at that
        /// point.
        /// </summary>
        private static readonly MPPInfo instance = new MPPInfo();

        private DataTable pFileInfo;

        private int pLastID;

        private DateTime pCurrentDT;

        public static MPPInfo Instance { get { return instance; } }

        public DateTime DT { get { return DateTime.Now; } }

        /// <summary>
        /// Pre-increments, so every read consumes an ID: after resuming from a last row whose To is
        /// 20, the next call returns 21.
        /// </summary>
        public int ID { get { pLastID++; return pLastID; } }

        private MPPInfo()
        {

            pLastID = 0;
            pCurrentDT = DateTime.Now;

            pFileInfo = new DataTable();
            // The schema is loaded from an MPP subfolder beside the running assembly, found by
            // cutting the module name off its full path.
            string fileName = Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName;
            string reducedFilename = fileName.Substring(0, fileName.LastIndexOf(Assembly.GetExecutingAssembly().ManifestModule.Name));
            pFileInfo.ReadXmlSchema(reducedFilename + @"MPP\Info_Schema.xml");

            // With no folder yet there is no index to read, so the table stays empty and the
            // counter stays at 0.
            if (!Directory.Exists(Path.EnvironmentInfo.Instance.MppFolder))
            {
                Directory.CreateDirectory(Path.EnvironmentInfo.Instance.MppFolder);
                return;
            }
            if (!File.Exists(EnvironmentInfo.INFO_FILE)) return;

            pFileInfo.ReadXml(EnvironmentInfo.INFO_FILE);
            if (pFileInfo.Rows.Count == 0) return;

            DataRow toModify = pFileInfo.Rows[pFileInfo.Rows.Count - 1];
            // A -1 checksum on the last row means its file was missing at the last update; it is
            // recomputed now and saved.
            if ((int)toModify[3] == -1)
            {
                string fileToCheck = System.IO.Path.Combine(Path.EnvironmentInfo.Instance.MppFolder, ((DateTime)string2Date((string)toModify[0])).ToString("yyyy_MM_dd") + ".mpp");
                toModify[3] = getGlobalChecksum(fileToCheck);
                pFileInfo.WriteXml(EnvironmentInfo.INFO_FILE, XmlWriteMode.IgnoreSchema);
            }
            // IDs continue from the last row's To, and the current day becomes that row's date.
            pLastID = (int)toModify[2];
            pCurrentDT = (DateTime)string2Date((string)toModify[0]);
        }

        /// <summary>
        /// Unlike MPPFileInfo's version, this throws on malformed text.
        /// </summary>
        private DateTime string2Date(string value)
        {
            return new DateTime(int.Parse(value.Substring(0, 4)), int.Parse(value.Substring(5, 2)), int.Parse(value.Substring(8, 2)));
        }

        public MPPFileInfo GetFile(DateTime SelectedDay)
        {
            return getFile(string.Format("Date = '{0:yyyy_MM_dd}'", SelectedDay));
        }

        public MPPFileInfo GetFile(int MppID)
        {
            // Matches a row whose range contains the ID; for example, 15 matches From 10, To 20.
            // Zero or several matches give null.
            return getFile(string.Format("(From <= {0}) and ({0} <= To)", MppID));
        }

        private MPPFileInfo getFile(string criteria)
        {
            // Reloads the shared table from disk and discards unsaved in-memory rows; without the
            // file the table is left empty.
            pFileInfo.Clear();
            if (File.Exists(EnvironmentInfo.INFO_FILE))
            {
                pFileInfo.ReadXml(EnvironmentInfo.INFO_FILE);

                DataRow[] result = pFileInfo.Select(criteria);

                if (result.Length != 1) return null;

                return new MPPFileInfo(result[0]);
            }
            return null;
        }

        private int getGlobalChecksum(string filename)
        {
            if (File.Exists(filename))
                return PluginCbMpp.Cryptography.GetCRC16_FILE(filename);
            // -1 marks a missing file, the same sentinel that ValidChecksum accepts.
            return -1;
        }

        internal bool CheckMPPInfo(DateTime time)
        {
            string fileToCheck = System.IO.Path.Combine(Path.EnvironmentInfo.Instance.MppFolder, time.ToString("yyyy_MM_dd") + ".mpp");
            // Only the current day's existing file is checked, against the last row; other days, a
            // missing file or an empty index report true.
            if ((File.Exists(fileToCheck)) && (pFileInfo.Rows.Count > 0) && (DateTime.Compare(time.Date, pCurrentDT.Date) == 0))
                return (int)pFileInfo.Rows[pFileInfo.Rows.Count - 1][3] == getGlobalChecksum(fileToCheck);
            return true;
        }

        internal void UpdateMPPInfo(DateTime time)
        {
            string fileToCheck = System.IO.Path.Combine(Path.EnvironmentInfo.Instance.MppFolder, time.ToString("yyyy_MM_dd") + ".mpp");
            // A new day starts a row whose From and To both equal the current counter; the same
            // day only moves To and refreshes the checksum.
            if ((pFileInfo.Rows.Count == 0) || (DateTime.Compare(time.Date, pCurrentDT.Date) != 0))
            {
                // nessun file precedente. file per un nuovo giorno

                DataRow r = pFileInfo.NewRow();
                r[0] = time.ToString("yyyy_MM_dd");
                r[1] = pLastID;
                r[2] = pLastID;
                r[3] = getGlobalChecksum(fileToCheck);
                pFileInfo.Rows.Add(r);
                pFileInfo.WriteXml(EnvironmentInfo.INFO_FILE, XmlWriteMode.IgnoreSchema);
            }
            else
                if (time.Date.CompareTo(pCurrentDT.Date) == 0)
                {
                    // stesso giorno

                    pFileInfo.Rows[pFileInfo.Rows.Count - 1][2] = pLastID;
                    pFileInfo.Rows[pFileInfo.Rows.Count - 1][3] = getGlobalChecksum(fileToCheck);
                    pFileInfo.WriteXml(EnvironmentInfo.INFO_FILE, XmlWriteMode.IgnoreSchema);
                }
            // Must run after the row update, because the comparisons above rely on the previous
            // day.
            pCurrentDT = time;
        }

        internal bool DeleteFile(MPPFileInfo Info)
        {
            try
            {
                DataRow[] selected = pFileInfo.Select(string.Format("Date = '{0}'", Info.Date));

                if (selected.Length == 1)
                {
                    // The row is removed and saved before the file is deleted, so a failing delete
                    // returns false with the row already gone.
                    pFileInfo.Rows.Remove(selected[0]);
                    pFileInfo.WriteXml(EnvironmentInfo.INFO_FILE, XmlWriteMode.IgnoreSchema);
                }
                else return false;

                File.Delete(Info.FileName);
                MetroLog.ConfigurationLogger.WriteLog(string.Format("MPP - delete file (Name:{0}.mpp From:{1} To:{2})", Info.Date, Info.From, Info.To), true);
                return true;
            }
            catch (Exception ex)
            {
                LogFile.ShowError(ex);
                return false;
            }
        }

        public Dictionary<string, MPPFileInfo> GetFileList()
        {
            Dictionary<string, MPPFileInfo> files = new Dictionary<string, MPPFileInfo>();
            foreach (DataRow r in pFileInfo.Rows)
            {
                MPPFileInfo f = new MPPFileInfo(r);
                // Keyed by date text; Add throws if two rows share a date.
                files.Add(f.Date, f);
            }
            return files;
        }
    }
}
