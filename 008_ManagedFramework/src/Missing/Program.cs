using System;
using System.Windows.Forms;
using ManagedFramework.ConfigurationSystem;
using ManagedFramework.ConfigurationSystem.Graphics;

namespace ManagedFramework
{
    /// <summary>
    /// managedframework.exe -utility -umf [-silent|-console|-config]: loads the plugins and the
    /// configuration (with -umf also the native framework's), then shows the configuration menu;
    /// -silent and -console run without a window, -console listing the plugins and tables loaded.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            bool umf = false;
            bool window = true;
            bool console = false;
            foreach (string arg in args)
                switch (arg.ToLowerInvariant())
                {
                    case "-umf":
                        umf = true;
                        break;
                    case "-silent":
                        window = false;
                        break;
                    case "-console":
                        window = false;
                        console = true;
                        break;
                }

            Application.EnableVisualStyles();
            Plugin.List.Instance.Load(Path.EnvironmentInfo.Instance.PluginFolder);
            // The transmission plugin runs its channels from its load; it is reached by name, as it
            // may not reference this assembly (its ManagedFramework.Exception clashes with System's).
            Plugin.PluginItem transmission = Plugin.List.Instance["PluginTransmissionManager"];
            if (transmission != null)
            {
                Type manager = transmission.Assembly.GetType("TransmissionManager.TransmissionManager");
                manager.GetMethod("Start").Invoke(manager.GetProperty("Instance").GetValue(null, null), null);
            }
            ConfigurationManager.Instance.LoadConfiguration(Path.EnvironmentInfo.Instance.ConfigFolder, "MF");
            if (umf)
                ConfigurationManager.Instance.LoadNativeConfiguration();

            if (console)
            {
                Console.WriteLine("Plugins: " + string.Join(", ", new System.Collections.Generic.List<string>(Plugin.List.Instance.Names).ToArray()));
                foreach (System.Data.DataTable table in ConfigurationManager.Instance.DataSet.Tables)
                    Console.WriteLine(table.TableName + ": " + table.Rows.Count);
            }
            if (window)
                Application.Run(new ConfigurationMenuForm());
            else
                Application.Run();
        }
    }
}
