/*
 * Runs the logger against real files: each test writes its own LogCfg.xml, forces the singleton
 * config manager to reload it, then calls LogFile or LogCfgManager and checks the log files,
 * message boxes, mails or migrated settings that result. The constructor keeps the existing config
 * text and recreates the scratch folder. Dispose writes that text back, or deletes the file if
 * there was none, and reloads, so the next test starts from the device's own settings. Reload
 * reaches private members by reflection, so tests can switch settings without the config dialog.
 * WithForms polls for open forms, so modal dialogs can be read and closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Log;
using Xunit;

namespace Tests.Log
{
    /// <summary>
    /// 007's logger on the device tree. Each test writes its own LogCfg.xml and puts the device's back afterwards.
    /// </summary>
    public class LogTests : IDisposable
    {
        /// <summary>
        /// The environment paths use backslashes; Host turns them into slash form for the System.IO
        /// calls in these tests.
        /// </summary>
        private static readonly string ConfigFolder = Host(global::Path.EnvironmentInfo.Instance.ConfigFolder);
        private static readonly string CfgFile = ConfigFolder + "/LogCfg.xml";
        /// <summary>
        /// The file name is appended with no separator, so this relies on ExternFolder already
        /// ending in one; MissingFolderFallsBackToExtern makes the same assumption.
        /// </summary>
        private static readonly string ExternLog = Host(global::Path.EnvironmentInfo.Instance.ExternFolder) + "MF_ErrorLOG.txt";
        /// <summary>
        /// This is the slash form of the "\\tmp\\logtest" value that tests write into
        /// param_FilePath, so log output written there is read back through this path.
        /// </summary>
        private const string Folder = "/tmp/logtest";
        /// <summary>
        /// Null means no LogCfg.xml existed before the test, so Dispose deletes the file instead of
        /// rewriting it.
        /// </summary>
        private readonly string savedCfg;

        public LogTests()
        {
            // xUnit creates a new instance for each test, so this snapshot is taken once per test.
            savedCfg = File.Exists(CfgFile) ? File.ReadAllText(CfgFile) : null;
            if (Directory.Exists(Folder))
            {
                // The recursive delete removes log files left by earlier tests, so DoesNotContain
                // checks only see this test's output.
                Directory.Delete(Folder, true);
            }
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            if (savedCfg != null)
            {
                // Puts back the exact text read at construction.
                File.WriteAllText(CfgFile, savedCfg);
            }
            else
            {
                File.Delete(CfgFile);
            }
            // The manager keeps its config in memory, so without this reload later tests would
            // still use the last UseCfg settings even though the file was restored.
            Reload();
        }

        private static string Host(string cePath)
        {
            // Example: "\a\b" becomes "/a/b".
            return cePath.Replace('\\', '/');
        }

        /// <summary>
        /// Writes a complete Config element with all eight attributes, so no setting is inherited
        /// from a previous test. Bcc is always empty. The reload makes the new values take effect
        /// right away.
        /// </summary>
        private static void UseCfg(string display, string file, string path, string email = "ERROR", string to = "", string cc = "", bool enabled = false)
        {
            // String.Format writes the bool as "True" or "False", which is the form the Attribute
            // checks expect back.
            File.WriteAllText(CfgFile, string.Format("<?xml version=\"1.0\" encoding=\"utf-8\" ?><Config param_DisplayLVL=\"{0}\" param_FileLVL=\"{1}\" param_FilePath=\"{2}\" param_EmailLVL=\"{3}\" param_MailTo=\"{4}\" param_MailCc=\"{5}\" param_MailBcc=\"\" param_EnabledMail=\"{6}\"/>", display, file, path, email, to, cc, enabled));
            Reload();
        }

        /// <summary>
        /// What ShowCfg does after its dialog: CurrentCfg = Load().
        /// </summary>
        private static void Reload()
        {
            // If Load or CurrentCfg is renamed or made public, GetMethod or GetProperty returns
            // null and the call on it throws a NullReferenceException.
            LogCfgManager manager = LogCfgManager.Instance;
            object cfg = typeof(LogCfgManager).GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, null);
            typeof(LogCfgManager).GetProperty("CurrentCfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, cfg);
        }

        private static string Attribute(string name)
        {
            // The file is parsed again on every call, so the check sees what the code under test
            // saved, not a cached copy.
            XmlDocument doc = new XmlDocument();
            doc.Load(CfgFile);
            // A missing attribute makes the indexer return null and this line throws, so the test
            // fails instead of comparing against null.
            return doc.DocumentElement.Attributes[name].Value;
        }

        /// <summary>
        /// Runs action while a timer hands each form that opens to onForm (modal dialogs run the timer).
        /// </summary>
        private static void WithForms(Action action, Action<Form> onForm)
        {
            // A Windows Forms timer ticks on the UI thread's message loop. A modal dialog runs its
            // own loop, so the ticks fire while action is blocked inside ShowDialog.
            using (Timer timer = new Timer())
            {
                // Open forms are checked every 200 ms.
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    // Only the first visible form is handled on each tick, then the handler
                    // returns. Two dialogs in a row are handled on successive ticks.
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Visible)
                        {
                            onForm(form);
                            return;
                        }
                    }
                };
                // The timer starts before action runs, so it is already active when a dialog
                // opens. Leaving the using block disposes the timer and stops it.
                timer.Start();
                action();
            }
        }

        [Fact]
        public void ExceptionAndMessageLandInTheConfiguredFolder()
        {
            // File level WARNING, display level empty, and the folder given in backslash form as
            // it appears in the config.
            UseCfg("", "WARNING", "\\tmp\\logtest");

            Assert.True(LogFile.ReportError(new InvalidOperationException("boom")));
            // The test expects this line in the file, so the default level of StoreMessage must be
            // at or above the WARNING file level.
            Assert.True(LogFile.StoreMessage("hello"));
            Assert.True(LogFile.StoreMessage("below file level", DebugLVL.INFO));

            string text = File.ReadAllText(Folder + "/MF_ErrorLOG.txt");
            // The banner's own lines end in "\n", and only the line after it ends in
            // Environment.NewLine; the exact string fixes both.
            Assert.Contains("**********\n* ERROR   *\n**********" + Environment.NewLine, text);
            Assert.Contains("boom" + Environment.NewLine, text);
            Assert.Contains("**********\n*  {0} - {1} \n**********", text);
            Assert.Contains("hello", text);
            Assert.DoesNotContain("below file level", text);
        }

        [Fact]
        public void LevelAtDisplayLevelShowsMessageBox()
        {
            // Display level WARNING: a WARNING message reaches it and gets a box, an INFO one does
            // not.
            UseCfg("WARNING", "ERROR", "\\tmp\\logtest");
            List<string> shown = new List<string>();

            WithForms(delegate
            {
                LogFile.ShowMessage("shown", DebugLVL.WARNING);
                LogFile.ShowError(new Exception("not shown"), DebugLVL.INFO);
            }, delegate(Form box)
            {
                // The message text may sit in a child control, so the text of the whole control
                // tree is collected.
                shown.Add(AllText(box));
                // Clicking the first button closes the modal box, so ShowMessage returns and
                // action can go on to the next call.
                box.Controls.OfType<Button>().First().PerformClick();
            });

            // Exactly one box was seen, so the INFO call opened none.
            Assert.Single(shown);
            Assert.Contains("shown", shown[0]);
        }

        /// <summary>
        /// Depth-first and joined with "|". Example: a form "Warn" holding a label "shown" and a
        /// button "OK" gives "Warn|shown|OK".
        /// </summary>
        private static string AllText(Control control)
        {
            string text = control.Text;
            foreach (Control child in control.Controls)
            {
                text += "|" + AllText(child);
            }
            return text;
        }

        [Fact]
        public void FirstRunMigratesOldDatabaseAndDropsLogTable()
        {
            string sdf = ConfigFolder + "/MF_DB.sdf";
            string connection = "Data Source=" + sdf;
            // Without LogCfg.xml, a new manager takes the first-run path and reads the old
            // database.
            File.Delete(CfgFile);
            File.Delete(sdf);
            // Creates an empty SQL Server Compact database at the path the manager reads from.
            using (SqlCeEngine engine = new SqlCeEngine(connection))
            {
                engine.CreateDatabase();
            }
            using (SqlCeConnection cn = new SqlCeConnection(connection))
            {
                cn.Open();
                SqlCeCommand cmd = cn.CreateCommand();
                // The old table layout that held the log settings before LogCfg.xml.
                cmd.CommandText = "CREATE TABLE [Log](param_DisplayLVL NVARCHAR(10), param_FileLVL NVARCHAR(10), param_FilePath NVARCHAR(100), param_EmailLVL NVARCHAR(10), param_MailTo NVARCHAR(100), param_MailCc NVARCHAR(100), param_MailBcc NVARCHAR(100), param_EnabledMail BIT)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE TABLE [Framework](Instance NVARCHAR(50))";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO [Log] VALUES (@display, @file, @path, @email, @to, @cc, @bcc, @enabled)";
                // Values pair with names by index, in the column order of the INSERT above, so the
                // two arrays must stay aligned.
                object[] values = { "FATAL", "INFO", "\\Storage Card", "WARNING", "to@x", "", "", true };
                string[] names = { "@display", "@file", "@path", "@email", "@to", "@cc", "@bcc", "@enabled" };
                for (int i = 0; i < names.Length; i++)
                {
                    cmd.Parameters.Add(new SqlCeParameter(names[i], values[i]));
                }
                cmd.ExecuteNonQuery();
            }

            // Calls the constructor directly instead of using Instance, so the first-run code runs
            // now against the database made above.
            new LogCfgManager();

            Assert.Equal("INFO", Attribute("param_FileLVL"));
            Assert.Equal("\\Storage Card", Attribute("param_FilePath"));
            // The BIT true comes back as "True" in the XML.
            Assert.Equal("True", Attribute("param_EnabledMail"));
            using (SqlCeConnection cn = new SqlCeConnection(connection))
            {
                cn.Open();
                SqlCeCommand cmd = cn.CreateCommand();
                cmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'Log'";
                // The Log table no longer exists after the migration; the database file itself is
                // still there and is deleted below.
                Assert.Equal(0, (int)cmd.ExecuteScalar());
            }
            File.Delete(sdf);
        }

        [Fact]
        public void FirstRunWithoutDatabaseWritesDefaults()
        {
            // With neither the config nor the database present, the manager has nothing to migrate
            // and must write defaults.
            File.Delete(CfgFile);
            File.Delete(ConfigFolder + "/MF_DB.sdf");

            new LogCfgManager();

            Assert.Equal("ERROR", Attribute("param_DisplayLVL"));
            Assert.Equal("ERROR", Attribute("param_FileLVL"));
            Assert.Equal("\\NAND_Flash\\Extern", Attribute("param_FilePath"));
            Assert.Equal("False", Attribute("param_EnabledMail"));
        }

        [Fact]
        public void LogCfgFormEditsAndSaves()
        {
            // Starts from known values, so the checks below can tell edited fields from untouched
            // ones.
            UseCfg("ERROR", "ERROR", "\\NAND_Flash\\Extern");

            // ShowCfg blocks in its dialog; WithForms finds the dialog by polling, edits three
            // controls by name and clicks save, which closes it.
            WithForms(() => LogCfgManager.Instance.ShowCfg(), delegate(Form form)
            {
                ((ComboBox)form.Controls.Find("pComboFileLVL", true)[0]).SelectedItem = "WARNING";
                ((TextBox)form.Controls.Find("pTxtMailTo", true)[0]).Text = "service@x";
                ((CheckBox)form.Controls.Find("pChkEnabledMail", true)[0]).Checked = true;
                ((Button)form.Controls.Find("pBtnSave", true)[0]).PerformClick();
            });

            Assert.Equal("WARNING", Attribute("param_FileLVL"));
            Assert.Equal("service@x", Attribute("param_MailTo"));
            Assert.Equal("True", Attribute("param_EnabledMail"));
            // Display level was not edited and must keep its ERROR value after the save.
            Assert.Equal("ERROR", Attribute("param_DisplayLVL"));
        }

        [Fact]
        public void RunningProgramMailsAtTheMailLevelOnlyWhenEnabled()
        {
            // Receives mail on a loopback port chosen by the operating system; Mails collects
            // every message body.
            using (global::Tests.PtPrint.SmtpServer smtp = new global::Tests.PtPrint.SmtpServer())
            {
                // Points the mail settings at the local server on its actual port.
                File.WriteAllText(ConfigFolder + "/MailCfg.xml", "<Mail Server=\"127.0.0.1\" Port=\"" + smtp.Port + "\" From=\"terminal@localhost\" User=\"\" Password=\"\" Ssl=\"false\"/>");
                // Mail level WARNING with two To addresses and one Cc, but mail is turned off.
                UseCfg("", "FATAL", "\\tmp\\logtest", "WARNING", "a@x;b@x", "c@x", false);
                try
                {
                    Terminal.Run(delegate
                    {
                        // Mail is still off, so this message must not produce a mail.
                        LogFile.StoreMessage("disabled");
                        // Rewrites and reloads the config while Terminal.Run is in progress,
                        // turning mail on.
                        UseCfg("", "FATAL", "\\tmp\\logtest", "WARNING", "a@x;b@x", "c@x", true);
                        // INFO is below the WARNING mail level, so no mail is sent.
                        LogFile.StoreMessage("below mail level", DebugLVL.INFO);
                        LogFile.StoreMessage("scale overload", DebugLVL.WARNING);
                    });
                }
                finally
                {
                    // The mail settings are removed even if the run throws, so later tests do not
                    // send mail.
                    File.Delete(ConfigFolder + "/MailCfg.xml");
                }
                // Assert.Single with a predicate fails if two or more mails carry the marker, so
                // the three earlier messages produced no such mail.
                string mail = Assert.Single(smtp.Mails, m => m.Contains("[GARBEFEN MESSAGE]"));
                Assert.Contains("scale overload", mail);
                // Both ';'-separated To addresses and the Cc address appear in the received data.
                Assert.Contains("a@x", mail);
                Assert.Contains("b@x", mail);
                Assert.Contains("c@x", mail);
            }
        }

        [Fact]
        public void LogInsideFlashRestartsPastMaxLength()
        {
            UseCfg("", "ERROR", "\\NAND_Flash\\Extern");
            // 500001 characters of filler, enough that the next write starts the file over instead
            // of appending to it.
            File.WriteAllText(ExternLog, new string('x', 500001));

            LogFile.StoreMessage("after restart");

            string text = File.ReadAllText(ExternLog);
            // No run of filler survives, so the old content was dropped entirely, not trimmed.
            Assert.DoesNotContain("xxx", text);
            Assert.Contains("after restart", text);
        }

        [Fact]
        public void MissingFolderFallsBackToExtern()
        {
            // The constructor never creates this subfolder, so the configured path does not exist.
            UseCfg("", "ERROR", "\\tmp\\logtest\\missing");

            // Compared against the backslash form of the environment path, not the Host form.
            Assert.Equal(global::Path.EnvironmentInfo.Instance.ExternFolder + "MF_ErrorLOG.txt", LogFile.LogFilePath);
        }
    }
}
