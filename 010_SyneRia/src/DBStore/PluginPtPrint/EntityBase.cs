/*
 * Keeps one lazily opened SQL Server Compact connection that the whole plugin shares. On the first
 * get, the database file is created in the configuration folder if it does not exist, then the
 * connection is opened and the tables are built. Later gets return the same object and reopen it
 * if it has been closed. A lock covers both the get and the set.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using Path;

namespace PluginPtPrint.DBStore.PluginPtPrint
{
    /// <summary>
    /// Holds one shared connection to the plugin's SQL Server Compact database, in the
    /// configuration folder; the database is created on first use.
    /// </summary>
    public static class EntityBase
    {
        /// <summary>
        /// Static field initialisers run before the static constructor, so this path is already set
        /// when the connection string is built from it.
        /// </summary>
        public static readonly string DB_FullName = EnvironmentInfo.Instance.ConfigFolder + "\\PluginPtPrint.sdf";
        public static string ConnectionString { get; set; }

        private static SqlCeConnection connectionInstance = null;
        private static readonly object syncLock = new Object();

        static EntityBase()
        {
            ConnectionString = "Data Source=" + DB_FullName;
        }

        public static SqlCeConnection Connection
        {
            get
            {
                lock (syncLock)
                {
                    if (connectionInstance == null)
                    {
                        // The flag is taken before CreateDatabase makes the file, so it still
                        // records after the open that the new database has no tables yet.
                        bool create = !File.Exists(DB_FullName);
                        if (create)
                        {
                            using (SqlCeEngine engine = new SqlCeEngine(ConnectionString))
                            {
                                engine.CreateDatabase();
                            }
                        }
                        connectionInstance = new SqlCeConnection(ConnectionString);
                        // The connection must be open before CreateTables, because CreateTables
                        // begins a transaction on it.
                        connectionInstance.Open();
                        if (create)
                        {
                            DatabaseFile.CreateTables(connectionInstance);
                        }
                    }
                    // This covers a shared connection that some caller closed: it is reopened
                    // instead of being replaced.
                    if (connectionInstance.State != System.Data.ConnectionState.Open)
                    {
                        connectionInstance.Open();
                    }
                    // Every caller gets this same object, so all commands run on one connection.
                    return connectionInstance;
                }
            }
            set
            {
                lock (syncLock)
                {
                    // The previous connection is neither closed nor opened here. Setting null
                    // makes the next get build and open a new one.
                    connectionInstance = value;
                }
            }
        }

        /// <summary>
        /// The caller owns and disposes the command, but not the shared connection under it.
        /// </summary>
        public static SqlCeCommand CreateCommand()
        {
            return EntityBase.Connection.CreateCommand();
        }
    }
}
