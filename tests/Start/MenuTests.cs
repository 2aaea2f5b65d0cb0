/*
 * Drives Start's maintenance jobs in-process: each test creates a menu or job form, sets its
 * controls by field name, presses its buttons, and then checks the flash tree, the card folder,
 * the tools log or the registry. The small helpers (Press, Next, Yes, Device, Message, Menu) are
 * the only way tests touch the forms, and Answers runs a timer that clicks through modal boxes
 * while a job blocks. Every test shares one device tree, one card folder and one tools log. Tests
 * therefore Clean the card patterns they create, read only the log text added after their own
 * action, and put launch.txt, Public, the registry and environment back in finally blocks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Renvaren.Controls.OutlookControls;
using Start;
using Start.GUI;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// Jobs of Start's maintenance menu, behind the password form: each opens MainForm or the
    /// job's form directly and plays the user on its buttons, on the device tree laid by stubs/device/setup.sh.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// The tests treat text added here as the record of programs started; they take its length
        /// before a job and look only at what follows, so calls left by earlier tests cannot
        /// satisfy an assertion.
        /// </summary>
        private const string ToolsLog = "/Windows/tools.log";
        /// <summary>
        /// The card as the forms' device combo boxes list it, with a backslash; CardDir below is
        /// the same folder as the test host reads it, so Device picks Card while Clean and GetFiles
        /// use CardDir.
        /// </summary>
        private const string Card = @"\Storage Card";
        private const string CardDir = "/Storage Card";
        /// <summary>
        /// The folder WithOwnPublic moves aside and replaces for a test.
        /// </summary>
        private const string Public = "/nand_flash/Public";
        /// <summary>
        /// Relative path, resolved against the working directory when Zip or Md5 run; it is the
        /// payload that packages carry as their programs, so its checksum is what the forms
        /// compare.
        /// </summary>
        private const string ToolExe = "../../../out/device/Tool.exe";

        /// <summary>
        /// Presses the button of the given Name as a tap does (its Click).
        /// </summary>
        internal static void Press(Form form, string name)
        {
            // Find with searchAll set looks into nested panels too; Single throws when no control
            // or more than one has that Name, so a renamed or duplicated button fails the test
            // here instead of pressing nothing.
            Members.Click(form.Controls.Find(name, true).Single());
        }

        private static void Next(Form form)
        {
            // Each call moves the wizard one step, so the number of Next calls in a test must
            // match the pages its form shows; a missing or extra step puts later settings on the
            // wrong panel.
            Press(form, "pBtnNext");
        }

        private static void Yes(object form, string panel)
        {
            // Only the panel's own pRadioYes field is needed, so the panel is read as a plain
            // object.
            Members.Field<RadioButton>(Members.Field<object>(form, panel), "pRadioYes").Checked = true;
        }

        private static string Message(Form form)
        {
            // The job's result text, which tests compare with a resource string such as Export_ok
            // or Restore_err.
            return Members.Field<Label>(Members.Field<object>(form, "pPnlMsg"), "pLblText").Text;
        }

        private static void Device(object form, string panel, string device)
        {
            // The value must equal an item of the panel's device list, as Card does.
            Members.Field<ComboBox>(Members.Field<object>(form, panel), "pComboStorageDevice").SelectedItem = device;
        }

        // Picks the shortcut in the menu's bar, as a tap on it does (the bar raises its SelectedShortcutIndexChanged).
        private static void Menu(MainForm menu, int group, int shortcut)
        {
            // Group and shortcut are positions in the bar: for example Menu(menu, 5, 4) picks the
            // shortcut whose text MainFormShowsTheMenu checks to be TestHW.
            Members.Field<OutlookShortcutBar>(menu, "scbMenu").Groups[group].SelectedIndex = shortcut;
        }

        // Plays the user on each modal box the job opens in turn: presses the button with the given text.
        private static void Answers(Action show, params string[] buttons)
        {
            // next counts the answers given; last remembers the box just answered, so the same
            // box, still open on the following tick, is not clicked again with the next answer.
            int next = 0;
            Form last = null;
            // A Windows Forms timer ticks through the UI message loop, and a modal box runs its
            // own loop, so these ticks still arrive while show() is blocked in the job's box; 200
            // ms leaves the box time to appear.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // The last modal form in OpenForms is taken as the box on top when boxes open one
                // over another.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                // Ticks with no box, with the box already answered, or after every answer has been
                // given do nothing, so boxes beyond the list stay open for the job to handle.
                if (box == null || box == last || next >= buttons.Length)
                    return;
                Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == buttons[next]);
                // The message lists the texts of the box's controls, which shows what the box
                // offered instead of the expected button.
                if (button == null)
                    throw new InvalidOperationException(buttons[next] + " not in " + string.Join(",", box.Controls.OfType<Control>().Select(c => c.Text)));
                last = box;
                next++;
                // Counted before the click, because the click closes the box and lets the job go
                // on.
                button.PerformClick();
            };
            timer.Start();
            try
            {
                // Returns only when the job has finished with all the boxes it opened.
                show();
            }
            finally
            {
                // Stopping the timer here keeps it from answering boxes of a later job or test.
                timer.Dispose();
            }
            // Every given answer must have been used: Answers(..., "Yes", "OK") passes only when
            // two distinct boxes were answered.
            Assert.Equal(buttons.Length, next);
        }

        private static string ToolCalls()
        {
            // A missing log counts as empty, so ToolCalls().Substring(before) still works with
            // before at 0.
            return File.Exists(ToolsLog) ? File.ReadAllText(ToolsLog) : "";
        }

        private static void Clean(string pattern)
        {
            // The pattern matches both files and folders on the card; "*.zip" removes every
            // archive there, backups and images included, which keeps the forms' file lists and
            // the Single lookups down to what the test made.
            foreach (string f in Directory.GetFiles(CardDir, pattern))
                File.Delete(f);
            foreach (string d in Directory.GetDirectories(CardDir, pattern))
                Directory.Delete(d, true);
        }

        // Runs a job on a small Public folder of its own, and puts the device's back afterwards.
        private static void WithOwnPublic(Action job)
        {
            Directory.Move(Public, Public + ".saved");
            try
            {
                Directory.CreateDirectory(Public + "/ManagedFramework/Config");
                Directory.CreateDirectory(Public + "/NativeFramework/Config");
                File.WriteAllText(Public + "/ManagedFramework/Config/app.xml", "old");
                job();
            }
            finally
            {
                // The job may have deleted Public itself, as the factory reset and the application
                // delete do, hence the check before deleting.
                if (Directory.Exists(Public))
                    Directory.Delete(Public, true);
                Directory.Move(Public + ".saved", Public);
            }
        }

        /// <summary>
        /// nameAndText alternates entry name and content; content starting with @ names a file to
        /// copy in. Zip(p, "DeviceStartUp.exe", "@" + ToolExe, "checksum.txt", Md5(ToolExe)) makes
        /// two entries: the program and its checksum text.
        /// </summary>
        private static void Zip(string zip, params string[] nameAndText)
        {
            // Create mode does not overwrite an existing archive, so callers Clean the card before
            // building a package.
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                for (int i = 0; i < nameAndText.Length; i += 2)
                {
                    if (nameAndText[i + 1].StartsWith("@"))
                        archive.CreateEntryFromFile(nameAndText[i + 1].Substring(1), nameAndText[i]);
                    else
                        using (StreamWriter w = new StreamWriter(archive.CreateEntry(nameAndText[i]).Open()))
                            w.Write(nameAndText[i + 1]);
                }
            }
        }

        private static string Md5(string file)
        {
            // The Cryptography.Encrypt value of the file's bytes, in the form the packages carry
            // in their checksum files.
            return Cryptography.Encrypt(File.ReadAllBytes(file));
        }

        // Network (input panel, then the applet), calibration, capacitive calibration and rotation run
        // their OS tools, and the menu comes back.
        [Fact]
        public void SettingsRunTheirToolsAndTheMenuComesBack()
        {
            using (MainForm menu = new MainForm())
            {
                menu.Show();
                // Log length before the picks, so only the calls these four picks add are checked.
                int before = ToolCalls().Length;
                Menu(menu, 0, 0);
                Menu(menu, 0, 1);
                Menu(menu, 0, 4);
                Menu(menu, 0, 5);
                string calls = ToolCalls().Substring(before);
                Assert.Contains("ctlpnl.exe cplmain.cpl,2", calls);
                Assert.Contains("ctlpnl.exe cplmain.cpl,9", calls);
                Assert.Contains("capcalib.exe", calls);
                Assert.Contains("ctlpnl.exe cplmain.cpl,7", calls);
                // The menu is still shown after the tools ran, so none of these picks closes it.
                Assert.True(menu.Visible);
                menu.Close();
            }
        }

        // The application settings write the mode to launch.txt and, for an online mode, the timeout to
        // timeout.txt; the boot then launches with the chosen mode.
        [Fact]
        public void ApplicationSettingsChooseTheLaunchedMode()
        {
            // Kept to be written back in finally, since the boot tests and the launch below depend
            // on this file.
            string mode = File.ReadAllText("/nand_flash/System/launch.txt");
            try
            {
                using (ApplicationCfgForm form = new ApplicationCfgForm())
                {
                    form.Show();
                    // An online mode with a 30 s timeout; the Trim in the checks below allows a
                    // line end after the written text.
                    Members.Field<ComboBox>(form, "pComboMode").SelectedItem = LaunchManager.ONLINE_UMF;
                    Members.Field<NumericUpDown>(form, "pNumTimeout").Value = 30;
                    Next(form);
                }
                Assert.Equal(LaunchManager.ONLINE_UMF, File.ReadAllText("/nand_flash/System/launch.txt").Trim());
                Assert.Equal("30", File.ReadAllText("/nand_flash/System/timeout.txt").Trim());

                // A second pass sets the standalone mode without a timeout, and Launch then starts
                // the program of that mode.
                using (ApplicationCfgForm form = new ApplicationCfgForm())
                {
                    form.Show();
                    Members.Field<ComboBox>(form, "pComboMode").SelectedItem = LaunchManager.STANDALONE_UMF;
                    Next(form);
                }
                int before = ToolCalls().Length;
                LaunchManager.Launch();
                // Polls up to 50 × 100 ms = 5 s for a Framework.exe call; the assertion after it
                // needs the NativeFramework path, so a managed launch is caught once the wait
                // ends.
                for (int i = 0; i < 50 && !ToolCalls().Substring(before).Contains("Framework.exe"); i++)
                    Thread.Sleep(100);
                Assert.Contains("NativeFramework/Framework.exe", ToolCalls().Substring(before));
            }
            finally
            {
                File.WriteAllText("/nand_flash/System/launch.txt", mode);
            }
        }

        // The log export writes <MAC>_<ts>_Log with Start's log and the network configuration.
        [Fact]
        public void ExportLogWritesTheLogFolder()
        {
            // Removes earlier export folders so the Single lookup below finds just this one.
            Clean("*_Log");
            using (GhostForm form = new GhostForm(Actions.EXP_LOG))
            {
                form.Show();
                Device(form, "pPnlDevice", Card);
                Next(form);
                Assert.Equal(StartResourceManager.Instance.GetString("Export_ok"), Message(form));
            }
            // The folder name starts with the MAC and ends with _Log; the * covers the timestamp
            // between them.
            string folder = Directory.GetDirectories(CardDir, NetworkInfo.GetMACString() + "_*_Log").Single();
            Assert.Contains("OPERATION", File.ReadAllText(folder + "/startlog.txt"));
            // lo is the loopback adapter's name, which the network configuration text includes.
            Assert.Contains("lo", File.ReadAllText(folder + "/ipconfig.txt"));
            Clean("*_Log");
        }

        // The MPP export zips the alibi memory files under Mpp\.
        [Fact]
        public void ExportMppZipsTheMppFiles()
        {
            Clean("*_mpp.zip");
            // A record in the alibi memory folder gives the export something to zip; it is deleted
            // in finally.
            File.WriteAllText("/nand_flash/MPP/1.mpp", "record");
            try
            {
                using (GhostForm form = new GhostForm(Actions.EXP_MPP))
                {
                    form.Show();
                    Device(form, "pPnlDevice", Card);
                    Next(form);
                }
                string zip = Directory.GetFiles(CardDir, "*_mpp.zip").Single();
                // Entries are named with forward slashes, so the file is looked for as Mpp/1.mpp.
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                    Assert.Contains(archive.Entries, e => e.FullName == "Mpp/1.mpp");
            }
            finally
            {
                File.Delete("/nand_flash/MPP/1.mpp");
                Clean("*_mpp.zip");
            }
        }

        // The BSP patch of a zip whose checksum matches its DeviceStartUp.exe is started through the
        // process manager.
        [Fact]
        public void BspPatchStartsItsProgram()
        {
            // With every zip cleared, patch.zip is the only package the form can find on the card.
            Clean("*.zip");
            // checksum.txt carries the payload's own checksum, so the check passes and the program
            // is started.
            Zip(CardDir + "/patch.zip", "DeviceStartUp.exe", "@" + ToolExe, "checksum.txt", Md5(ToolExe));
            try
            {
                int before = ToolCalls().Length;
                using (DeviceStartUpForm form = new DeviceStartUpForm())
                {
                    form.Show();
                    Device(form, "pPnlUpdate", Card);
                    Next(form);
                    Assert.Equal(StartResourceManager.Instance.GetString("Startup_complete"), Message(form));
                }
                // The payload is copied in as DeviceStartUp.exe, so that name in the new log text
                // shows it was started.
                Assert.Contains("DeviceStartUp.exe", ToolCalls().Substring(before));
            }
            finally
            {
                Clean("*.zip");
            }
        }

        // A start update whose Start.exe does not match its checksum is refused and starts nothing.
        [Fact]
        public void TamperedStartUpdateIsRefused()
        {
            Clean("*.zip");
            // Replacing 0 by 1 and adding x makes Start.exe's checksum text differ from its real
            // one in every case, while checksumup.txt matches, so the refusal comes from Start.exe
            // alone.
            Zip(CardDir + "/491051.zip", "Start.exe", "@" + ToolExe, "checksum.txt", Md5(ToolExe).Replace('0', '1') + "x",
                "startupdater.exe", "@" + ToolExe, "checksumup.txt", Md5(ToolExe));
            try
            {
                int before = ToolCalls().Length;
                using (StartUpdateForm form = new StartUpdateForm(null))
                {
                    form.Show();
                    Device(form, "pPnlUpdate", Card);
                    Next(form);
                    Assert.Contains(StartResourceManager.Instance.GetString("Checksum_err"), Message(form));
                }
                Assert.DoesNotContain("startupdater.exe", ToolCalls().Substring(before));
                // A refused update leaves no /nand_flash/bkp folder; the accepted update below
                // leaves one, removed in its finally.
                Assert.False(Directory.Exists("/nand_flash/bkp"));
            }
            finally
            {
                Clean("*.zip");
            }
        }

        // From the menu, a start update whose checksums match starts the package's startupdater.exe and
        // ends Start (every form closes).
        [Fact]
        public void StartUpdateRunsTheUpdaterAndEndsStart()
        {
            Clean("*.zip");
            Zip(CardDir + "/491051.zip", "Start.exe", "@" + ToolExe, "checksum.txt", Md5(ToolExe),
                "startupdater.exe", "@" + ToolExe, "checksumup.txt", Md5(ToolExe));
            try
            {
                int before = ToolCalls().Length;
                // Not in a using block, because the update is expected to close and dispose the
                // menu itself.
                MainForm menu = new MainForm();
                menu.Show();
                // The callback gets the form on top and reports whether it acted; it acts only on
                // the StartUpdateForm the pick opens, choosing the card and pressing Next.
                Dialogs.Run(() => Menu(menu, 2, 0), top =>
                {
                    if (!(top is StartUpdateForm))
                        return false;
                    Device(top, "pPnlUpdate", Card);
                    Next(top);
                    return true;
                });
                Assert.True(menu.IsDisposed);
                // The updater may start after the forms close, so the log is polled for up to 5 s.
                for (int i = 0; i < 50 && !ToolCalls().Substring(before).Contains("startupdater.exe"); i++)
                    Thread.Sleep(100);
                Assert.Contains("startupdater.exe", ToolCalls().Substring(before));
            }
            finally
            {
                Directory.Delete("/nand_flash/bkp", true);
                Clean("*.zip");
            }
        }

        // Software update: backup, clear a customized folder, update Public from the zip, restore the
        // configuration kept before the update.
        [Fact]
        public void SoftwareUpdateKeepsTheConfiguration()
        {
            Clean("*.zip");
            // A customized folder for the clear step to delete.
            Directory.CreateDirectory("/nand_flash/Extern/customized/images");
            // The package adds new.dll and overwrites the configuration app.xml with new.
            Zip(CardDir + "/update.zip", "Public/ManagedFramework/new.dll", "new", "Public/ManagedFramework/Config/app.xml", "new");
            try
            {
                WithOwnPublic(delegate
                {
                    using (UpdateForm form = new UpdateForm())
                    {
                        form.Show();
                        // Yes to the backup question, then the card is picked for the backup.
                        Yes(form, "pPnlYesNo");
                        Next(form);
                        Device(form, "pPnlBkp", Card);
                        Next(form);
                        Assert.Single(Directory.GetFiles(CardDir, "*_bkp.zip"));
                        Assert.True(Members.Field<Control>(form, "pPnlMsg").Visible);
                        Assert.EndsWith(StartResourceManager.Instance.GetString("Bkp_ok"), Message(form));
                        Next(form);
                        // The first item of the clear list is checked; the assertion after it
                        // shows that here it is the images folder.
                        Members.Field<ListView>(Members.Field<object>(form, "pClearCustomizedPanel"), "pListView").Items[0].Checked = true;
                        Next(form);
                        Assert.False(Directory.Exists("/nand_flash/Extern/customized/images"));
                        Device(form, "pPnlUpdate", Card);
                        // The file list names archives by their path on the card, with a leading
                        // slash.
                        Members.Field<ComboBox>(Members.Field<object>(form, "pPnlUpdate"), "pComboFile").SelectedItem = "/update.zip";
                        Next(form);
                        Assert.Equal(StartResourceManager.Instance.GetString("Update_ok"), Message(form));
                        // Right after the update the configuration is the package's; the restore
                        // that follows must bring back old while new.dll stays.
                        Assert.Equal("new", File.ReadAllText(Public + "/ManagedFramework/Config/app.xml"));
                        Next(form);
                        Yes(form, "pPnlYesNo");
                        Next(form);
                        Next(form);
                        Assert.Equal(StartResourceManager.Instance.GetString("Restore_ok"), Message(form));
                        Next(form);
                    }
                    Assert.True(File.Exists(Public + "/ManagedFramework/new.dll"));
                    Assert.Equal("old", File.ReadAllText(Public + "/ManagedFramework/Config/app.xml"));
                });
            }
            finally
            {
                Clean("*.zip");
            }
        }

        // A package of another program asks before it goes in (build.xml by the code's path relative to the
        // root, from / as the device runs), and a No keeps Public.
        [Fact]
        public void UpdateOfAnotherProgramAsksFirst()
        {
            Clean("*.zip");
            Zip(CardDir + "/other.zip", "Public/Build.xml", "<Build><PlatformVersion Name=\"Other\" Version=\"1.0.0\" /></Build>",
                "Public/ManagedFramework/Config/app.xml", "new");
            string cwd = Environment.CurrentDirectory;
            // build.xml is found by its path relative to the root, so the working directory is set
            // to / as on the device and reset in finally.
            Environment.CurrentDirectory = "/";
            try
            {
                WithOwnPublic(delegate
                {
                    File.Copy(Public + ".saved/build.xml", Public + "/build.xml");
                    using (UpdateForm form = new UpdateForm())
                    {
                        form.Show();
                        // Two steps pass the earlier pages without choosing Yes.
                        Next(form);
                        Next(form);
                        Device(form, "pPnlUpdate", Card);
                        Members.Field<ComboBox>(Members.Field<object>(form, "pPnlUpdate"), "pComboFile").SelectedItem = "/other.zip";
                        // Next blocks in the form's question box; Answers presses its Update_No
                        // button.
                        Answers(() => Next(form), StartResourceManager.Instance.GetString("Update_No"));
                    }
                    Assert.Equal("old", File.ReadAllText(Public + "/ManagedFramework/Config/app.xml"));
                });
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Clean("*.zip");
            }
        }

        /// <summary>
        /// Backs up to the card and returns the archive; Single needs exactly one backup carrying
        /// this MAC, so callers Clean the card's zips first.
        /// </summary>
        private static string Backup()
        {
            using (BkpForm form = new BkpForm())
            {
                form.Show();
                Device(form, "pPnlBkp", Card);
                Next(form);
            }
            return Directory.GetFiles(CardDir, NetworkInfo.GetMACString() + "_*_bkp.zip").Single();
        }

        /// <summary>
        /// expected is the resource name whose text must start the result message; items are list
        /// positions to check. Restore("Restore_ok", 3) checks item 3, while Restore("Restore_err")
        /// checks none.
        /// </summary>
        private static void Restore(string expected, params int[] items)
        {
            using (RestoreForm form = new RestoreForm())
            {
                form.Show();
                Next(form);
                Device(form, "pPnlRestore", Card);
                foreach (int item in items)
                    Members.Field<ListView>(Members.Field<object>(form, "pPnlRestore"), "pListView").Items[item].Checked = true;
                Next(form);
                Assert.StartsWith(StartResourceManager.Instance.GetString(expected), Message(form));
            }
        }

        // A backup holds the checked folders with checksum.txt, and restoring it brings the
        // configuration back, and the system folder when it is checked.
        [Fact]
        public void BackupAndRestore()
        {
            Clean("*.zip");
            string launch = File.ReadAllText("/nand_flash/System/launch.txt");
            try
            {
                WithOwnPublic(delegate
                {
                    string zip = Backup();
                    using (ZipArchive archive = ZipFile.OpenRead(zip))
                        Assert.Contains(archive.Entries, e => e.FullName.EndsWith("/checksum.txt"));
                    File.WriteAllText(Public + "/ManagedFramework/Config/app.xml", "changed");
                    // Both files are changed after the backup so the restore has something to
                    // bring back.
                    File.WriteAllText("/nand_flash/System/launch.txt", "changed");
                    // Item 3 is checked, and the check of launch.txt below shows that the system
                    // folder came back with it.
                    Restore("Restore_ok", 3);
                    Assert.Equal("old", File.ReadAllText(Public + "/ManagedFramework/Config/app.xml"));
                    Assert.Equal(launch, File.ReadAllText("/nand_flash/System/launch.txt"));
                });
            }
            finally
            {
                File.WriteAllText("/nand_flash/System/launch.txt", launch);
                Clean("*.zip");
            }
        }

        // On a sealed device a backup that is not in the device's list of backups is refused.
        [Fact]
        public void SealedDeviceRefusesAForeignBackup()
        {
            Clean("*.zip");
            // Clearing pIsInit lets UpdateManager.Init run again after cnttr.cbc is written, so
            // IsSealed reflects the new file; finally deletes the file and runs Init again so
            // later tests see the device as before.
            FieldInfo init = typeof(UpdateManager).GetField("pIsInit", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                WithOwnPublic(delegate
                {
                    Backup();
                    File.WriteAllText(Public + "/ManagedFramework/Config/app.xml", "changed");
                    File.WriteAllBytes("/nand_flash/System/cnttr.cbc", new byte[] { 1, 0 });
                    init.SetValue(null, false);
                    UpdateManager.Init();
                    Assert.True(UpdateManager.IsSealed);
                    Restore("Restore_err");
                    // The refused restore leaves the changed configuration in place.
                    Assert.Equal("changed", File.ReadAllText(Public + "/ManagedFramework/Config/app.xml"));
                });
            }
            finally
            {
                File.Delete("/nand_flash/System/cnttr.cbc");
                init.SetValue(null, false);
                UpdateManager.Init();
                Clean("*.zip");
            }
        }

        // A ghost image of the terminal, restored, brings the customized resources and Public back.
        [Fact]
        public void GhostImageAndRestore()
        {
            Clean("*.zip");
            // A customized resource that the image must hold and the restore must bring back.
            Directory.CreateDirectory("/nand_flash/Extern/customized/logo");
            File.WriteAllText("/nand_flash/Extern/customized/logo/a.txt", "logo");
            try
            {
                WithOwnPublic(delegate
                {
                    using (GhostForm form = new GhostForm(Actions.GHOST_BKP))
                    {
                        form.Show();
                        Device(form, "pPnlDevice", Card);
                        Next(form);
                        Assert.Equal(StartResourceManager.Instance.GetString("Clone_ok"), Message(form));
                    }
                    Assert.Single(Directory.GetFiles(CardDir, "*_img.zip"));
                    // Both the resource and the configuration are removed or changed before the
                    // restore.
                    Directory.Delete("/nand_flash/Extern/customized/logo", true);
                    File.WriteAllText(Public + "/ManagedFramework/Config/app.xml", "changed");
                    using (GhostRestoreForm form = new GhostRestoreForm())
                    {
                        form.Show();
                        Yes(form, "pPnlYesNo");
                        Next(form);
                        Device(form, "pPnlRestore", Card);
                        Next(form);
                    }
                    Assert.Equal("logo", File.ReadAllText("/nand_flash/Extern/customized/logo/a.txt"));
                    Assert.Equal("old", File.ReadAllText(Public + "/ManagedFramework/Config/app.xml"));
                });
            }
            finally
            {
                // The restored logo folder is removed so later tests start without it.
                Directory.Delete("/nand_flash/Extern/customized/logo", true);
                Clean("*.zip");
            }
        }

        // A backup or image that is no archive, chosen for a restore, fails and leaves the flash and the
        // card as they were.
        [Fact]
        public void CorruptBackupAndImageLeaveTheFolders()
        {
            Clean("*.zip");
            // Text files named like a backup and an image, so each restore form lists them but
            // cannot open them.
            File.WriteAllText(CardDir + "/corrupt_bkp.zip", "no archive");
            File.WriteAllText(CardDir + "/corrupt_img.zip", "no archive");
            try
            {
                using (RestoreForm form = new RestoreForm())
                {
                    form.Show();
                    Next(form);
                    // The restore form is closed after picking the card, without a further Next.
                    Device(form, "pPnlRestore", Card);
                }
                Assert.True(Directory.Exists(Public));
                using (GhostRestoreForm form = new GhostRestoreForm())
                {
                    form.Show();
                    Next(form);
                    Device(form, "pPnlRestore", Card);
                    Next(form);
                    Assert.StartsWith(StartResourceManager.Instance.GetString("Restore_err"), Message(form));
                }
                // The failed restore leaves the corrupt backup on the card.
                Assert.True(File.Exists(CardDir + "/corrupt_bkp.zip"));
            }
            finally
            {
                Clean("*.zip");
            }
        }

        // The factory reset deletes the configuration and database folders after its two questions.
        [Fact]
        public void FactoryResetDeletesTheConfiguration()
        {
            WithOwnPublic(delegate
            {
                // A database folder for the reset to delete with the configuration folders.
                Directory.CreateDirectory(Public + "/ManagedFramework/DBStore");
                using (FactoryForm form = new FactoryForm())
                {
                    form.Show();
                    Next(form);
                    Yes(form, "pPnlYesNo");
                    Next(form);
                    Assert.Equal(StartResourceManager.Instance.GetString("Factory_ok"), Message(form));
                }
                Assert.False(Directory.Exists(Public + "/ManagedFramework/Config"));
                Assert.False(Directory.Exists(Public + "/ManagedFramework/DBStore"));
                Assert.False(Directory.Exists(Public + "/NativeFramework/Config"));
            });
        }

        // An I/O card in slot 1 is detected, not registered, and the registry update installs its driver.
        [Fact]
        public void OptionCardIsInstalled()
        {
            // With DEVICE_SLOT1 set to io, Init finds the 4-in/6-out card whose label is checked
            // below; finally clears the variable and runs Init and UpdateRegistry again so the
            // registry matches a device without the card.
            Environment.SetEnvironmentVariable("DEVICE_SLOT1", "io");
            try
            {
                OptManager.Init();
                using (OptManagerForm form = new OptManagerForm())
                {
                    form.Show();
                    object panel = Members.Field<object>(form, "pPnlOpt");
                    Assert.Equal(StartResourceManager.Instance.GetString("Opt_4In6Out"), Members.Field<Label>(panel, "pLblJesp1").Text);
                    Assert.True(OptManager.Instance.RebootRequierd());
                    Assert.True(OptManager.Instance.UpdateRegistry());
                }
                // The driver of slot 1 is registered with Prefix OIO.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Drivers\Builtin\Slot1"))
                    Assert.Equal("OIO", key.GetValue("Prefix"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_SLOT1", null);
                OptManager.Init();
                OptManager.Instance.UpdateRegistry();
            }
        }

        // From the menu, lock asks for confirmation, locks and restarts (every form closes); unlock refuses
        // a wrong key and leaves the device locked.
        [Fact]
        public void LockRestartsAndRefusedUnlock()
        {
            // The device starts unlocked, so the lock's effect shows in IsDeviceUnlock turning
            // false.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"System\AccessManager"))
                key.SetValue("Unlock", 1, RegistryValueKind.DWord);
            MainForm menu = new MainForm();
            menu.Show();
            // The callback answers the lock form: Yes, then Next.
            Dialogs.Answer(() => Menu(menu, 5, 2), form =>
            {
                Yes(form, "pPnlYesNo");
                Next(form);
            });
            Assert.True(menu.IsDisposed);
            Assert.False(ProcessManager.IsDeviceUnlock());

            using (KeyForm form = new KeyForm("Unlock Device", 51))
            {
                form.Show();
                // A key the form refuses; pKeyStatus stays false and the device stays locked.
                Members.Field<Control>(form, "KeyTXT").Text = "123456";
                Press(form, "OkBTN");
                Assert.Equal(StartResourceManager.Instance.GetString("msg_KeyNoValid"), Members.Field<Control>(form, "MsgTXT").Text);
                Assert.False(Members.Field<bool>(form, "pKeyStatus"));
            }
            Assert.False(ProcessManager.IsDeviceUnlock());
        }

        // The database and access levels are deleted after their confirmation, the application after two.
        [Fact]
        public void DeletesAfterConfirmation()
        {
            WithOwnPublic(delegate
            {
                Directory.CreateDirectory(Public + "/ManagedFramework/DBStore");
                File.WriteAllText(Public + "/ManagedFramework/Config/AccessLevel.sdf", "");
                using (MainForm menu = new MainForm())
                {
                    menu.Show();
                    // A No keeps the database; Yes then OK deletes it. Access levels follow with
                    // Yes and OK, and the application with two Yes, after which Public is gone and
                    // WithOwnPublic restores it.
                    Answers(() => Menu(menu, 5, 5), "No");
                    Assert.True(Directory.Exists(Public + "/ManagedFramework/DBStore"));
                    Answers(() => Menu(menu, 5, 5), "Yes", "OK");
                    Assert.False(Directory.Exists(Public + "/ManagedFramework/DBStore"));
                    Answers(() => Menu(menu, 5, 6), "Yes", "OK");
                    Assert.False(File.Exists(Public + "/ManagedFramework/Config/AccessLevel.sdf"));
                    Answers(() => Menu(menu, 5, 3), "Yes", "Yes");
                    Assert.False(Directory.Exists(Public));
                    menu.Close();
                }
            });
        }

        // Test HW starts TestDxxx.exe from the device's Utility folder.
        [Fact]
        public void TestHwLaunchesTestDxxx()
        {
            string cwd = Environment.CurrentDirectory;
            // The Utility folder is found from the root as on the device; the directory is put
            // back before the wait below.
            Environment.CurrentDirectory = "/";
            try
            {
                using (MainForm menu = new MainForm())
                {
                    menu.Show();
                    Menu(menu, 5, 4);
                    menu.Close();
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            Process test = null;
            // Polls the process list for up to 5 s, matching by command line, and kills the match
            // so the program does not outlive the test.
            for (int i = 0; i < 50 && test == null; i++)
            {
                Thread.Sleep(100);
                test = Process.GetProcesses().FirstOrDefault(p => Cmdline(p).Contains("Utility/TestDxxx.exe"));
            }
            Assert.NotNull(test);
            test.Kill();
        }

        private static string Cmdline(Process p)
        {
            try
            {
                // /proc/<pid>/cmdline separates arguments with NUL; turning those into spaces and
                // backslashes into slashes lets Utility/TestDxxx.exe match whichever separator the
                // path uses.
                return File.ReadAllText("/proc/" + p.Id + "/cmdline").Replace('\0', ' ').Replace('\\', '/');
            }
            catch (Exception)
            {
                // A process that ends between listing and reading, or whose file cannot be read,
                // counts as no match.
                return "";
            }
        }
    }
}
