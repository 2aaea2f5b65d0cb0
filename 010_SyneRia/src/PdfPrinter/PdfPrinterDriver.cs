/*
 * Writes print jobs to PDF files in a configured folder and, depending on per-instance settings,
 * queues each file for delivery by email and FTP and later deletes files that were delivered.
 * Initialize loads the settings for one instance. Execute picks the target path and hands the
 * command to a NetPrintComponent. ToEndPrint records the file, retries every pending mail,
 * connects to FTP so that ftp_Connected can upload pending files, and purges old delivered files.
 * pFileName is set by Execute and read by ToEndPrint, so ToEndPrint must follow Execute for the
 * same job.
 */
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using AdvUIControls.Messagebox;
using FtpClient;
using Log;
using ManagedFramework;
using ManagedFramework.Device.Printer;
using ManagedFramework.Device.Printer.Command;
using ManagedFramework.Utility;
using Path;

using PluginPtPrint.DBStore.PluginPtPrint;

using PtPrint.ExtensionPoint;

using DesignPatterns;
using EMail.Client;

namespace SyneRia.PdfPrinter
{
    public sealed class PdfPrinterDriver : IPrinterDriver
    {
        private string pServiceName;
        private string pInstanceName;

        /// <summary>
        /// Passed as the first argument to every NetPrintComponent that PrintFile creates.
        /// </summary>
        private string w_driver = "PDF";
        private string w_FileName = string.Empty;
        private string w_path = string.Empty;
        /// <summary>
        /// When true, a fixed name is reused. When false, Execute adds a timestamp and/or counter
        /// so that existing files are kept.
        /// </summary>
        private bool pOverwrite = true;
        private PageSettings pPageSettings = null;
        private IPrint pPrintDriver = null;

        /// <summary>
        /// These stay null when mail is disabled or the configured list is empty, and are passed to
        /// Manager.SendEmail as they are.
        /// </summary>
        private string[] pMailTo = null;
        private string[] pMailCc = null;
        private string[] pMailBcc = null;
        private bool pEnableMail;
        private bool pEnableFtp;
        /// <summary>
        /// Stays 0 when not configured, and 0 or less turns the purge in ToEndPrint off.
        /// </summary>
        private int pDelTxPdfAfterDays;
        private PdfPrinterParser pParser = new PdfPrinterParser();
        private ConfigTxPdfFileRepository pRepository = new ConfigTxPdfFileRepository();

        /// <summary>
        /// Full path of the current job. Execute sets it, PrintFile and ToEndPrint use it, and it
        /// is cleared at the end of ToEndPrint.
        /// </summary>
        private string pFileName = string.Empty;
        private string pSubject = string.Empty;
        private string pText = string.Empty;
        /// <summary>
        /// Remote directory entered before uploads, and left empty if not configured.
        /// </summary>
        private string pHostFolder = string.Empty;

        public PdfPrinterDriver(string serviceName, string instanceName)
        {
            pServiceName = serviceName;
            pInstanceName = instanceName;
        }

        public PrinterCheckType Initialize()
        {
            ConfigPdfRepository aRep = new ConfigPdfRepository();
            // Only the first matching record is used. A null or empty result returns a warning and
            // leaves every setting at its default.
            System.Collections.Generic.List<ConfigPdf> aPdfList = aRep.SelectByInstance(pInstanceName);
            ConfigPdf aPdf = null;

            if (aPdfList == null || aPdfList.Count <= 0)
            {
                LogFile.ReportError(new ManagedFramework.Exception(ExceptionCategory.Device, ExceptionDetail.DeviceInstanceError,
                                    pInstanceName + " Network Printer - Instance not found."));

                return PrinterCheckType.WARNING_DEVICE_NOT_PRESENT;
            }
            aPdf = aPdfList[0];
            w_FileName = aPdf.param_FileName;
            w_path = aPdf.MemoryDevice;
            // These nullable flags are read with .Value, so the record must have them set.
            pOverwrite = aPdf.Overwrite.Value;
            pEnableMail = aPdf.param_EnableMail.Value;
            if (pEnableMail)
            {
                if (!string.IsNullOrEmpty(aPdf.param_MailTo))
                {
                    // Splits on ';'. For example, "a@x;b@y" gives two recipients, and a trailing
                    // ';' adds an empty last entry.
                    pMailTo = aPdf.param_MailTo.Split(';');
                }
                if (!string.IsNullOrEmpty(aPdf.param_MailBcc))
                {
                    pMailBcc = aPdf.param_MailBcc.Split(';');
                }
                if (!string.IsNullOrEmpty(aPdf.param_MailCc))
                {
                    pMailCc = aPdf.param_MailCc.Split(';');
                }
                pSubject = aPdf.param_Subject;
                pText = aPdf.param_Text;
            }
            // The FTP flag is read whether or not mail is enabled.
            pEnableFtp = aPdf.param_EnableFtp.Value;
            if (!string.IsNullOrEmpty(aPdf.param_HostFolder))
            {
                pHostFolder = aPdf.param_HostFolder;
            }
            if (aPdf.param_DelTxPdfAfterDays != null)
            {
                pDelTxPdfAfterDays = aPdf.param_DelTxPdfAfterDays.Value;
            }
            if (!string.IsNullOrEmpty(aPdf.param_PrintDriver))
            {
                // Looks the driver up by its configured name in the shared PrintManager list. With
                // no name configured, pPrintDriver stays null.
                pPrintDriver = Singleton<PrintManager>.Instance.PrintList[aPdf.param_PrintDriver];
            }
            return PrinterCheckType.OK;
        }

        public PrinterCheckType Execute(string command, string filename)
        {
            // Target folder. It becomes EnvironmentInfo's ExternFolder when the configured folder
            // is missing and the user accepts the prompt.
            string w_value = this.w_path;

            if (!Directory.Exists(w_path))
            {
                if (YesNoMessage.ShowDialog(Resource.Resource.err_device_not_found) != DialogResult.Yes)
                {
                    return PrinterCheckType.WARNING_USER_ABORT;
                }
                w_value = EnvironmentInfo.Instance.ExternFolder;
            }
            
            if (!string.IsNullOrEmpty(filename))
            {
                pFileName = w_value + '\\' + filename;
                int count = 1;
                // The loop runs only when overwriting is off. It checks both the bare name and the
                // name with ".pdf", because the extension is added only after the loop. For
                // example, with folder C:\out and "report.pdf" present, it tries C:\out\report_1,
                // then report_2, and so on until neither form exists.
                while (!pOverwrite && (File.Exists(pFileName) || File.Exists(pFileName + ".pdf")))
                {
                    if (filename.Contains(".pdf"))
                    {
                        string w_nameWOExt = filename.Substring(0, filename.LastIndexOf(".pdf"));
                        pFileName = w_value + '\\' + w_nameWOExt + "_" + count;
                    }
                    else
                    {
                        pFileName = w_value + '\\' + filename + "_" + count;
                    }
                    count++;
                }
            }
            else
            {
                // With no caller name, the configured name is used. When overwriting is off, a
                // year_month_day_hour_minute_ prefix is added, so only jobs in the same minute
                // need a counter.
                if (pOverwrite)
                {
                    pFileName = w_value + '\\' + w_FileName;
                }
                else
                {
                    pFileName = w_value + '\\' + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_", CultureInfo.InvariantCulture) + w_FileName;
                    int count = 1;
                    // Same search as above. The timestamp is read again on each pass.
                    while (File.Exists(pFileName) || File.Exists(pFileName + ".pdf"))
                    {
                        if (w_FileName.Contains(".pdf"))
                        {
                            string w_nameWOExt = w_FileName.Substring(0, w_FileName.LastIndexOf(".pdf"));
                            pFileName = w_value + '\\' + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_", CultureInfo.InvariantCulture) + w_nameWOExt + "_" + count;
                        }
                        else
                        {
                            pFileName = w_value + '\\' + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_", CultureInfo.InvariantCulture) + w_FileName + "_" + count;
                        }
                        count++;
                    }
                }
            }
            // Names that already end in ".pdf" keep it. All others, including counter-suffixed
            // ones, get it added.
            if (!pFileName.EndsWith(".pdf"))
            {
                pFileName += ".pdf";
            }

            return PrintFile(command);
        }

        private PrinterCheckType PrintFile(string command)
        {
            NetPrintComponent netPrinter = new NetPrintComponent(w_driver, "", "", pFileName);
            // Margins and orientation apply only if InitPageSettings was called with a non-null
            // value before this job.
            if (pPageSettings != null)
            {
                netPrinter.w_marginBottom = pPageSettings.marginBottom;
                netPrinter.w_marginLeft = pPageSettings.marginLeft;
                netPrinter.w_marginTop = pPageSettings.marginTop;
                netPrinter.w_marginRight = pPageSettings.marginRight;
                netPrinter.w_orientation = pPageSettings.orientation.ToString();
            }
            // The result is returned unchanged, and success is only logged at debug level.
            PrinterCheckType r = netPrinter.GeneratePrinting(pInstanceName, true, command, pPrintDriver);
            if (r == PrinterCheckType.OK)
            {
                LogFile.StoreMessage("PDF " + pFileName + " printed", DebugLVL.ONLY_DEBUG);
            }
            return r;
        }

        public PrinterCheckType ToStartPrint()
        {
            // No preparation is needed before a PDF job.
            return PrinterCheckType.OK;
        }

        public PrinterCheckType ToEndPrint()
        {
            if (pEnableFtp || pEnableMail)
            {
                // A record is created only if some delivery channel is enabled. The negated mail
                // and FTP flags are passed with the path.
                pRepository.Create(pFileName, null, !pEnableMail, !pEnableFtp);
            }
            if (pEnableMail)
            {
                // Every record not yet mailed is retried, not just this job's. All records share
                // the same recipients, subject and text.
                var w_pdfMailList = pRepository.SelectBySentMail(false);
                if (w_pdfMailList != null)
                {
                    foreach (var w_pdf in w_pdfMailList)
                    {
                        var w_filenames = new string[] { w_pdf.PdfFileName };
                        // The fallback subject is written into the field, so later jobs in this
                        // instance reuse the first job's path as their subject.
                        if (string.IsNullOrEmpty(pSubject))
                        {
                            pSubject = pFileName;
                        }
                        if (Manager.SendEmail(pMailTo, pMailCc, pMailBcc, pSubject, pText, w_filenames))
                        {
                            w_pdf.SentByMail = true;
                            // SentDate is set only once both channels are done, and that date
                            // drives the purge below.
                            if (w_pdf.SentByFtp == true)
                            {
                                w_pdf.SentDate = System.DateTime.Now.ToShortDateString();
                            }
                            pRepository.Update(w_pdf);
                        }
                    }
                }
            }

            if (pEnableFtp)
            {
                // The upload itself happens in ftp_Connected, which runs when the Connected event
                // fires.
                var w_ftp = new FTP();
                w_ftp.Connected += new FTPConnectedHandler(ftp_Connected);
                w_ftp.Connect();
            }

            try
            {
                // For example, with 7 days and a SentDate of day D, the file is removed on any run
                // from D+7 onwards. The date is written with ToShortDateString and read back with
                // DateTime.Parse, both using the current culture.
                if (pDelTxPdfAfterDays > 0)
                {
                    var w_txPdfSent = pRepository.SelectBySent(true);
                    if (w_txPdfSent != null)
                    {
                        foreach (var w_pdf in w_txPdfSent)
                        {
                            if (System.DateTime.Compare(System.DateTime.Today, System.DateTime.Parse(w_pdf.SentDate).AddDays(pDelTxPdfAfterDays)) >= 0)
                            {
                                try
                                {
                                    File.Delete(w_pdf.PdfFileName);
                                }
                                catch (System.Exception e)
                                {
                                    LogFile.StoreError(e);
                                }
                                finally
                                {
                                    // The record is dropped even when the file could not be
                                    // deleted, so a failed delete is not retried.
                                    pRepository.Delete(w_pdf);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LogFile.StoreError(e);
            }
            // Clears the path so the next job starts from Execute.
            pFileName = string.Empty;
            return PrinterCheckType.OK;
        }

        private void ftp_Connected(FTP source)
        {
            try
            {
                // When this throws, the outer handler logs it and no uploads or Disconnect happen.
                source.ChangeDirectory(pHostFolder);
                // This uploads every record not yet sent by FTP. The local file name, without its
                // folder, is passed as the remote name.
                var w_txPdfNotSent = pRepository.SelectBySentFtp(false);
                if (w_txPdfNotSent != null)
                {
                    foreach (var w_pdf in w_txPdfNotSent)
                    {
                        try
                        {
                            System.IO.FileStream w_file = System.IO.File.OpenRead(w_pdf.PdfFileName);
                            source.SendFile(w_file, System.IO.Path.GetFileName(w_pdf.PdfFileName));
                            w_file.Close();
                            w_pdf.SentByFtp = true;
                            // This is the same rule as for mail: the record is dated once both
                            // channels report it sent.
                            if (w_pdf.SentByMail == true)
                            {
                                w_pdf.SentDate = System.DateTime.Now.ToShortDateString();
                            }
                            pRepository.Update(w_pdf);
                        }
                        catch (System.Exception e)
                        {
                            LogFile.StoreError(e);
                        }
                    }
                }
                source.Disconnect();
            }
            catch (System.Exception e)
            {
                LogFile.StoreError(e);
            }
        }

        public string ComposePrint(ICommand item, DataRow row)
        {
            string w_template = string.Empty;
            // The Enabled expression is resolved through RetrieveResource and converted to bool. A
            // false result skips the command with an empty string.
            if (!string.IsNullOrEmpty(item.Enabled))
            {
                bool value = System.Convert.ToBoolean(RetrieveResource.Instance.ValidRetriveObject(item.Enabled.ToString()));
                if (!value)
                {
                    return w_template;
                }
            }
            // Each known command name goes to its parser method. Value and any unlisted name
            // return an empty string.
            switch (item.Name)
            {
                case CommandName.Barcode:
                    w_template = pParser.printBarcode(item, row);
                    break;
                case CommandName.DoubleField:
                    w_template = pParser.printDoubleField(item, row);
                    break;
                case CommandName.Feed:
                    w_template = pParser.printFeed(item);
                    break;
                case CommandName.Line:
                    w_template = pParser.printLine(item);
                    break;
                case CommandName.Logo:
                    w_template = pParser.printLogo(item);
                    break;
                case CommandName.Mobil_barcode:
                    w_template = pParser.printMobileBarcode(item, row);
                    break;
                case CommandName.Mobil_field:
                    w_template = pParser.printMobileField(item, row);
                    break;
                case CommandName.SingleField:
                    w_template = pParser.printSingleField(item, row);
                    break;
                case CommandName.Value:
                    break;
            }
            return w_template;
        }

        /// <summary>
        /// There is no device to check, so the result is always OK.
        /// </summary>
        public PrinterCheckType CheckPrinter()
        {
            return PrinterCheckType.OK;
        }

        public bool Dispenser
        {
            get { return false; }
        }

        /// <summary>
        /// Stored for PrintFile, so it must be called before Execute to affect that job.
        /// </summary>
        public void InitPageSettings(PageSettings pageSettings)
        {
            pPageSettings = pageSettings;
        }
    }
}
