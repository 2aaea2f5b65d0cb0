/*
 * Static logger that shows, mails and writes messages and exceptions, filtered by the levels in
 * LogCfgManager.Instance.CurrentCfg. ShowMessage and ShowError may pop a message box and then
 * always hand off to StoreMessage and ReportError. Those two first pass the text to sendMessage,
 * which raises the SendMessage event for mail, and then append an entry to the file returned by
 * open. That method picks the path through LogFilePath and restarts the file when it grows too
 * large or the disk fills. One lock object serializes event subscription, mailing and file writes.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using Renvaren.Controls.MessageBox;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Log
{
    public class LogFile
    {

        #region Atributos
        private static readonly string LOG_FILE_NAME = "MF_ErrorLOG.txt";
        /// <summary>
        /// Size limit in bytes for a log under the root folder; a larger file is deleted and
        /// restarted, so a 600000-byte file becomes a new empty one.
        /// </summary>
        private static int maxLength = 500000;
        private static object syncObject = new object();
        /// <summary>
        /// Last computed candidate path; it keeps its previous value whenever CurrentCfg is null.
        /// </summary>
        private static string pLogFilePath = null;
        #endregion

        #region Events
        public delegate void SendMessageHandler(string[] mailTo, string[] mailCc, string[] mailBcc, string subject, string body);
        private static SendMessageHandler sendmessage;
        /// <summary>
        /// Handlers receive recipient arrays split on ';' and are called while the shared lock is
        /// held.
        /// </summary>
        public static event SendMessageHandler SendMessage
        {
            add { lock (syncObject) sendmessage += value; }
            remove { lock (syncObject) sendmessage -= value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Joins param_FilePath and the file name, but falls back to the extern folder when the
        /// result is empty, contains the root folder, or has no existing parent directory. With an
        /// empty param_FilePath the candidate is "\MF_ErrorLOG.txt", whose parent is "", and
        /// Directory.Exists("") is false, so the fallback is used.
        /// </summary>
        public static string LogFilePath
        {
            get 
            {
                if (LogCfgManager.Instance.CurrentCfg != null)
                {
                    pLogFilePath = string.Format("{0}\\{1}", LogCfgManager.Instance.CurrentCfg.param_FilePath, LOG_FILE_NAME);
                }

                if (string.IsNullOrEmpty(pLogFilePath))
                {
                    return Path.EnvironmentInfo.Instance.ExternFolder + LogFile.LOG_FILE_NAME;
                }
                else if (pLogFilePath.IndexOf(Path.EnvironmentInfo.Instance.RootFolder) != -1)
                {
                    return Path.EnvironmentInfo.Instance.ExternFolder + LogFile.LOG_FILE_NAME;
                }
                else if (!System.IO.Directory.Exists(pLogFilePath.Substring(0, pLogFilePath.LastIndexOf('\\'))))
                {
                    return Path.EnvironmentInfo.Instance.ExternFolder + LogFile.LOG_FILE_NAME;
                }
                else
                {
                    return pLogFilePath;
                }
            }
        }
        #endregion

        #region Metodos publicos

        #region ShowMessage
        public static void ShowMessage(string message)
        {
            ShowMessage(message, DebugLVL.ERROR);
        }

        /// <summary>
        /// A box appears only when both the level and DisplayLvl are set and the level is at least
        /// DisplayLvl; WARNING against ERROR shows nothing. The message is stored in every case.
        /// </summary>
        public static void ShowMessage(string message, DebugLVL? debugLvl)
        {
            if (LogCfgManager.Instance.CurrentCfg != null)
            {
                if (debugLvl != null)
                {
                    if (LogCfgManager.Instance.CurrentCfg.DisplayLvl != null)
                    {
                        if (debugLvl >= LogCfgManager.Instance.CurrentCfg.DisplayLvl)
                        {
                            MessageBoxSettings mbs = new MessageBoxSettings();
                            mbs.TextFont = new System.Drawing.Font("Tahoma", 18, System.Drawing.FontStyle.Regular);
                            mbs.TitleFont = new System.Drawing.Font("Tahoma", 18, System.Drawing.FontStyle.Bold);
                            MessageBoxEx.Settings = mbs;
                            MessageBoxEx.Show(message, null, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }

            StoreMessage(message, debugLvl);
        }
        #endregion

        #region ShowError
        public static void ShowError(Exception ex)
        {
            ShowError(ex, DebugLVL.ERROR);
        }

        /// <summary>
        /// Uses the same display rule as ShowMessage, with the exception message as the text,
        /// before the exception goes to ReportError.
        /// </summary>
        public static void ShowError(Exception ex, DebugLVL? debugLvl)
        {
            if (LogCfgManager.Instance.CurrentCfg != null)
            {
                if (debugLvl != null)
                {
                    if (LogCfgManager.Instance.CurrentCfg.DisplayLvl != null)
                    {
                        if (debugLvl >= LogCfgManager.Instance.CurrentCfg.DisplayLvl)
                        {
                            MessageBoxSettings mbs = new MessageBoxSettings();
                            mbs.TextFont = new System.Drawing.Font("Tahoma", 18, System.Drawing.FontStyle.Regular);
                            mbs.TitleFont = new System.Drawing.Font("Tahoma", 18, System.Drawing.FontStyle.Bold);
                            MessageBoxEx.Settings = mbs;
                            MessageBoxEx.Show(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }

            ReportError(ex, debugLvl);
        }
        #endregion

        #region ReportError
        public static bool ReportError(Exception exception)
        {
            return ReportError(exception, DebugLVL.ERROR);
        }

        /// <summary>
        /// Mail is attempted before the file filter, so the two thresholds work independently. The
        /// write is skipped only when the level and FileLvl are both set and the level is lower,
        /// for example WARNING (3) against ERROR (4). With no CurrentCfg or a null on either side,
        /// the entry is written. Returns true on every path that completes; failures from opening
        /// or writing the file propagate to the caller.
        /// </summary>
        public static bool ReportError(Exception exception, DebugLVL? debugLvl)
        {
            lock (syncObject)
            {
                sendMessage(string.Format("[GARBEFEN ERROR] {0}", exception.Message), exception.StackTrace, debugLvl);

                if (LogCfgManager.Instance.CurrentCfg != null)
                {
                    if (debugLvl != null)
                    {
                        if (LogCfgManager.Instance.CurrentCfg.FileLvl != null)
                        {
                            if (debugLvl < LogCfgManager.Instance.CurrentCfg.FileLvl)
                            {
                                return true;
                            }
                        }
                    }
                }
                
                using (StreamWriter logFile = open())
                {
                    logFile.WriteLine("**********\n* ERROR   *\n**********");
                    logFile.WriteLine(DateTime.Now.ToString());
                    

                    // Each provider error message is listed before the general message, since
                    // these exceptions can carry several errors.
                    if (exception is SqlCeException)
                    {
                        var ceException = exception as SqlCeException;

                        foreach (SqlCeError ex in ceException.Errors)
                        {
                            logFile.WriteLine(ex.Message);
                        }
                    }

                    if (exception is SqlException)
                    {
                        var ceException = exception as SqlException;

                        foreach (SqlError ex in ceException.Errors)
                        {
                            logFile.WriteLine(ex.Message);
                        }
                    }

                    logFile.WriteLine(exception.Message);
                    logFile.WriteLine(exception.StackTrace);
                    logFile.WriteLine();              
                }
                return true;
            }
        }
        #endregion

        #region StoreError
        /// <summary>
        /// Same as ReportError at ERROR level.
        /// </summary>
        public static bool StoreError(Exception ex)
        {
            return ReportError(ex);
        }
        #endregion

        #region StoreMessage
        public static bool StoreMessage(String Message)
        {
            return StoreMessage(Message, DebugLVL.ERROR);
        }

        /// <summary>
        /// Follows the same mail-then-file order and level filter as ReportError, with a fixed
        /// subject and the message as the mail body.
        /// </summary>
        public static bool StoreMessage(string message, DebugLVL? debugLvl)
        {
            lock (syncObject)
            {
                sendMessage("[GARBEFEN MESSAGE]", message, debugLvl);

                if (LogCfgManager.Instance.CurrentCfg != null)
                {

                    if (debugLvl != null)
                    {
                        if (LogCfgManager.Instance.CurrentCfg.FileLvl != null)
                        {
                            if (debugLvl < LogCfgManager.Instance.CurrentCfg.FileLvl)
                            {
                                return true;
                            }
                        }
                    }
                }

                using (StreamWriter logFile = open())
                {
                    logFile.WriteLine("**********\n*  {0} - {1} \n**********");
                    logFile.WriteLine(DateTime.Now.ToString());
                    logFile.WriteLine(message);
                    logFile.WriteLine();
                }
                return true;
            }
        }
        #endregion

        /// <summary>
        /// Does nothing without CurrentCfg, when the level is below EmailLvl with both set, or when
        /// mail is disabled. Recipient strings are split on ';', so "a;b" gives two entries and an
        /// empty string gives one empty entry. Raising the event calls every subscribed handler in
        /// turn.
        /// </summary>
        private static void sendMessage(string subject, string body, DebugLVL? debugLvl)
        {
            if (LogCfgManager.Instance.CurrentCfg != null)
            {
                if (debugLvl != null)
                {
                    if (LogCfgManager.Instance.CurrentCfg.EmailLvl != null)
                    {
                        if (debugLvl < LogCfgManager.Instance.CurrentCfg.EmailLvl)
                        {
                            return;
                        }
                    }
                }

                if (!LogCfgManager.Instance.CurrentCfg.param_EnabledMail)
                {
                    return;
                }

                if (sendmessage != null)
                {
                    sendmessage(LogCfgManager.Instance.CurrentCfg.param_MailTo.Split(';'), LogCfgManager.Instance.CurrentCfg.param_MailCc.Split(';'), LogCfgManager.Instance.CurrentCfg.param_MailBcc.Split(';'), subject, body);
                }
            }
        }

        #endregion

        #region Metodos privados

        #region GetDiskFree
        /// <summary>
        /// Windows CE free-space query imported from coredll.dll, which fills the three counters by
        /// reference.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern bool GetDiskFreeSpaceEx(
                                        string directoryName,
                                        ref long freeBytesAvailable,
                                        ref long totalBytes,
                                        ref long totalFreeBytes);


        /// <summary>
        /// Holds the three counters that the native call fills.
        /// </summary>
        private struct DiskFreeSpace
        {
            public long FreeBytesAvailable;
            public long TotalBytes;
            public long TotalFreeBytes;
        }

        /// <summary>
        /// Returns false when fewer than 1000 bytes are available to the caller on that directory's
        /// volume, which makes open restart the log.
        /// </summary>
        private static bool GetDiskFreeSpace(string directoryName)
        {
            DiskFreeSpace freeSpace = new DiskFreeSpace();

            GetDiskFreeSpaceEx(directoryName,
                                ref freeSpace.FreeBytesAvailable,
                                ref freeSpace.TotalBytes,
                                ref freeSpace.TotalFreeBytes);

            if (freeSpace.FreeBytesAvailable < 1000)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region open
        /// <summary>
        /// Returns an auto-flushing writer that the caller disposes. For paths containing the root
        /// folder, it creates the parent folder and restarts the file once it exceeds maxLength
        /// bytes. Elsewhere, it appends unless free space is under 1000 bytes, in which case it
        /// restarts the file. A missing file is simply created.
        /// </summary>
        private static StreamWriter open()
        {
           string directoryPath = LogFilePath;
           StreamWriter streamWriter;
           // directoryPath and logFilePath both hold the full log file path.
           string logFilePath = directoryPath;

           if (directoryPath.IndexOf(Path.EnvironmentInfo.Instance.RootFolder, StringComparison.OrdinalIgnoreCase) != -1)
           {
               string folder = directoryPath.Substring(0,directoryPath.LastIndexOf('\\'));

               if (!Directory.Exists(folder))
               {
                   Directory.CreateDirectory(folder);
               }
           }

           if (File.Exists(logFilePath))
           {
               // Opened only to read the length, then closed again before the writer opens the
               // same file.
               FileStream logFile = File.OpenRead(logFilePath);
               long fileSize = logFile.Length;
               logFile.Close();

               if (directoryPath.IndexOf(Path.EnvironmentInfo.Instance.RootFolder, StringComparison.OrdinalIgnoreCase) != -1)
               {
                   if (fileSize > maxLength)
                   {
                       File.Delete(directoryPath);
                       streamWriter = File.CreateText(logFilePath);                                         
                   }
                   else
                   {
                       streamWriter = File.AppendText(logFilePath);
                   }
               }
               else
               {
                   if (GetDiskFreeSpace(logFilePath.Substring(0, logFilePath.LastIndexOf('\\'))))
                   {
                       streamWriter = File.AppendText(logFilePath);
                   }
                   else
                   {
                       File.Delete(directoryPath);
                       streamWriter = File.CreateText(logFilePath);  
                   }
               }
           }
           else
           {
               // Primera vez que se crea el fichero.
               streamWriter = File.CreateText(logFilePath);
           }

           // Each WriteLine reaches the file immediately instead of waiting for Dispose.
           streamWriter.AutoFlush = true;
           return streamWriter;          
        }
        #endregion

        #endregion
    }
}
