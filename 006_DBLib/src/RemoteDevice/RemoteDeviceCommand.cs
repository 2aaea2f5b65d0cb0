using System;
using System.Data;
using System.IO;

namespace DBLib.RemoteDevice
{
    /// <summary>
    /// A command run by the remote device. Queries are paged on the remote side: it returns only the
    /// RecordsNumber rows from StartIndex, as a DataSet in XML.
    /// </summary>
    internal class RemoteDeviceCommand : IDbCommand
    {
        private RemoteDeviceConnection pConnection;

        public RemoteDeviceCommand(RemoteDeviceConnection connection)
        {
            pConnection = connection;
            RecordsNumber = int.MaxValue;
        }

        public long StartIndex { get; set; }
        public int RecordsNumber { get; set; }
        public string CommandText { get; set; }
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; }
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }
        public IDataParameterCollection Parameters { get { return null; } }

        public IDbConnection Connection
        {
            get { return pConnection; }
            set { pConnection = (RemoteDeviceConnection)value; }
        }

        public int ExecuteNonQuery()
        {
            return int.Parse(pConnection.SendCommand('1', CommandText, pConnection.DataSource, pConnection.Port));
        }

        public IDataReader ExecuteReader()
        {
            string reply = pConnection.SendCommand('0', StartIndex + "\n" + RecordsNumber + "\n" + CommandText,
                pConnection.DataSource, pConnection.Port);
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(reply), XmlReadMode.ReadSchema);
            return ds.Tables.Count > 0 ? ds.Tables[0].CreateDataReader() : null;
        }

        public IDataReader ExecuteReader(CommandBehavior behavior) { return ExecuteReader(); }

        public object ExecuteScalar()
        {
            using (IDataReader reader = ExecuteReader())
                return reader != null && reader.Read() ? reader[0] : null;
        }

        public IDbDataParameter CreateParameter() { throw new NotSupportedException(); }
        public void Cancel() { }
        public void Prepare() { }
        public void Dispose() { }
    }
}
