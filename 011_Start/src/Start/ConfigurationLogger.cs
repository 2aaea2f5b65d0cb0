/*
 * Appends one timestamped line per call to the configuration log, opening the file fresh each time
 * and closing it after the write.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace Start
{
	internal class ConfigurationLogger
	{
		private static readonly string TagMetro = string.Format("<METRO>");
		private static readonly string LogRowHeader = "{3} [{0}] OPERATION: {1} USER: {2}";
		
		private static StreamWriter OpenFile()
		{
			StreamWriter wFile = null;
			// The folder is created only when neither the log nor the folder exists; AppendText
			// then creates the file if it is missing.
			if(!File.Exists(EnvInfo.ConfigurationLogPath) && !Directory.Exists(EnvInfo.SystemFolder))
			{
				Directory.CreateDirectory(EnvInfo.SystemFolder);
			}
			wFile = File.AppendText(EnvInfo.ConfigurationLogPath); 
			wFile.AutoFlush = true;
			return wFile;
		}
				
		public static void WriteLog(string eventString, bool metro)
		{
			StreamWriter wFile = OpenFile();
			string tagMetro = string.Empty;
			if (metro)
			{
				tagMetro = TagMetro;
			}
			DateTime myDateTime = DateTime.Now;
			string csTime = myDateTime.ToString("yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
			// Colons become dots, so a time of 14:05 is written as 14.05.
			csTime = csTime.Replace(':','.');
			// When metro is false, placeholder {3} is empty and the line starts with a space.
			wFile.WriteLine(LogRowHeader, csTime, eventString, "Start", tagMetro);
			wFile.Close();	
		}
	}
}
