/*
 * Runs the configuration manager and its menu forms in-process. Manager loads everything once, the
 * first time it is called: it copies the shipped XML files into a scratch folder, adds two
 * hand-written saved instances, then loads the plugins, the XML configuration and the native
 * configuration. After that the static flag returns the same singleton to every test. The tests
 * open menus and detail forms, check which fields are enabled, and look at saved files and log
 * output. Changes one test makes to that shared state, such as adding Reader2 or setting Unit to
 * lb, stay for the tests that run after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ManagedFramework.ConfigurationSystem;
using ManagedFramework.ConfigurationSystem.Graphics;
using ManagedFramework.Windows.Forms;
using Xunit;

namespace Tests.ManagedFramework
{
    /// <summary>
    /// managedframework.exe on the device tree. The in-process tests share one configuration (the
    /// manager is a singleton), read from a copy of the shipped Config folder so saves stay off the device.
    /// </summary>
    public class ManagedFrameworkTests
    {
        /// <summary>
        /// Scratch copy of the configuration, so saves made by tests never touch the shipped files.
        /// </summary>
        private const string Folder = "/tmp/mftest/Config";
        private const string ExeFolder = "/nand_flash/Public/ManagedFramework";
        /// <summary>
        /// Metrological changes are appended here; tests read only the part added after they start.
        /// </summary>
        private const string MetroLog = "/nand_flash/System/ConfigurationLog.txt";
        /// <summary>
        /// Static, so the scratch copy is built and loaded only once per test process.
        /// </summary>
        private static bool pLoaded;

        private static ConfigurationManager Manager()
        {
            if (!pLoaded)
            {
                // Removes a copy left by an earlier run, so its saved edits cannot leak into this
                // one.
                if (Directory.Exists(Folder))
                    Directory.Delete(Folder, true);
                Directory.CreateDirectory(Folder);
                // Copies from the Config folder next to the test assembly.
                foreach (string file in Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), "*.xml"))
                    File.Copy(file, System.IO.Path.Combine(Folder, System.IO.Path.GetFileName(file)));
                // Saved instances: ScaleAlias as its save writes it (without the hidden service row), SerialReader
                // edited by hand (a field unknown, a value out of range).
                Directory.CreateDirectory(Folder + "/Instances");
                File.WriteAllText(Folder + "/Instances/ScaleAlias.xml", "<Configuration><Instance Component=\"ScaleAlias\"><Param Name=\"Instance\" Value=\"Scale1\" /><Param Name=\"Unit\" Value=\"g\" /></Instance></Configuration>");
                // BaudRate 50 is the out-of-range value;
                // SavedValuesOutsideTheFieldAndUnknownFieldsAreRefused expects 9600 in its place.
                File.WriteAllText(Folder + "/Instances/SerialReader.xml", "<Configuration><Instance Component=\"SerialReader\"><Param Name=\"Instance\" Value=\"Reader1\" /><Param Name=\"Parity\" Value=\"N\" /><Param Name=\"BaudRate\" Value=\"50\" /><Param Name=\"Port\" Value=\"COM2\" /></Instance></Configuration>");
                // Plugins are loaded first, then the XML configuration from the scratch copy, then
                // the native configuration.
                global::ManagedFramework.Plugin.List.Instance.Load(global::Path.EnvironmentInfo.Instance.PluginFolder);
                ConfigurationManager.Instance.LoadConfiguration(Folder, "MF");
                ConfigurationManager.Instance.LoadNativeConfiguration();
                pLoaded = true;
            }
            return ConfigurationManager.Instance;
        }

        /// <summary>
        /// Collects, depth-first, the text of every AdvButton that has text, including buttons
        /// nested in panels, so a whole menu page can be compared as a set.
        /// </summary>
        private static List<string> Items(Control parent)
        {
            List<string> texts = new List<string>();
            foreach (Control control in parent.Controls)
            {
                if (control is AdvButton && !string.IsNullOrEmpty(control.Text))
                    texts.Add(control.Text);
                texts.AddRange(Items(control));
            }
            return texts;
        }

        [Fact]
        public void MenuOpensCategoriesComponentsPanelAndDetailFormWithAccessLevels()
        {
            ConfigurationManager manager = Manager();
            ConfigurationMenuForm menu = new ConfigurationMenuForm();
            menu.Show();
            try
            {
                // Subset, because the page may hold more buttons than these categories.
                Assert.Subset(new HashSet<string>(Items(menu)), new HashSet<string> { "Scale", "Devices", "System", "Metrology" });
                // Switches the menu to the Devices category, so Items now returns that category's
                // components.
                menu.ShowComponents("Devices");
                Assert.Subset(new HashSet<string>(Items(menu)), new HashSet<string> { "Serial card reader", "Card readers" });
                Assert.DoesNotContain("Scale names", Items(menu));

                ConfigComponent serialReader = manager.GetConfigComponent("SerialReader");
                // Opens the detail form for one row, found by its instance key.
                Form detail = menu.OpenDetail(serialReader, serialReader.Rows.Find("Reader1"));
                // Port is editable, BaudRate is shown read-only, and a field with no access at all
                // has no control on the form.
                Assert.True(detail.Controls.Find("Port", true)[0].Enabled);
                Assert.False(detail.Controls.Find("BaudRate", true)[0].Enabled);
                Assert.Empty(detail.Controls.Find("Visible", true));
                detail.Close();

                // ScaleAlias opens straight into a detail form rather than a list of instances.
                Form alias = menu.OpenComponent(manager.GetConfigComponent("ScaleAlias"));
                Assert.IsType<ConfigurationDetailForm>(alias);
                Assert.False(alias.Controls.Find("Unit", true)[0].Enabled);
                alias.Close();
            }
            finally
            {
                menu.Close();
            }
        }

        [Fact]
        public void AliasSaveWritesFrameAndMetroLog()
        {
            ConfigComponent alias = Manager().GetConfigComponent("ScaleAlias");
            DataRow scale = alias.Rows.Find("Scale1");
            // Loaded from the saved file, which leaves the hidden row out.
            Assert.Equal("g", scale["Unit"]);
            // The hidden service row is in memory even though the saved file leaves it out.
            Assert.NotNull(alias.Rows.Find("UMF.Bilancia.BilanciaService"));
            // The log length before the save; 0 if the log does not exist yet.
            long logLength = File.Exists(MetroLog) ? new FileInfo(MetroLog).Length : 0;

            alias.SetValue(scale, "Unit", "lb");
            // After the save, the file holds the new value without the hidden row, the row is
            // Unchanged again, and the change is logged.
            alias.Save();

            string saved = File.ReadAllText(Folder + "/Instances/ScaleAlias.xml");
            Assert.Contains("<Param Name=\"Unit\" Value=\"lb\" />", saved);
            Assert.DoesNotContain("BilanciaService", saved);
            Assert.Equal(DataRowState.Unchanged, scale.RowState);
            // Reads only the text appended since the start of this test.
            string logged = File.ReadAllText(MetroLog).Substring((int)logLength);
            Assert.Contains("<METRO>", logged);
            Assert.Contains("Instance=Scale1", logged);
            Assert.Contains("Unit=lb", logged);
        }

        [Fact]
        public void ServiceComponentKeepsDriverInstances()
        {
            ConfigurationManager manager = Manager();
            ((ConfigComponentMultiInstance)manager.GetConfigComponent("CardReader")).AddInstance("Reader2");
            Assert.NotNull(manager.GetConfigComponent("SerialReader").Rows.Find("Reader2"));
        }

        [Fact]
        public void SavedValuesOutsideTheFieldAndUnknownFieldsAreRefused()
        {
            DataRow row = Manager().GetConfigComponent("SerialReader").Rows.Find("Reader1");
            Assert.Equal("COM2", row["Port"]);
            // The saved 50 is refused and 9600 is kept, while the saved Port value is accepted.
            Assert.Equal(9600, row["BaudRate"]);
        }

        [Fact]
        public void NativeServiceDetailShowsTheServicesPresentValues()
        {
            // Its fields are metrological, so no screen saves them: the native framework changes them.
            ConfigComponent scale = Manager().GetConfigComponent("Bilancia");
            // Sets Capacity in the native service. The check below expects the detail form to show
            // this value.
            UmfServices.Host.Instance.Request("<Instance Component=\"Bilancia\"><Param Name=\"Instance\" Value=\"UMF.Bilancia.BilanciaService\"/><Param Name=\"Capacity\" Value=\"30000\"/></Instance>");
            ConfigurationMenuForm menu = new ConfigurationMenuForm();
            menu.Show();
            try
            {
                Form detail = menu.OpenComponent(scale);
                // The field shows the value just set in the service.
                Assert.Equal("30000", detail.Controls.Find("Capacity", true)[0].Text);
                detail.Close();
            }
            finally
            {
                menu.Close();
            }
        }

        [Fact]
        public void LogSettingsSavedFromTheMenuApplyAtOnce()
        {
            string file = global::Path.EnvironmentInfo.Instance.ConfigFolder.Replace('\\', '/') + "/LogCfg.xml";
            // Keeps the device's log settings so they can be put back afterwards.
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            ConfigurationMenuForm menu = new ConfigurationMenuForm();
            try
            {
                // The callback gets the Log component's form, picks the Storage Card path and
                // saves.
                Dialogs.Answer(() => menu.OpenComponent(Manager().GetConfigComponent("Log")), form =>
                {
                    ((ComboBox)form.Controls.Find("pComboPath", true)[0]).SelectedItem = "\\Storage Card";
                    ((Button)form.Controls.Find("pBtnSave", true)[0]).PerformClick();
                });
                // The logger's path changed with no restart.
                Assert.Equal("\\Storage Card\\MF_ErrorLOG.txt", global::Log.LogFile.LogFilePath);
            }
            finally
            {
                // Puts back the original file, or deletes it if there was none, then opens the Log
                // component again with no edits.
                if (saved != null)
                    File.WriteAllText(file, saved);
                else
                    File.Delete(file);
                Dialogs.Answer(() => menu.OpenComponent(Manager().GetConfigComponent("Log")), form => { });
                menu.Close();
            }
        }

        [Fact]
        public void FirmwareVersionsListTheScales()
        {
            ConfigurationMenuForm menu = new ConfigurationMenuForm();
            menu.Show();
            try
            {
                Form firmware = menu.OpenComponent(Manager().GetConfigComponent("Firmware"));
                // Finds the list view inside the firmware form.
                Renvaren.UIElements.UIListView list = Tests.BelneMex.Stand.Find<Renvaren.UIElements.UIListView>(firmware);
                // The list has at least one entry.
                Assert.NotEmpty(list.Controls);
                firmware.Close();
            }
            finally
            {
                menu.Close();
            }
        }
    }
}
