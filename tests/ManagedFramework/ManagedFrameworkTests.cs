using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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
        private const string Folder = "/tmp/mftest/Config";
        private const string ExeFolder = "/nand_flash/Public/ManagedFramework";
        private const string MetroLog = "/nand_flash/System/ConfigurationLog.txt";
        private static bool pLoaded;

        private static ConfigurationManager Manager()
        {
            if (!pLoaded)
            {
                if (Directory.Exists(Folder))
                    Directory.Delete(Folder, true);
                Directory.CreateDirectory(Folder);
                foreach (string file in Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), "*.xml"))
                    File.Copy(file, System.IO.Path.Combine(Folder, System.IO.Path.GetFileName(file)));
                global::ManagedFramework.Plugin.List.Instance.Load(global::Path.EnvironmentInfo.Instance.PluginFolder);
                ConfigurationManager.Instance.LoadConfiguration(Folder, "MF");
                ConfigurationManager.Instance.LoadNativeConfiguration();
                pLoaded = true;
            }
            return ConfigurationManager.Instance;
        }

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
        public void M1_StartWithStartArgumentsLoadsConfigurationAndPlugins()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "managedframework.exe -utility -umf -console");
            info.WorkingDirectory = ExeFolder;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            List<string> lines = new List<string>();
            using (Process process = Process.Start(info))
            {
                try
                {
                    string line;
                    while ((line = process.StandardOutput.ReadLine()) != null)
                    {
                        lines.Add(line);
                        if (line.StartsWith("Bilancia:"))
                            break;
                    }
                }
                finally
                {
                    process.Kill();
                }
            }
            Assert.Contains(lines, l => l.StartsWith("Plugins:") && l.Contains("ManagedFramework") && l.Contains("Log") && l.Contains("PluginCbMpp"));
            Assert.Contains("ScaleAlias: 2", lines);
            Assert.Contains("SerialReader: 1", lines);
            Assert.Contains("Bilancia: 1", lines);
        }

        [Fact]
        public void M2_MenuOpensCategoriesComponentsPanelAndDetailFormWithAccessLevels()
        {
            ConfigurationManager manager = Manager();
            ConfigurationMenuForm menu = new ConfigurationMenuForm();
            menu.Show();
            try
            {
                Assert.Subset(new HashSet<string>(Items(menu)), new HashSet<string> { "Scale", "Devices", "System", "Metrology" });
                menu.ShowComponents("Devices");
                Assert.Subset(new HashSet<string>(Items(menu)), new HashSet<string> { "Serial card reader", "Card readers" });
                Assert.DoesNotContain("Scale names", Items(menu));

                ConfigComponent serialReader = manager.GetConfigComponent("SerialReader");
                Form detail = menu.OpenDetail(serialReader, serialReader.Rows.Find("Reader1"));
                Assert.True(detail.Controls.Find("Port", true)[0].Enabled);
                Assert.False(detail.Controls.Find("BaudRate", true)[0].Enabled);
                Assert.Empty(detail.Controls.Find("Visible", true));
                detail.Close();

                Form alias = menu.OpenComponent(manager.GetConfigComponent("ScaleAlias"));
                Assert.IsType<ConfigurationDetailForm>(alias);
                Assert.False(alias.Controls.Find("Unit", true)[0].Enabled);
                alias.Close();

                Form panel = menu.OpenComponent(manager.GetConfigComponent("Log"));
                Assert.Equal("Log.LogCfgForm", panel.GetType().FullName);
                panel.Close();
            }
            finally
            {
                menu.Close();
            }
        }

        [Fact]
        public void M3_AliasSaveWritesFrameAndMetroLog()
        {
            ConfigComponent alias = Manager().GetConfigComponent("ScaleAlias");
            DataRow scale = alias.Rows.Find("Scale1");
            long logLength = File.Exists(MetroLog) ? new FileInfo(MetroLog).Length : 0;

            alias.SetValue(scale, "Unit", "lb");
            alias.Save();

            string saved = File.ReadAllText(Folder + "/Instances/ScaleAlias.xml");
            Assert.Contains("<Param Name=\"Unit\" Value=\"lb\" />", saved);
            Assert.DoesNotContain("BilanciaService", saved);
            Assert.Equal(DataRowState.Unchanged, scale.RowState);
            string logged = File.ReadAllText(MetroLog).Substring((int)logLength);
            Assert.Contains("<METRO>", logged);
            Assert.Contains("Instance=Scale1", logged);
            Assert.Contains("Unit=lb", logged);
        }

        [Fact]
        public void M3_ServiceComponentKeepsDriverInstances()
        {
            ConfigurationManager manager = Manager();
            ((ConfigComponentMultiInstance)manager.GetConfigComponent("CardReader")).AddInstance("Reader2");
            Assert.NotNull(manager.GetConfigComponent("SerialReader").Rows.Find("Reader2"));
        }

        [Fact]
        public void M4_CardReachesNewCardSubscribers()
        {
            // As 002 reaches it: by reflection, public static Instance and event NewCard(string).
            object reader = typeof(ConfigurationManager).Assembly.GetType("ManagedFramework.Device.Reader.Manager")
                .GetProperty("Instance").GetGetMethod().Invoke(null, null);
            EventInfo newCard = reader.GetType().GetEvent("NewCard");
            CardSink sink = new CardSink();
            Delegate handler = Delegate.CreateDelegate(newCard.EventHandlerType, sink, typeof(CardSink).GetMethod("cardReceived"));
            newCard.AddEventHandler(reader, handler);
            try
            {
                global::ManagedFramework.Device.Reader.Manager.Instance.CardRead("0042");
            }
            finally
            {
                newCard.RemoveEventHandler(reader, handler);
            }
            Assert.Equal("0042", sink.Card);
        }

        public class CardSink
        {
            public string Card;

            public void cardReceived(string card)
            {
                Card = card;
            }
        }

        [Fact]
        public void SetValueRefusesValuesOutsideTheFieldAndUnknownFields()
        {
            ConfigComponent reader = Manager().GetConfigComponent("SerialReader");
            DataRow row = reader.Rows.Find("Reader1");
            Assert.Equal(10032, Assert.Throws<global::ManagedFramework.Exception>(() => reader.SetValue(row, "BaudRate", "50")).DetailsIndex);
            Assert.Equal(10032, Assert.Throws<global::ManagedFramework.Exception>(() => reader.SetValue(row, "Port", "COM9")).DetailsIndex);
            Assert.Throws<KeyNotFoundException>(() => reader.SetValue(row, "Parity", "N"));
            Assert.Equal(9600, row["BaudRate"]);
            Assert.Equal("COM1", row["Port"]);
        }

        [Fact]
        public void NativeServiceComponentSavesToTheServiceAndReadsItBack()
        {
            ConfigComponentServiceNative scale = (ConfigComponentServiceNative)Manager().GetConfigComponent("Bilancia");
            DataRow row = scale.Rows.Find("UMF.Bilancia.BilanciaService");
            scale.SetValue(row, "Capacity", "30000");
            scale.Save();
            row["Capacity"] = 1;
            scale.Refresh(row);
            Assert.Equal(30000, row["Capacity"]);
            Assert.Equal(DataRowState.Unchanged, row.RowState);
        }
    }
}
