/*
 * Chooses one database back end from the stored DB settings when it is constructed, then forwards
 * every connection, command, transaction and adapter call to that back end unchanged. The back end
 * stays fixed for the object's lifetime, so settings saved later through DBCfgDbMgr.Update only
 * reach managers created after that.
 */
using System;
using System.Data;
using DBLib.DB;
using DBLib.DB.DBCfgDbManager;

namespace DBLib
{
    /// <summary>
    /// Public facade of the connection managers: picks the back end of the DB settings (Local, Remote device, PC).
    /// </summary>
    public class ConnectionManger
    {
        public enum ConnectionTypeEnum { LOCAL = 0, REMOTE_DEVICE = 1, SQL_SERVER = 2 }

        private Connection.AConnectionManager pManager;
        private ConnectionTypeEnum pConnectionType;

        /// <summary>
        /// Creates the manager of the configured back end.
        /// </summary>
        /// <param name="sdfName">Name of the local database file (in the configured folder).</param>
        /// <param name="permanent">Keeps one connection and transaction if set.</param>
        public ConnectionManger(string sdfName, bool permanent)
        {
            // Configuration hands back a fresh copy on each read, so nothing done with it here can
            // alter the stored settings.
            DBCfg cfg = DBCfgDbMgr.Configuration;
            // Any stored number other than 1 or 2, such as 0 or 7, reaches the default branch and
            // gives the local back end.
            pConnectionType = (ConnectionTypeEnum)cfg.param_Remote;
            switch (pConnectionType)
            {
                case ConnectionTypeEnum.REMOTE_DEVICE:
                    // The remote back end gets no file name; param_DataSource is the other
                    // terminal's host, and it is passed on as the connection string.
                    pManager = new Connection.RemoteDeviceConnectionManager(cfg.param_DataSource, permanent);
                    break;
                case ConnectionTypeEnum.SQL_SERVER:
                    pManager = new Connection.SqlConnectionManager(sdfName, null, permanent);
                    break;
                default:
                    // With no saved settings, Path is the DB store folder, so a file name
                    // "data.sdf" becomes \NAND_Flash\Public\ManagedFramework\DBStore\data.sdf.
                    pManager = new Connection.SqlCeConnectionManager(System.IO.Path.Combine(cfg.Path, sdfName), null, permanent);
                    break;
            }
        }

        public ConnectionTypeEnum ConnectionType
        {
            get { return pConnectionType; }
        }

        public string ConnectionString
        {
            get { return pManager.ConnectionString; }
        }

        public IDbTransaction CurrentTransaction
        {
            get { return pManager.CurrentTransaction; }
        }

        /// <summary>
        /// Each member below only forwards to the chosen manager, so its results and failures come
        /// from that back end.
        /// </summary>
        public IDbConnection OpenConnection() { return pManager.OpenConnection(); }
        public IDbCommand BeginTransaction() { return pManager.BeginTransaction(); }
        public IDbCommand CreateCommand() { return pManager.CreateCommand(); }
        public IDbCommand CreateCommand(long startIndex, int numOfRecords) { return pManager.CreateCommand(startIndex, numOfRecords); }
        public void Commit(bool close, IDbCommand command) { pManager.Commit(close, command); }
        public void Rollback(bool close, IDbCommand command) { pManager.Rollback(close, command); }
        public bool CommitHandle(bool close, IDbCommand command) { return pManager.CommitHandle(close, command); }
        public bool RollbackHandle(bool close, IDbCommand command) { return pManager.RollbackHandle(close, command); }
        public IDbDataAdapter CreateDataAdapter() { return pManager.CreateDataAdapter(); }
        public IDbDataAdapter CreateDataAdapter(IDbConnection connection) { return pManager.CreateDataAdapter(connection); }
        public void Close(IDbCommand command) { pManager.Close(command); }
        public bool GetDbControl(string ip) { return pManager.GetDbControl(ip); }
        public bool ReleaseDbControl(string ip) { return pManager.ReleaseDbControl(ip); }
    }
}
