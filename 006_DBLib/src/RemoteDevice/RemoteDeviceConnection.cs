using System;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace DBLib.RemoteDevice
{
    /// <summary>
    /// Connection to the DB service of another terminal. Each request is one TCP exchange: the command code and its
    /// payload go out, the reply is read to the end. Codes: '0' query, '1' execute, '3' begin, '4' commit, '5' rollback.
    /// A statement that fails there is answered with ERROR and its message.
    /// </summary>
    internal class RemoteDeviceConnection : IDbConnection
    {
        public const int DEFAULT_PORT = 5500;
        public const string ERROR = "Error: ";
        private ConnectionState pState = ConnectionState.Closed;

        public RemoteDeviceConnection(string dataSource)
        {
            DataSource = dataSource;
            Port = DEFAULT_PORT;
        }

        public string DataSource { get; set; }
        public int Port { get; set; }

        /// <summary>
        /// Sends one command to the remote device and returns its reply.
        /// </summary>
        public string SendCommand(char code, string payload, string dataSource, int port)
        {
            using (TcpClient client = new TcpClient(dataSource, port))
            using (NetworkStream stream = client.GetStream())
            {
                byte[] request = Encoding.UTF8.GetBytes(code + payload);
                stream.Write(request, 0, request.Length);
                client.Client.Shutdown(SocketShutdown.Send);
                string reply;
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    reply = reader.ReadToEnd();
                if (reply.StartsWith(ERROR))
                    throw new DataException(reply.Substring(ERROR.Length));
                return reply;
            }
        }

        public string ConnectionString
        {
            get { return DataSource; }
            set { DataSource = value; }
        }

        public int ConnectionTimeout { get { return 0; } }
        public string Database { get { return DataSource; } }
        public ConnectionState State { get { return pState; } }
        public void Open() { pState = ConnectionState.Open; }
        public void Close() { pState = ConnectionState.Closed; }
        public void Dispose() { Close(); }
        public void ChangeDatabase(string databaseName) { DataSource = databaseName; }
        public IDbTransaction BeginTransaction() { return new RemoteDeviceTransaction(this); }
        public IDbTransaction BeginTransaction(IsolationLevel il) { return new RemoteDeviceTransaction(this); }
        public IDbCommand CreateCommand() { return new RemoteDeviceCommand(this); }
    }
}
