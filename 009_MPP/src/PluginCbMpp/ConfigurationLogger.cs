using System;
using System.Data;
using System.IO;
using System.Text;
using System.Globalization;

namespace PluginCbMpp.MetroLog
{
    /// <summary>
    /// Writes the configuration log shared with Start (\NAND_Flash\System\ConfigurationLog.txt);
    /// metrological entries carry the &lt;METRO&gt; tag.
    /// </summary>
    public class ConfigurationLogger
    {
        internal static readonly string SystemFolder = "\\NAND_Flash\\System\\";

        internal static readonly string LogFile = SystemFolder + "ConfigurationLog.txt";

        internal static readonly string TagMetro = "<METRO>";

        private static readonly string LogRowHeader = "{3} [{0}] OPERATION: {1} USER: {2}";

        private static readonly string User = "ManagedFramework";

        public static void WriteLog(string eventString, bool metro)
        {
            if (!Directory.Exists(SystemFolder)) Directory.CreateDirectory(SystemFolder);
            // The time reads "yyyy/MM/dd HH.mm", as Start writes it.
            string csTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture).Replace(':', '.');
            using (StreamWriter wFile = File.AppendText(LogFile))
            {
                wFile.WriteLine(LogRowHeader, csTime, eventString, User, metro ? TagMetro : string.Empty);
            }
        }

        /// <summary>
        /// Logs a changed configuration row of a metrological component: its table, state and
        /// values. A deleted row has only its original values.
        /// </summary>
        public static void WriteLog(DataRow row)
        {
            DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
            StringBuilder values = new StringBuilder();
            foreach (DataColumn column in row.Table.Columns)
            {
                values.AppendFormat(" {0}={1}", column.ColumnName, row[column, version]);
            }
            WriteLog(string.Format("{0} {1}:{2}", row.Table.TableName, row.RowState, values), true);
        }
    }
}
