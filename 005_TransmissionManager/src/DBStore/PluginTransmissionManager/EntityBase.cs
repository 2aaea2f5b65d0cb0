/*
 * Gives the plugin's data layer one shared SQL Server Compact connection to
 * PluginTransmissionManager.sdf in the configuration folder. The static constructor builds the
 * connection string. The Connection property creates and opens the single instance on demand under
 * a lock, and CreateCommand hands out commands bound to that connection.
 */
using System;
using System.Data.SqlServerCe;
using Path;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    public static class EntityBase
    {
      public static readonly string DB_FullName = EnvironmentInfo.Instance.ConfigFolder + "\\PluginTransmissionManager.sdf";
      public static string ConnectionString { get; set; }

        private static SqlCeConnection connectionInstance = null;
        private static readonly object syncLock = new Object();

        /// <summary>
        /// Runs after the static field initializers, so DB_FullName is already set when it is read
        /// here.
        /// </summary>
        static EntityBase()
        {
          String datapath = DB_FullName;
          ConnectionString = "Data Source=" + datapath;
        }

        public static SqlCeConnection Connection
        {

            get
            {
                lock (syncLock)
                {

                    // ConnectionString is read only here. Changing it after the first call has no
                    // effect until Connection is set to null.
                    if (connectionInstance == null)
                    {
                        connectionInstance = new SqlCeConnection(ConnectionString);
                    }
                    if (connectionInstance.State != System.Data.ConnectionState.Open)
                    {
                        connectionInstance.Open();
                    }
                    return connectionInstance;
                }
            }
            set
            {
                lock (syncLock)
                {
                    connectionInstance = value;
                }
            }

        }

        public static SqlCeCommand CreateCommand() {
            return EntityBase.CreateCommand(null);
        }

        public static SqlCeCommand CreateCommand(SqlCeTransaction transaction) {
            SqlCeCommand cmd = EntityBase.Connection.CreateCommand();
            cmd.Transaction = transaction;
            return cmd;
        }
    }
}
