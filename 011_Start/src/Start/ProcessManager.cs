using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Win32;

namespace Start
{
    /// <summary>
    /// Starts the operating system's tools (control panel applets, VNC server, updaters) and keeps
    /// the device lock state. The applets run modally: each call returns when the tool is closed.
    /// </summary>
    internal static class ProcessManager
    {
        private const string CONTROL_PANEL = @"\Windows\ctlpnl.exe";
        private const string VNC_SERVER = @"\Windows\winvnc.exe";
        private const string CAPACITIVE_CALIBRATION = @"\Windows\capcalib.exe";
        private const string NETWORK_APPLET = "cplmain.cpl,2";
        private const string CALIBRATION_APPLET = "cplmain.cpl,9";
        private const string INTERNATIONAL_APPLET = "cplmain.cpl,11";
        private const string DISPLAY_APPLET = "cplmain.cpl,7";
        private const string BUILD_FILE = @"\nand_flash\public\build.xml";
        private const string ACCESS_MANAGER_KEY = @"System\AccessManager";
        private const string ACCESS_MANAGER_UNLOCK = "Unlock";
        private const string PLATFORM_KEY = "Platform";

        public static void Init()
        {
            ApplicationLogger.WriteLog("Start " + Assembly.GetExecutingAssembly().GetName().Version);
        }

        private static void RunTool(string fileName, string arguments)
        {
            Process tool = Process.Start(fileName, arguments);
            tool.WaitForExit();
            tool.Close();
        }

        public static void startVNC()
        {
            ApplicationLogger.WriteLog("Start VNC server");
            Process.Start(VNC_SERVER, String.Empty);
        }

        public static void startNetwork()
        {
            RunTool(CONTROL_PANEL, NETWORK_APPLET);
        }

        public static void startCalibration()
        {
            RunTool(CONTROL_PANEL, CALIBRATION_APPLET);
        }

        public static void startInternational()
        {
            RunTool(CONTROL_PANEL, INTERNATIONAL_APPLET);
        }

        public static void startCapacitiveCalibration()
        {
            ApplicationLogger.WriteLog("Capacitive Calibration");
            RunTool(CAPACITIVE_CALIBRATION, String.Empty);
        }

        public static void startDisplayRotation()
        {
            RunTool(CONTROL_PANEL, DISPLAY_APPLET);
        }

        /// <summary>
        /// On the device a restart ends every program; here it ends Start.
        /// </summary>
        public static void restartSystem()
        {
            Program.RegistryFlush();
            ApplicationLogger.WriteLog("System restart");
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Locks (false) or unlocks (true) the device, then restarts the system; the state is kept in the registry.
        /// </summary>
        public static void startAccessManager(bool unlock)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(ACCESS_MANAGER_KEY);
            try
            {
                key.SetValue(ACCESS_MANAGER_UNLOCK, unlock ? 1 : 0, RegistryValueKind.DWord);
            }
            finally
            {
                key.Close();
            }
            Program.RegistryFlush();
            ConfigurationLogger.WriteLog(unlock ? "Device unlocked" : "Device locked", true);
            ApplicationLogger.WriteLog(unlock ? "Device unlocked" : "Device locked");
            restartSystem();
        }

        /// <summary>
        /// A device with no recorded state is locked.
        /// </summary>
        public static bool IsDeviceUnlock()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(ACCESS_MANAGER_KEY);
            if (key == null)
                return false;
            try
            {
                object value = key.GetValue(ACCESS_MANAGER_UNLOCK);
                return value is int && (int)value == 1;
            }
            finally
            {
                key.Close();
            }
        }

        public static void DeleteDir(string dir)
        {
            FileSystemManager.DeleteDirectory(dir);
        }

        /// <summary>
        /// The application's code and version, from the PlatformVersion of build.xml; empty when the
        /// file is missing.
        /// </summary>
        public static void loadFirmwareInfo(out string sblocCode, out string sblocSubsetCode)
        {
            sblocCode = String.Empty;
            sblocSubsetCode = String.Empty;
            if (!File.Exists(BUILD_FILE))
                return;
            using (XmlReader reader = XmlReader.Create(BUILD_FILE))
            {
                if (reader.ReadToFollowing("PlatformVersion"))
                {
                    sblocCode = reader.GetAttribute("Name");
                    sblocSubsetCode = reader.GetAttribute("Version");
                }
            }
        }

        /// <summary>
        /// The operating system image's BSP code, date, target and patch code, from HKLM\Platform.
        /// </summary>
        public static void loadSystemInfo(out string bspCode, out string bspDate, out string target, out string swSetting)
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(PLATFORM_KEY);
            bspCode = ReadString(key, "BSPCode");
            bspDate = ReadString(key, "BSPDate");
            target = ReadString(key, "Target");
            swSetting = ReadString(key, "PatchCode");
            if (key != null)
                key.Close();
        }

        private static string ReadString(RegistryKey key, string name)
        {
            if (key == null)
                return String.Empty;
            return Convert.ToString(key.GetValue(name, String.Empty));
        }

        /// <summary>
        /// The updater replaces Start with newStartExe once this program has ended.
        /// </summary>
        public static void StartUpdater(string updaterExe, string newStartExe)
        {
            ApplicationLogger.WriteLog("Start updater " + updaterExe);
            Process.Start(updaterExe, "\"" + newStartExe + "\"");
        }

        public static void StartExe(string fileName)
        {
            ApplicationLogger.WriteLog("Start " + fileName);
            RunTool(fileName, String.Empty);
        }
    }
}
