/*
 * Sends each command to a remote terminal's DB service as one request. Request packs the command
 * text and parameter values into an XML DataSet. ExecuteNonQuery sends it under code '1' and reads
 * back a row count, and ExecuteReader sends it under code '0' behind the paging values and turns
 * the reply into a reader.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace DBLib.RemoteDevice
{
    /// <summary>
    /// A command run by the remote device. Queries are paged on the remote side: it returns only the
    /// RecordsNumber rows from StartIndex, as a DataSet in XML. The text and the parameters go the same way: a DataSet
    /// with the table Text and the table Parameters (one column per parameter, typed by its value).
    /// </summary>
    internal class RemoteDeviceCommand : IDbCommand
    {
        private RemoteDeviceConnection pConnection;
        /// <summary>
        /// The collection comes from SqlCommand, so it takes the SqlParameter objects that
        /// CreateParameter returns.
        /// </summary>
        private IDataParameterCollection pParameters = new SqlCommand().Parameters;

        public RemoteDeviceCommand(RemoteDeviceConnection connection)
        {
            pConnection = connection;
            // With int.MaxValue, the page covers every row from StartIndex onward.
            RecordsNumber = int.MaxValue;
        }

        public long StartIndex { get; set; }
        public int RecordsNumber { get; set; }
        public string CommandText { get; set; }
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; }
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }
        public IDataParameterCollection Parameters { get { return pParameters; } }

        public IDbConnection Connection
        {
            get { return pConnection; }
            set { pConnection = (RemoteDeviceConnection)value; }
        }

        public int ExecuteNonQuery()
        {
            // The reply is parsed as the affected-row count; a reply that starts with ERROR has
            // already been turned into a DataException by SendCommand.
            return int.Parse(pConnection.SendCommand('1', Request(), pConnection.DataSource, pConnection.Port));
        }

        public IDataReader ExecuteReader()
        {
            // The payload is the start index, the row count, then the XML, one per line; for
            // example, StartIndex 20 with 10 rows sends "20\n10\n<Command..." after the code '0'.
            string reply = pConnection.SendCommand('0', StartIndex + "\n" + RecordsNumber + "\n" + Request(),
                pConnection.DataSource, pConnection.Port);
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(reply), XmlReadMode.ReadSchema);
            // ReadSchema keeps the column types the remote side sent; only the first table is
            // read, and a reply with no table gives null.
            return ds.Tables.Count > 0 ? ds.Tables[0].CreateDataReader() : null;
        }

        public IDataReader ExecuteReader(CommandBehavior behavior) { return ExecuteReader(); }

        public object ExecuteScalar()
        {
            using (IDataReader reader = ExecuteReader())
                return reader != null && reader.Read() ? reader[0] : null;
        }

        private string Request()
        {
            DataSet ds = new DataSet("Command");
            DataTable text = ds.Tables.Add("Text");
            text.Columns.Add("CommandText");
            text.Rows.Add(CommandText);
            DataTable parameters = ds.Tables.Add("Parameters");
            object[] values = new object[pParameters.Count];
            foreach (IDataParameter parameter in pParameters)
            {
                // The column count before the Add is this parameter's position, so value i lands
                // in column i.
                values[parameters.Columns.Count] = parameter.Value;
                parameters.Columns.Add(parameter.ParameterName, parameter.Value == null || parameter.Value == DBNull.Value ? typeof(string) : parameter.Value.GetType());
            }
            parameters.Rows.Add(values);
            StringWriter writer = new StringWriter();
            ds.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }

        public IDbDataParameter CreateParameter() { return new SqlParameter(); }
        public void Cancel() { }
        public void Prepare() { }
        public void Dispose() { }
    }
}
