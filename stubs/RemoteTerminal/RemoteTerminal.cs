// Stand-in for the DB service of another terminal (the "Remote" back end of DBLib): a host that is not rebuilt.
// It listens on 127.0.0.1 and runs queries ('0') and statements ('1', text and parameters as a DataSet in XML) on a
// local SQL CE file, inside the one transaction that begin ('3') opens and commit / rollback ('4', '5') end ("True",
// or "False" when none is open). A failing statement is answered with "Error: " and its message.
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RemoteTerminal
{
    public class DbService
    {
        private readonly TcpListener pListener;
        private readonly string pConnectionString;
        private SqlCeTransaction pTransaction;

        public DbService(int port, string sdfFile)
        {
            pConnectionString = "Data Source=" + sdfFile;
            pListener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            pListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            pListener.Stop();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = pListener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        string request = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                        string answer;
                        try
                        {
                            answer = Answer(request[0], request.Substring(1));
                        }
                        catch (Exception e)
                        {
                            answer = "Error: " + e.Message;
                        }
                        byte[] reply = Encoding.UTF8.GetBytes(answer);
                        stream.Write(reply, 0, reply.Length);
                    }
                }
            }
            catch (SocketException)
            {
                // stopped
            }
        }

        private string Answer(char code, string payload)
        {
            if (code == '3' || code == '4' || code == '5')
                return Transact(code).ToString();
            SqlCeConnection connection = pTransaction != null ? (SqlCeConnection)pTransaction.Connection : new SqlCeConnection(pConnectionString);
            try
            {
                if (pTransaction == null)
                    connection.Open();
                SqlCeCommand command = connection.CreateCommand();
                command.Transaction = pTransaction;
                if (code == '1')
                    return Prepare(command, payload).ExecuteNonQuery().ToString();
                string[] parts = payload.Split(new char[] { '\n' }, 3);
                long start = long.Parse(parts[0]);
                int count = int.Parse(parts[1]);
                Prepare(command, parts[2]);
                DataTable all = new DataTable("Result");
                using (IDataReader reader = command.ExecuteReader())
                    all.Load(reader);
                DataTable page = all.Clone();
                // SQL CE gives whole-number expressions such as COUNT(*) as Int32.
                foreach (DataColumn column in page.Columns)
                    if (column.DataType == typeof(long))
                        column.DataType = typeof(int);
                for (long i = start; i < all.Rows.Count && page.Rows.Count < count; i++)
                    page.ImportRow(all.Rows[(int)i]);
                DataSet ds = new DataSet();
                ds.Tables.Add(page);
                StringWriter writer = new StringWriter();
                ds.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
            finally
            {
                if (pTransaction == null)
                    connection.Dispose();
            }
        }

        private bool Transact(char code)
        {
            if ((code == '3') == (pTransaction != null))
                return false;
            if (code == '3')
            {
                SqlCeConnection connection = new SqlCeConnection(pConnectionString);
                connection.Open();
                pTransaction = connection.BeginTransaction();
                return true;
            }
            if (code == '4')
                pTransaction.Commit();
            else
                pTransaction.Rollback();
            pTransaction.Connection.Dispose();
            pTransaction = null;
            return true;
        }

        private static SqlCeCommand Prepare(SqlCeCommand command, string request)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(request), XmlReadMode.ReadSchema);
            command.CommandText = (string)ds.Tables["Text"].Rows[0]["CommandText"];
            DataTable parameters = ds.Tables["Parameters"];
            foreach (DataColumn column in parameters.Columns)
                command.Parameters.Add(new SqlCeParameter(column.ColumnName, parameters.Rows[0][column]));
            return command;
        }
    }
}
