/*
 * Maps a database transaction onto a remote device by sending command codes through the
 * connection's SendCommand to its DataSource and Port. Each call treats any reply other than
 * "True" as failure and throws.
 */
using System;
using System.Data;

namespace DBLib.RemoteDevice
{
    internal class RemoteDeviceTransaction : IDbTransaction
    {
        private RemoteDeviceConnection pConnection;
        public RemoteDeviceTransaction(RemoteDeviceConnection connection)
        {
            pConnection = connection;
            // Construction itself begins the remote transaction.
            if (pConnection.SendCommand('3', "", pConnection.DataSource, pConnection.Port) != "True")
                throw new Exception("Begin transaction failed");
        }
        public void Commit()
        {
            if (pConnection.SendCommand('4', "", pConnection.DataSource, pConnection.Port) != "True")
                throw new InvalidOperationException("No transaction has been started");
        }


        public IDbConnection Connection
        {
            get { return pConnection; }
        }

        public IsolationLevel IsolationLevel
        {
            get { return IsolationLevel.Unspecified; }
        }

        public void Rollback()
        {
            if (pConnection.SendCommand('5', "", pConnection.DataSource, pConnection.Port) != "True")
                throw new InvalidOperationException("No transaction has been started");
        }

        /// <summary>
        /// Sends nothing, so disposing without Commit or Rollback leaves the remote side as it is.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
