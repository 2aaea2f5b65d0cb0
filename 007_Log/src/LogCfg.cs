/*
 * Holds the log settings as the raw strings read from the XML config and turns the three level
 * strings into DebugLVL thresholds on every read, with null meaning that no threshold is set.
 */
using System;


namespace Log
{
    internal class LogCfg
    {
        public string param_DisplayLVL { get; set; }
        public string param_FileLVL { get; set; }
        public string param_FilePath { get; set; }
        public string param_EmailLVL { get; set; }
        public string param_MailTo { get; set; }
        public string param_MailCc { get; set; }
        public string param_MailBcc { get; set; }
        public bool param_EnabledMail { get; set; }


        /// <summary>
        /// Parses case-insensitively, so "error" gives ERROR and the numeric string "4" also gives
        /// ERROR; an unknown name makes Enum.Parse throw.
        /// </summary>
        public DebugLVL? FileLvl
        {
            get
            {
                if(string.IsNullOrEmpty(param_FileLVL))
                {
                    return null;
                }

                return (DebugLVL)Enum.Parse(typeof(DebugLVL), param_FileLVL.ToString(), true);
            }
        }

        /// <summary>
        /// Parsed the same way as FileLvl; when this is null, ShowMessage and ShowError show no
        /// message box.
        /// </summary>
        public DebugLVL? DisplayLvl
        {
            get
            {
                if (string.IsNullOrEmpty(param_DisplayLVL))
                {
                    return null;
                }

                return (DebugLVL)Enum.Parse(typeof(DebugLVL), param_DisplayLVL.ToString(), true);
            }
        }

        public DebugLVL? EmailLvl
        {
            get
            {
                if (string.IsNullOrEmpty(param_EmailLVL))
                {
                    return null;
                }

                return (DebugLVL)Enum.Parse(typeof(DebugLVL), param_EmailLVL.ToString(), true);
            }
        }
    }
}
