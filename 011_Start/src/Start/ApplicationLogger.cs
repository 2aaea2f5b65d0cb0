/*
 * Appends one line per call to the application log, opening the file for append and closing it
 * again each time; write errors reach the caller, since there is only a finally block.
 */
using System;
using System.IO;

namespace Start
{
    class ApplicationLogger
    {
        private static readonly string LogRowHeader = "[{0}] OPERATION: {1} ";

        public static void WriteLog(string eventString)
        {

            // Starts as null so the finally block closes the writer only if AppendText succeeded.
            StreamWriter logWriter = null;
            
            try
            {
                StorageDevice.EnableExternDir();

                logWriter = File.AppendText(EnvInfo.ApplicationLogPath);
                logWriter.AutoFlush = true;                

                logWriter.WriteLine(LogRowHeader, DateTime.Now.ToString("yyyy MMM dd HH:mm"), eventString);
               
            }
            finally
            {
                if (logWriter != null)
                    logWriter.Close();
            }
        }
    }
}
