/*
 * Two back ends of the connection manager: one opens a SQL CE file on this terminal and the other
 * talks to a remote terminal's DB service. Both build connections from the base class's stored
 * connection string and differ only in adapter support.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using DBLib.RemoteDevice;

namespace DBLib.Connection
{
    /// <summary>
    /// "Local" back end: a SQL CE database file on the terminal.
    /// </summary>
    internal class SqlCeConnectionManager : AConnectionManager
    {
        public SqlCeConnectionManager(string sqlCeFullName, string connectionstring, bool permanent)
            :
            base(sqlCeFullName, connectionstring, permanent)
        { }

        public override IDbConnection OpenNewConnection()
        {
            // A new connection is opened on every call; nothing here keeps it or closes it.
            IDbConnection result = new SqlCeConnection(pConnectionString);
            result.Open();
            return result;
        }

        public override IDbDataAdapter CreateDataAdapter(IDbConnection connection)
        {
            // The connection argument is not used, and the adapter comes back with no commands
            // set.
            return new SqlCeDataAdapter();
        }
    }

    /// <summary>
    /// "Remote" back end: the database of another terminal, reached through its DB service.
    /// </summary>
    internal class RemoteDeviceConnectionManager : AConnectionManager
    {
        public RemoteDeviceConnectionManager(string dataSource, bool permanent)
            :
            base(null, dataSource, permanent)
        { }

        public override IDbConnection OpenNewConnection()
        {
            // Open on this connection only marks its state as Open; no network traffic happens
            // until a command runs.
            IDbConnection result = new RemoteDeviceConnection(pConnectionString);
            result.Open();
            return result;
        }

        public override IDbDataAdapter CreateDataAdapter(IDbConnection connection)
        {
            // Data from the remote side comes back only through commands and readers, so adapters
            // are refused with NotSupportedException.
            throw new NotSupportedException("The remote device serves readers only");
        }
    }
}
