using System;
using System.Windows.Forms;
using ManagedFramework.ConfigurationSystem;
using ManagedFramework.ConfigurationSystem.Graphics;

namespace ManagedFramework
{
    /// <summary>
    /// managedframework.exe -utility -umf [-silent|-console|-config]: loads the plugins and the
    /// configuration (with -umf also the native framework's), starts the devices, then shows the
    /// configuration menu; -silent and -console run without a window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            bool umf = false;
            bool window = true;
            foreach (string arg in args)
                switch (arg.ToLowerInvariant())
                {
                    case "-umf":
                        umf = true;
                        break;
                    case "-silent":
                    case "-console":
                        window = false;
                        break;
                }

            Application.EnableVisualStyles();
            Plugin.List.Instance.Load(Path.EnvironmentInfo.Instance.PluginFolder);
            // As on the device, a bare file name ("ManagedFramework.exe", loaded by AdvUIDataManager's card
            // fields) is found in the application's folder; Start launches it from the root, from which the
            // plugins above are found (their folders, and so their own references, are CE paths).
            Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(typeof(Program).Assembly.Location);
            // The transmission plugin runs its channels from its load; it is reached by name, as it
            // may not reference this assembly (its ManagedFramework.Exception clashes with System's).
            Plugin.PluginItem transmission = Plugin.List.Instance["PluginTransmissionManager"];
            if (transmission != null)
            {
                Type manager = transmission.Assembly.GetType("TransmissionManager.TransmissionManager");
                manager.GetMethod("Start").Invoke(manager.GetProperty("Instance").GetValue(null, null), null);
            }
            // Log's mail goes out through the print plugin's mail sender; a mail that fails is logged, which
            // would mail again, so that one is not sent.
            Plugin.PluginItem print = Plugin.List.Instance["PluginPtPrint"];
            if (print != null)
            {
                System.Reflection.MethodInfo send = print.Assembly.GetType("EMail.Client.Manager").GetMethod("SendEmail");
                bool sending = false;
                Log.LogFile.SendMessage += delegate(string[] to, string[] cc, string[] bcc, string subject, string body)
                {
                    if (sending)
                        return;
                    sending = true;
                    try
                    {
                        send.Invoke(null, new object[] { to, cc, bcc, subject, body, null });
                    }
                    finally
                    {
                        sending = false;
                    }
                };
            }
            ConfigurationManager.Instance.LoadConfiguration(Path.EnvironmentInfo.Instance.ConfigFolder, "MF");
            if (umf)
                ConfigurationManager.Instance.LoadNativeConfiguration();
            Device.DeviceServiceManager.Instance.Start();
            if (window)
                Application.Run(new ConfigurationMenuForm());
            else
                Application.Run();
        }
    }
}
