/*
 * Exercises the PDF printer driver of the PtPrint plugin, the HP PCL parser and three
 * configuration panels against the device's SQL CE database and config folder. Each test starts
 * from an empty work folder and empty ConfigPdf, ConfigTxPdfFile and ConfigNetPrinter tables, and
 * Dispose clears them again together with the FTP and mail configuration files that tests write.
 * Driver tests register a ConfigPdf row under an instance name, build a PdfPrinterDriver for it,
 * compose the Layout commands against one DataRow and read the resulting PDF back through
 * pdftotext. Panel tests open a component from the configuration menu, type through its on-screen
 * keyboard and check what the repositories saved.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ManagedFramework.ConfigurationSystem;
using ManagedFramework.ConfigurationSystem.Graphics;
using ManagedFramework.Device.Printer;
using ManagedFramework.Device.Printer.Command;
using ManagedFramework.Device.Printer.Field;
using PluginPtPrint.DBStore.PluginPtPrint;
using PtPrint.ExtensionPoint;
using SyneRia.PdfPrinter;
using Xunit;

namespace Tests.PtPrint
{
    /// <summary>
    /// 010's PDF printer, layout parsers and screens on the device tree; FTP and SMTP servers are
    /// listeners of the test on 127.0.0.1, named by the device's FtpCfg.xml and MailCfg.xml.
    /// </summary>
    public class PtPrintTests : IDisposable
    {
        /// <summary>
        /// Backslashes are turned into slashes so that the paths built from this folder work with
        /// File calls on this host.
        /// </summary>
        private static readonly string ConfigFolder = global::Path.EnvironmentInfo.Instance.ConfigFolder.Replace('\\', '/');
        private const string Folder = "/tmp/ptprinttest";

        public PtPrintTests()
        {
            // Deleting the whole tree first means Directory.GetFiles in a test sees only files
            // written by that test.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            Sql("DELETE FROM ConfigPdf");
            Sql("DELETE FROM ConfigTxPdfFile");
            Sql("DELETE FROM ConfigNetPrinter");
        }

        public void Dispose()
        {
            Sql("DELETE FROM ConfigPdf");
            Sql("DELETE FROM ConfigTxPdfFile");
            Sql("DELETE FROM ConfigNetPrinter");
            // These files are written by the driver tests with the port of a local listener;
            // leaving them would point later tests at a closed port.
            File.Delete(ConfigFolder + "/FtpCfg.xml");
            File.Delete(ConfigFolder + "/MailCfg.xml");
        }

        /// <summary>
        /// Runs a statement without parameters through a command from EntityBase, and disposes the
        /// command after the one ExecuteNonQuery.
        /// </summary>
        private static void Sql(string sql)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        private static ConfigPdf Pdf(string instance, string folder)
        {
            // Mail and FTP start off, so a test turns on only the delivery it checks; the file
            // name "ticket" is what the PDF search pattern "*_ticket.pdf" relies on.
            ConfigPdf pdf = new ConfigPdf { Instance = instance, param_FileName = "ticket", MemoryDevice = folder, Overwrite = false,
                param_EnableMail = false, param_EnableFtp = false, param_PrintDriver = "Default" };
            return pdf;
        }

        private static DataRow Row()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Article");
            table.Columns.Add("Price");
            table.Columns.Add("Code");
            // The values reappear verbatim in the extracted PDF text; the ampersand and the comma
            // decimal are carried through unchanged.
            return table.Rows.Add("Apples & pears", "2,50", "400638133393");
        }

        /// <summary>
        /// One command of each kind the PDF driver composes.
        /// </summary>
        private static ICommand[] Layout()
        {
            // The EAN-13 field takes its digits from the row's Code column, so the printed text is
            // those twelve digits plus the check digit 1: odd positions 4+0+3+1+3+9=20, even
            // positions (0+6+8+3+3+3)×3=69, total 89, and 90−89=1.
            Barcode barcode = new Barcode { Type = BarcodeType.IndicodEan13, PositionX = 10, PositionY = 40 };
            barcode.FieldsList.Add(new ValueBarcode { Name = "Code" });
            // Its text field and direct value print one after the other, which is why "ABC123XYZ"
            // is expected.
            MobileBarcode mobileBarcode = new MobileBarcode { Type = BarcodeType.Code39, HRI = HRIType.down, PositionY = 55, Height = 2, Width = 1 };
            mobileBarcode.FieldsList.Add(new TextBarcode { Name = "ABC123" });
            mobileBarcode.FieldsList.Add(new DirectValueBarcode { Value = "XYZ" });
            // The appended Price resource goes to the right after ": ", which yields "Total:
            // 2,50".
            Text total = new Text { Name = "Total" };
            total.Append.Add(new AppendResource { Value = "Price", Separator = ": ", Position = PositionType.Right });
            return new ICommand[]
            {
                new SingleField { Field = new Text { Name = "Receipt" }, FontName = FontName.Tahoma, FontSize = 14, FontFormat = FontFormat.Bold, PositionX = 10 },
                new DoubleField { Left = new Value { Name = "Article" }, Right = new Value { Name = "Price" }, FontSize = 12, PositionXLeft = 10, PositionXRight = 120, PositionY = 10, Separator = " " },
                new Mobile { Field = new DirectValue { Value = "Thank you" }, ExpY = 1, ExpX = 1, PositionX = 10, PositionY = 20 },
                new Line { Character = "-", Len = 20, FontSize = 10, PositionX = 10, PositionY = 30 },
                barcode,
                mobileBarcode,
                new Logo { File = "/nonexistent.png", RatioX = 100, RatioY = 100 },
                new Feed { Value = 14 },
                new SingleField { Field = total, FontSize = 12, Justify = JustifySingleFieldType.Right, PositionX = 10 },
            };
        }

        private static string PdfText(string file)
        {
            // The "-" argument makes pdftotext write to standard output; reading all of it before
            // WaitForExit keeps a full pipe from stalling the child.
            Process process = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return text;
        }

        /// <summary>
        /// Answers the first modal box that opens by clicking its button of the given result.
        /// </summary>
        private static System.Windows.Forms.Timer Answer(DialogResult result)
        {
            // Only the direct children of each open form are checked, so a button nested in a
            // panel is never clicked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    foreach (Control control in form.Controls)
                        if (control is Button && ((Button)control).DialogResult == result && form.Modal)
                        {
                            // Stopping before the click means at most one box is answered, even if
                            // another modal box opens later.
                            timer.Stop();
                            ((Button)control).PerformClick();
                            return;
                        }
            };
            timer.Start();
            // The caller disposes the returned timer, which ends the polling if no matching box
            // ever appeared.
            return timer;
        }

        [Fact]
        public void PdfPrinterWritesMailsUploadsAndPurges()
        {
            using (SmtpServer smtp = new SmtpServer())
            using (FtpServer ftp = new FtpServer())
            {
                // Empty user and password with Ssl false fit the plain local SMTP listener.
                File.WriteAllText(ConfigFolder + "/MailCfg.xml", "<Mail Server=\"127.0.0.1\" Port=\"" + smtp.Port + "\" From=\"terminal@localhost\" User=\"\" Password=\"\" Ssl=\"false\"/>");
                File.WriteAllText(ConfigFolder + "/FtpCfg.xml", "<Ftp Server=\"127.0.0.1\" Port=\"" + ftp.Port + "\" User=\"\" Password=\"\"/>");
                ConfigPdf pdf = Pdf("Y1", Folder);
                pdf.param_EnableMail = true;
                pdf.param_MailTo = "office@localhost";
                pdf.param_Subject = "Ticket";
                pdf.param_Text = "Your ticket";
                pdf.param_EnableFtp = true;
                pdf.param_HostFolder = "tickets";
                // With a three-day limit, the old file registered below, dated three days back, is
                // expected to be gone after the job ends.
                pdf.param_DelTxPdfAfterDays = 3;
                new ConfigPdfRepository().Create(pdf);
                string old = Folder + "/old.pdf";
                File.WriteAllText(old, "old");
                // The two true flags mark the old entry as already sent, so the purge is the only
                // thing that touches it.
                new ConfigTxPdfFileRepository().Create(old, DateTime.Today.AddDays(-3).ToShortDateString(), true, true);

                PdfPrinterDriver driver = new PdfPrinterDriver("PtPrint", "Y1");
                Assert.Equal(PrinterCheckType.OK, driver.Initialize());
                DataRow row = Row();
                // Every command is composed separately and the pieces are concatenated into one
                // print job; page settings are given afterwards and apply when Execute renders it.
                string command = string.Concat(Layout().Select(c => driver.ComposePrint(c, row)));
                driver.InitPageSettings(new PageSettings { marginLeft = 15, marginTop = 15, orientation = global::ManagedFramework.Device.Printer.Orientation.Portrait });
                Assert.Equal(PrinterCheckType.OK, driver.Execute(command, null));
                // Single asserts that exactly one ticket PDF was written; old.pdf does not match
                // the pattern.
                string file = Directory.GetFiles(Folder, "*_ticket.pdf").Single();
                string text = PdfText(file);
                // Twenty dashes come from the Line command with Len 20.
                foreach (string expected in new[] { "Receipt", "Apples & pears", "2,50", "Thank you", "--------------------", "4006381333931", "ABC123XYZ", "Total: 2,50" })
                    Assert.Contains(expected, text);

                // Mail, FTP upload and purging are asserted only after ToEndPrint, since the
                // checks before it look only at the PDF file.
                Assert.Equal(PrinterCheckType.OK, driver.ToEndPrint());
                Assert.Contains("Subject: Ticket", smtp.Mails.Single());
                Assert.Contains(System.IO.Path.GetFileName(file), smtp.Mails.Single());
                Assert.Equal(File.ReadAllBytes(file), ftp.Files["tickets/" + System.IO.Path.GetFileName(file)]);
                Assert.False(File.Exists(old));
                // A null result means no entry is left waiting for FTP.
                Assert.Null(new ConfigTxPdfFileRepository().SelectBySentFtp(false));
                // The old entry was purged, so the only sent entry left is the new PDF; both sides
                // are normalized to slashes before comparing.
                Assert.Equal(file.Replace('\\', '/'), new ConfigTxPdfFileRepository().SelectBySent(true).Single().PdfFileName.Replace('\\', '/'));
            }
        }

        [Fact]
        public void FtpServerDownKeepsThePdfForTheNextJob()
        {
            // A disposed listener yields a port with nothing behind it, so the upload fails.
            FtpServer down = new FtpServer();
            down.Dispose();
            File.WriteAllText(ConfigFolder + "/FtpCfg.xml", "<Ftp Server=\"127.0.0.1\" Port=\"" + down.Port + "\" User=\"\" Password=\"\"/>");
            ConfigPdf pdf = Pdf("Y1c", Folder);
            pdf.param_EnableFtp = true;
            new ConfigPdfRepository().Create(pdf);
            PdfPrinterDriver driver = new PdfPrinterDriver("PtPrint", "Y1c");
            driver.Initialize();
            // An empty job still produces a PDF, and the driver reports OK although the upload
            // failed.
            Assert.Equal(PrinterCheckType.OK, driver.Execute("", null));
            Assert.Equal(PrinterCheckType.OK, driver.ToEndPrint());
            // The failed upload leaves the file queued as not sent over FTP; its name is kept to
            // look for it on the next server.
            string queued = new ConfigTxPdfFileRepository().SelectBySentFtp(false).Single().PdfFileName;
            using (FtpServer ftp = new FtpServer())
            {
                File.WriteAllText(ConfigFolder + "/FtpCfg.xml", "<Ftp Server=\"127.0.0.1\" Port=\"" + ftp.Port + "\" User=\"\" Password=\"\"/>");
                // The second job's end uploads the queued file from the first job as well.
                driver.Execute("", null);
                driver.ToEndPrint();
                Assert.True(ftp.Files.ContainsKey(System.IO.Path.GetFileName(queued.Replace('\\', '/'))));
                Assert.Null(new ConfigTxPdfFileRepository().SelectBySentFtp(false));
            }
        }

        [Fact]
        public void MissingFolderAsksAndNoAborts()
        {
            new ConfigPdfRepository().Create(Pdf("Y1b", Folder + "/missing"));
            PdfPrinterDriver driver = new PdfPrinterDriver("PtPrint", "Y1b");
            driver.Initialize();
            // The No button of the box asking about the missing folder is clicked; the driver then
            // reports a user abort instead of creating the folder.
            using (Answer(DialogResult.No))
                Assert.Equal(PrinterCheckType.WARNING_USER_ABORT, driver.Execute("", "x"));
        }

        [Fact]
        public void HpPclParserBuildsTheSameXml()
        {
            PdfPrinterDriver driver = new PdfPrinterDriver("PtPrint", "Y2");
            // The parser type is found by name in the driver's assembly, and the true flag lets
            // Activator use a non-public constructor.
            Type hpType = typeof(PdfPrinterDriver).Assembly.GetType("SyneRia.HppclPrinter.HppclPrinterParser");
            object hp = Activator.CreateInstance(hpType, true);
            DataRow row = Row();
            foreach (ICommand command in Layout())
            {
                // Mobile and MobileBarcode map to printMobileField and printMobileBarcode; every
                // other command maps to "print" plus its type name, for example printSingleField.
                string method = "print" + (command is Mobile ? "MobileField" : command is MobileBarcode ? "MobileBarcode" : command.GetType().Name);
                MethodInfo print = hpType.GetMethod(method);
                // Parser methods with two parameters also take the row; one-parameter methods get
                // the command alone.
                object[] args = print.GetParameters().Length == 2 ? new object[] { command, row } : new object[] { command };
                string xml = (string)print.Invoke(hp, args);
                Assert.Equal(driver.ComposePrint(command, row), xml);
                Assert.StartsWith("<Item CommandName=\"NEWPRINT\">", xml);
            }
        }

        private static Form OpenFromMenu(string component)
        {
            // Plugins and configuration are singletons that outlive a test, so they are loaded
            // only when not present yet.
            if (global::ManagedFramework.Plugin.List.Instance["PluginPtPrint"] == null)
                global::ManagedFramework.Plugin.List.Instance.Load(global::Path.EnvironmentInfo.Instance.PluginFolder);
            if (ConfigurationManager.Instance.GetConfigComponent(component) == null)
                ConfigurationManager.Instance.LoadConfiguration(global::Path.EnvironmentInfo.Instance.ConfigFolder, "MF");
            ConfigurationMenuForm menu = new ConfigurationMenuForm();
            menu.Show();
            // The returned form is the component's panel; tests close its Owner in their finally
            // blocks.
            return menu.OpenComponent(ConfigurationManager.Instance.GetConfigComponent(component));
        }

        /// <summary>
        /// Taps the box, then the given keys of the on-screen keyboard that opens over the form.
        /// </summary>
        private static void Enter(Form form, string box, params string[] keys)
        {
            // Clicking the box opens the keyboard, which is taken to be the first control of the
            // form; Last picks the last control whose text equals the key.
            Members.Click(Find(form, box));
            foreach (string key in keys)
                Members.Click(form.Controls[0].Controls.Cast<Control>().Last(c => c.Text == key));
        }

        private static Control Find(Control parent, string name)
        {
            // A control whose handle is not yet created reports Visible false, so it is accepted
            // too; created but hidden duplicates of the name are skipped.
            return parent.Controls.Find(name, true).First(c => c.Visible || !c.IsHandleCreated);
        }

        [Fact]
        public void NetPrinterPanelLoadsEditsAndSaves()
        {
            Form form = OpenFromMenu("NetPrinter");
            try
            {
                Find(form, "pTxtInstance").Text = "Printer1";
                ((Button)Find(form, "pBtnAdd")).PerformClick();
                Application.DoEvents();
                Assert.Equal("127.0.0.1", Find(form, "pTxtIP").Text);
                Enter(form, "pTxtIP", "C", "1", "2", "7", ".", "0", ".", "0", ".", "2", "OK");
                Enter(form, "pTxtPort", "C", "9", "1", "0", "1", "OK");
                ((Button)Find(form, "pBtnSave")).PerformClick();
                ConfigNetPrinter saved = new ConfigNetPrinterRepository().SelectByInstance("Printer1").Single();
                Assert.Equal("127.0.0.2", saved.param_IP);
                Assert.Equal(9101, saved.param_Port);
                Assert.Equal("Default", saved.param_PrintDriver);
                // After saving, the panel shows a button named after the instance.
                Assert.True(Find(form, "pBtn_Printer1").Visible);
            }
            finally
            {
                form.Owner.Close();
            }
        }

        [Fact]
        public void PdfPanelTypesAndKeepsTheSettingsAndTheFtpServer()
        {
            Form form = OpenFromMenu("PdfPrinter");
            try
            {
                Find(form, "pTxtInstance").Text = "Pdf1";
                ((Button)Find(form, "pBtnAdd")).PerformClick();
                Application.DoEvents();
                Enter(form, "pTxtPath", "C", "/", "t", "m", "p", "OK");
                // The saved subject "Ticket" shows that the first "Aa" gives a capital T and the
                // second returns to lower case.
                Enter(form, "pTxtSubject", "Aa", "t", "Aa", "i", "c", "k", "e", "t", "OK");
                Members.Click(Find(form, "pChkFtp"));
                // The FTP settings dialog is modal, so Dialogs.Answer types into it and presses
                // its Save from the timer while the click is still running.
                Dialogs.Answer(() => Members.Click(Find(form, "uiButtonFtpConfig")), box =>
                {
                    Enter(box, "pTxtFtpServer", "1", "2", "7", ".", "0", ".", "0", ".", "1", "OK");
                    Enter(box, "pTxtFtpPort", "2", "1", "2", "1", "OK");
                    ((Button)Find(box, "pBtnSave")).PerformClick();
                });
                // The dialog's Save writes FtpCfg.xml at once, before the panel's own Save.
                XmlDocument ftp = new XmlDocument();
                ftp.Load(global::Path.EnvironmentInfo.Instance.ConfigFolder + "\\FtpCfg.xml");
                Assert.Equal("127.0.0.1", ftp.DocumentElement.GetAttribute("Server"));
                Assert.Equal("2121", ftp.DocumentElement.GetAttribute("Port"));
                ((Button)Find(form, "pBtnSave")).PerformClick();
                ConfigPdf saved = new ConfigPdfRepository().SelectByInstance("Pdf1").Single();
                Assert.Equal("/tmp", saved.MemoryDevice);
                Assert.Equal("Ticket", saved.param_Subject);
                Assert.True(saved.param_EnableFtp);
            }
            finally
            {
                form.Owner.Close();
            }
        }

        [Fact]
        public void DeletePdfListsAndDeletes()
        {
            Directory.CreateDirectory(Folder + "/pdf");
            File.WriteAllText(Folder + "/pdf/a.pdf", "a");
            File.WriteAllText(Folder + "/pdf/b.pdf", "b");
            new ConfigPdfRepository().Create(Pdf("Y4", Folder + "/pdf"));
            Form form = OpenFromMenu("DeletePdf");
            try
            {
                CheckedListBox list = (CheckedListBox)Find(form, "pLstPdf");
                // The list holds full paths of the files in the instance's folder, so both PDFs
                // appear under the /pdf/ prefix.
                Assert.Equal(2, list.Items.Cast<string>().Count(f => f.StartsWith(Folder + "/pdf/")));
                list.SetItemChecked(list.Items.IndexOf(Folder + "/pdf/a.pdf"), true);
                ((Button)Find(form, "pBtnDelete")).PerformClick();
                // Only the checked file is deleted and dropped from the list; the unchecked one
                // stays on disk.
                Assert.False(File.Exists(Folder + "/pdf/a.pdf"));
                Assert.True(File.Exists(Folder + "/pdf/b.pdf"));
                Assert.DoesNotContain(Folder + "/pdf/a.pdf", list.Items.Cast<string>());
            }
            finally
            {
                form.Owner.Close();
            }
        }
    }
}
