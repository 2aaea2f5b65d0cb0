// Stand-in for the DB service of another terminal (the "Remote" back end of DBLib): a host that is not rebuilt.
// It listens on 127.0.0.1, answers begin/commit/rollback ('3', '4', '5') with "True", and runs queries ('0') and
// statements ('1') on a local SQL CE file.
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
                        byte[] reply = Encoding.UTF8.GetBytes(Answer(request[0], request.Substring(1)));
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
                return "True";
            using (SqlCeConnection connection = new SqlCeConnection(pConnectionString))
            {
                connection.Open();
                SqlCeCommand command = connection.CreateCommand();
                if (code == '1')
                {
                    command.CommandText = payload;
                    return command.ExecuteNonQuery().ToString();
                }
                string[] parts = payload.Split(new char[] { '\n' }, 3);
                long start = long.Parse(parts[0]);
                int count = int.Parse(parts[1]);
                command.CommandText = parts[2];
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
        }
    }
}
