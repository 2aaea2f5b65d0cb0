using System.ComponentModel;

namespace PluginPtPrint.DBStore.PluginPtPrint
{
    /// <summary>
    /// Settings of one PDF printer instance (table ConfigPdf): where and under which name the PDF
    /// is written, and whether it is mailed and sent by FTP.
    /// </summary>
    public class ConfigPdf
    {
        [ReadOnly(true)]
        public string Instance { get; set; }
        public string param_FileName { get; set; }
        /// <summary>
        /// The folder the PDF files are written to.
        /// </summary>
        public string MemoryDevice { get; set; }
        public bool? Overwrite { get; set; }
        public bool? param_EnableMail { get; set; }
        /// <summary>
        /// Addresses separated by ';', as are Cc and Bcc.
        /// </summary>
        public string param_MailTo { get; set; }
        public string param_MailCc { get; set; }
        public string param_MailBcc { get; set; }
        public string param_Subject { get; set; }
        public string param_Text { get; set; }
        public bool? param_EnableFtp { get; set; }
        public string param_HostFolder { get; set; }
        public int? param_DelTxPdfAfterDays { get; set; }
        public string param_PrintDriver { get; set; }
    }

    /// <summary>
    /// One PDF file to send (table ConfigTxPdfFile). SentDate is set once every enabled channel has
    /// sent it.
    /// </summary>
    public class ConfigTxPdfFile
    {
        public string PdfFileName { get; set; }
        public string SentDate { get; set; }
        public bool? SentByMail { get; set; }
        public bool? SentByFtp { get; set; }
    }

    /// <summary>
    /// Settings of one network printer instance (table ConfigNetPrinter).
    /// </summary>
    public class ConfigNetPrinter
    {
        public string Instance { get; set; }
        public string param_IP { get; set; }
        public string param_Driver { get; set; }
        public string param_Color { get; set; }
        public int param_Port { get; set; }
        public string param_PrintDriver { get; set; }
    }
}
