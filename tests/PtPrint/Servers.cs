/*
 * Provides local test servers: LineServer listens on a loopback port picked by the operating
 * system and serves one client at a time on a background thread. For each session it sends
 * Greeting, passes every received line to Reply, writes the answer, and on a null answer says "221
 * bye" and ends the session. SmtpServer keeps the body of each mail, and FtpServer keeps the
 * content of each upload by path. Dispose stops the listener; the blocked accept then throws and
 * the thread ends quietly. Tests read Mails and Files while the server thread writes them, so
 * writes are locked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.PtPrint
{
    /// <summary>
    /// A line-based server on 127.0.0.1 (any free port), one client at a time; Reply answers each
    /// command line.
    /// </summary>
    internal abstract class LineServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system pick a free port; Port reads it back.
        /// </summary>
        private TcpListener pListener = new TcpListener(IPAddress.Loopback, 0);

        protected LineServer()
        {
            pListener.Start();
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    // When a session ends, the client is disposed and the next connection is
                    // accepted.
                    while (true)
                        using (TcpClient client = pListener.AcceptTcpClient())
                            Serve(client.GetStream());
                }
                catch (Exception) { }
            });
            // A background thread does not keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        public int Port { get { return ((IPEndPoint)pListener.LocalEndpoint).Port; } }

        protected abstract string Greeting { get; }

        /// <summary>
        /// The answer to a command, null to close the session.
        /// </summary>
        protected abstract string Reply(string line, StreamReader reader, StreamWriter writer);

        private void Serve(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            // CRLF line endings, and AutoFlush so each reply reaches the client before the next
            // line is read.
            StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            writer.WriteLine(Greeting);
            string line;
            // A null line means the client closed the connection, which ends the session.
            while ((line = reader.ReadLine()) != null)
            {
                string reply = Reply(line, reader, writer);
                if (reply == null) { writer.WriteLine("221 bye"); return; }
                writer.WriteLine(reply);
            }
        }

        public void Dispose() { pListener.Stop(); }
    }

    /// <summary>
    /// SMTP sink: keeps the DATA of every mail.
    /// </summary>
    internal class SmtpServer : LineServer
    {
        /// <summary>
        /// Each entry is one mail's DATA lines up to the closing ".", each followed by a newline.
        /// </summary>
        public readonly List<string> Mails = new List<string>();

        protected override string Greeting { get { return "220 localhost"; } }

        protected override string Reply(string line, StreamReader reader, StreamWriter writer)
        {
            // The verb is matched case-insensitively: "mail FROM:<x>" gives MAIL, which gets "250
            // OK".
            string verb = line.Split(' ')[0].ToUpperInvariant();
            if (verb == "QUIT") return null;
            if (verb != "DATA") return "250 OK";
            // The 354 must go out before reading, so the client starts sending the body.
            writer.WriteLine("354 go on");
            StringBuilder data = new StringBuilder();
            while ((line = reader.ReadLine()) != ".") data.AppendLine(line);
            lock (Mails) Mails.Add(data.ToString());
            return "250 queued";
        }
    }

    /// <summary>
    /// FTP server with any login, passive mode and STOR: keeps the stored files by path.
    /// </summary>
    internal class FtpServer : LineServer
    {
        /// <summary>
        /// Keys are paths without a leading slash, such as "dir/file.txt".
        /// </summary>
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        private TcpListener pData;
        /// <summary>
        /// The current directory, kept without leading or trailing slashes and reset on QUIT.
        /// </summary>
        private string pDirectory = "";

        protected override string Greeting { get { return "220 ready"; } }

        protected override string Reply(string line, StreamReader reader, StreamWriter writer)
        {
            string verb = line.Split(' ')[0].ToUpperInvariant();
            // The text after the verb and one space; "" for a bare verb such as "PWD".
            string arg = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
            switch (verb)
            {
                case "QUIT": pDirectory = ""; return null;
                case "USER": return "331 password";
                case "PASS": return "230 logged in";
                case "PWD": return "257 \"/" + pDirectory + "\"";
                // "/up/dir/" is stored as "up/dir".
                case "CWD": pDirectory = arg.Trim('/'); return "250 ok";
                case "PASV":
                    pData = new TcpListener(IPAddress.Loopback, 0);
                    pData.Start();
                    int port = ((IPEndPoint)pData.LocalEndpoint).Port;
                    // The port is given as high and low bytes: 50000 gives 195,80 because
                    // 195*256+80 = 50000.
                    return string.Format("227 Entering Passive Mode (127,0,0,1,{0},{1})", port / 256, port % 256);
                case "STOR":
                    writer.WriteLine("150 send");
                    MemoryStream file = new MemoryStream();
                    // Reads until the client closes the data connection, then stops that listener,
                    // so each STOR needs its own PASV first.
                    using (TcpClient data = pData.AcceptTcpClient())
                        data.GetStream().CopyTo(file);
                    pData.Stop();
                    // "/a/b.txt" is stored as "a/b.txt"; "b.txt" with current directory "up" is
                    // stored as "up/b.txt".
                    string path = arg.StartsWith("/") ? arg.Substring(1) : (pDirectory.Length > 0 ? pDirectory + "/" : "") + arg;
                    lock (Files) Files[path] = file.ToArray();
                    return "226 stored";
                // Any other command, such as TYPE, gets "200 ok".
                default: return "200 ok";
            }
        }
    }
}
