using System.IO;
using System.Net;
using System.Xml;
using Log;
using Path;

namespace FtpClient
{
    public delegate void FTPConnectedHandler(FTP source);

    /// <summary>
    /// FTP client on the server of the settings file ConfigFolder\FtpCfg.xml
    /// (&lt;Ftp Server="" Port="" User="" Password=""/&gt;; no user logs in anonymously).
    /// </summary>
    public class FTP
    {
        private string pServer;
        private string pPort;
        private NetworkCredential pCredential;
        private string pDirectory = string.Empty;

        public event FTPConnectedHandler Connected;

        /// <summary>
        /// Reads the settings file, logs in (the server's current directory is asked for) and
        /// raises Connected; when that fails the error is logged and nothing is sent.
        /// </summary>
        public void Connect()
        {
            try
            {
                XmlDocument cfg = new XmlDocument();
                cfg.Load(EnvironmentInfo.Instance.ConfigFolder + "\\FtpCfg.xml");
                XmlElement ftp = cfg.DocumentElement;
                pServer = ftp.GetAttribute("Server");
                pPort = ftp.GetAttribute("Port");
                string user = ftp.GetAttribute("User");
                pCredential = new NetworkCredential(user.Length > 0 ? user : "anonymous", ftp.GetAttribute("Password"));
                using (WebResponse response = Request(string.Empty, WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse())
                {
                }
            }
            catch (System.Exception e)
            {
                LogFile.StoreError(e);
                return;
            }
            if (Connected != null)
            {
                Connected(this);
            }
        }

        /// <summary>
        /// The directory the next files go to, relative to the login directory.
        /// </summary>
        public void ChangeDirectory(string directory)
        {
            pDirectory = directory.Trim('/', '\\');
        }

        /// <summary>
        /// Stores the stream in the current directory, under the last element of the name (a
        /// local path gives its file name).
        /// </summary>
        public void SendFile(Stream stream, string remoteName)
        {
            string name = remoteName.Substring(remoteName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            FtpWebRequest request = Request(pDirectory.Length > 0 ? pDirectory + "/" + name : name, WebRequestMethods.Ftp.UploadFile);
            using (Stream upload = request.GetRequestStream())
            {
                stream.CopyTo(upload);
            }
            using (WebResponse response = request.GetResponse())
            {
            }
        }

        public void Disconnect()
        {
            pDirectory = string.Empty;
        }

        private FtpWebRequest Request(string path, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + pServer + (pPort.Length > 0 ? ":" + pPort : "") + "/" + path);
            request.Method = method;
            request.Credentials = pCredential;
            request.UsePassive = true;
            request.KeepAlive = false;
            return request;
        }
    }
}
